using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Employment
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// The month whose loadings listLoading holds; 0 until the first tick loads them.
		/// </summary>
		private int loadingsYear = 0;
		private int loadingsMonth = 0;

		/// <summary>
		/// The begin_end_pos code of the country picked in comboBoxCountry: entry i is the i-th key
		/// of dictBeginEndPosToIniTag. "" for the last entry "--- ∑ ---" (every country).
		/// </summary>
		private string DeutschlandCountryKey()
		{
			int index = 0;
			foreach (string key in dictBeginEndPosToIniTag.Keys)
			{
				if (index == comboBoxCountry.SelectedIndex) return key;
				index++;
			}
			return "";
		}

		/// <summary>
		/// The report's language follows the country: German for D, A and CH, French for F,
		/// Italian for I, Danish for K, Dutch for N, English for every other one and for ∑.
		/// </summary>
		private static CultureInfo DeutschlandCulture(string key)
		{
			switch (key)
			{
				case "D": case "A": case "CH": return new CultureInfo("de-DE");
				case "F": return new CultureInfo("fr-FR");
				case "I": return new CultureInfo("it-IT");
				case "K": return new CultureInfo("da-DK");
				case "N": return new CultureInfo("nl-NL");
				default: return new CultureInfo("en-US");
			}
		}

		/// <summary>
		/// The eleven column texts of a stay (an ArrayList of DeutschlandInfoLine): entry time and
		/// place from the first line's begin, exit time and place from the last line's end (open
		/// ends blank, made-up sides MISSINGDATA), then driving, work, long work, availability and
		/// total summed over the items of every line, the loading mark and the comment.
		/// Long work: an item's LONGWORK seconds count only when they reach MINLONGWORK minutes;
		/// it is a part of work, so the total is driving + work + availability.
		/// Loading: "●" when AUTOMATICLOADINGDETECTION is on and a loading of one of the stay's
		/// licence plates lies between its entry and exit. Comment: transit for a stay without
		/// work.
		/// </summary>
		private string[] DeutschlandRowTexts(ArrayList lines, CultureInfo culture)
		{
			DeutschlandInfoItem first = ((DeutschlandInfoLine)lines[0]).ItemBegin;
			DeutschlandInfoItem last = ((DeutschlandInfoLine)lines[lines.Count - 1]).ItemEnd;

			int driving = 0, work = 0, longwork = 0, availability = 0;
			List<string> plates = new List<string>();
			foreach (DeutschlandInfoLine line in lines)
			{
				foreach (DeutschlandInfoItem item in new DeutschlandInfoItem[] { line.ItemBegin, line.ItemEnd })
				{
					driving += item.Deutschland_driving;
					work += item.Deutschland_work;
					availability += item.Deutschland_availability;
					if (item.Deutschland_longwork >= MINLONGWORK * 60) longwork += item.Deutschland_longwork;
					// Written as LoadLoadingsFromFile writes the loadings' plates.
					plates.Add(item.Deutschland_licenseplate.Replace("-", "").Replace(" ", "").ToUpper());
				}
			}

			bool loading = false;
			if (AUTOMATICLOADINGDETECTION)
			{
				foreach (infoLoading info in listLoading)
				{
					if (plates.Contains(info.licenseplate) && info.timestamp >= first.Deutschland_time_overall && info.timestamp <= last.Deutschland_time_overall) loading = true;
				}
			}

			Func<DeutschlandInfoItem, string> TimeText = item =>
				(item.Deutschland_time_overall == DateTime.MinValue || item.Deutschland_time_overall == DateTime.MaxValue) ? "" :
				(item.Deutschland_creator_overall == "PRG" ? FormMain.MISSINGDATA : item.Deutschland_time_overall.ToString("yyyy.MM.dd. HH:mm"));

			return new string[] {
				TimeText(first), first.Deutschland_begin_end_pos_overall, TimeText(last), last.Deutschland_begin_end_pos_overall,
				MyFormatSec(driving), MyFormatSec(work), MyFormatSec(longwork), MyFormatSec(availability), MyFormatSec(driving + work + availability),
				loading ? "●" : "", work == 0 ? Translate("Tranzit", culture) : ""
			};
		}

		/// <summary>
		/// Fills listViewDeutschlandItems with the card's stays in the picked country (every
		/// country for ∑) in the month: one row per stay, Tag = its ArrayList of lines. A failed
		/// request shows its message (also while every driver is checked in turn) and leaves the
		/// list empty.
		/// </summary>
		private void ReloadDeutschlandItems(string cardid, int year, int month)
		{
			listViewDeutschlandItems.Items.Clear();

			string reply;
			try
			{
				this.Cursor = Cursors.WaitCursor;
				reply = SendRequestGet(URL_Deutschland + TERMID + "?card_id=" + Uri.EscapeDataString(cardid) + "&year=" + year.ToString(CultureInfo.InvariantCulture) + "&month=" + month.ToString(CultureInfo.InvariantCulture));
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				RawLog("SendRequestDeutschland exception: " + ex.Message);
				MessageBox.Show(ex.Message, RES.GetString(RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (reply.IndexOf("<errorCode>0</errorCode>") == -1)
			{
				ShowXmlError(reply, RES.HEADER_GET_DEUTSCHLAND);
				return;
			}

			// Only the picked country's entries go into the line building.
			string key = DeutschlandCountryKey();
			if (key != "")
			{
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.LoadXml(reply);
				ArrayList nodes = new ArrayList();
				foreach (XmlNode node in document.GetElementsByTagName("item")) nodes.Add(node);
				foreach (XmlNode node in nodes)
				{
					XmlNode pos = node.SelectSingleNode("begin_end_pos");
					if (pos == null || pos.InnerText.Trim() != key) node.ParentNode.RemoveChild(node);
				}
				reply = document.OuterXml;
			}

			DateTime BeginOfMONTHDEUTSCHLAND = new DateTime(year, month, 1, 0, 0, 0);
			DateTime EndOfMONTHDEUTSCHLAND = BeginOfMONTHDEUTSCHLAND.AddMonths(1).AddSeconds(-1);
			double FirstDays, LastDays;
			ArrayList lineslist = CreateDeutschlandLinesByCountry(reply, cardid, year, month, BeginOfMONTHDEUTSCHLAND, EndOfMONTHDEUTSCHLAND, out FirstDays, out LastDays);

			CultureInfo culture = DeutschlandCulture(key);
			listViewDeutschlandItems.BeginUpdate();
			foreach (ArrayList lines in lineslist)
			{
				ListViewItem row = new ListViewItem(DeutschlandRowTexts(lines, culture));
				row.Tag = lines;
				listViewDeutschlandItems.Items.Add(row);
			}
			listViewDeutschlandItems.EndUpdate();
		}

		private void listViewDeutschland_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.timerCalendarDeutschland.Enabled = false;
			this.timerCalendarDeutschland.Enabled = true;
		}

		private void comboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.timerCalendarDeutschland.Enabled = false;
			this.timerCalendarDeutschland.Enabled = true;
		}

		private void timerCalendarDeutschland_Tick(object sender, EventArgs e)
		{
			// One-shot like the holiday timer; dropped while timerCalendarDeutschlandUsable is false.
			this.timerCalendarDeutschland.Enabled = false;
			if (timerCalendarDeutschlandUsable == false)
			{
				return;
			}
			int year = this.formcalendar_deutschland.YEAR;
			int month = this.formcalendar_deutschland.MONTH;
			// A new month takes its own loadings file, the one buttonOpenLoadingsCsv stored for it.
			if (year != loadingsYear || month != loadingsMonth)
			{
				loadingsYear = year;
				loadingsMonth = month;
				DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
				this.textBoxLoadingsCsv.Text = ini.GetValue("LOADINGCSV", this.TERMID + "_" + year.ToString() + "_" + month.ToString(), "");
				this.LoadLoadings();
			}
			if (this.listViewDeutschland.SelectedItems.Count == 0)
			{
				this.listViewDeutschlandItems.Items.Clear();
				return;
			}
			ReloadDeutschlandItems(this.listViewDeutschland.SelectedItems[0].Name, year, month);
		}

		private void numericUpDownLimitInCardOut_ValueChanged(object sender, EventArgs e)
		{
			this.CARDOUTLIMIT = Convert.ToInt32(this.numericUpDownLimitInCardOut.Value);
			DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
			ini.SetValue("DELEGACY", "CARDOUTLIMIT", this.CARDOUTLIMIT);

			this.timerCalendarDeutschland.Enabled = false;
			this.timerCalendarDeutschland.Enabled = true;
		}

		/// <summary>
		/// Reloads the driver cardid, or every driver of listViewDeutschland for "" (selected in
		/// turn as checkMissingDataToolStripMenuItem_Click does), and returns each driver's card
		/// ID with its rows: one per stay, or with detailed one per line of a stay. onlyWithStays
		/// leaves out the drivers without a stay.
		/// </summary>
		private List<KeyValuePair<string, List<string[]>>> CollectDeutschlandRows(string cardid, bool onlyWithStays, bool detailed, CultureInfo culture)
		{
			List<KeyValuePair<string, List<string[]>>> drivers = new List<KeyValuePair<string, List<string[]>>>();
			foreach (ListViewItem item in listViewDeutschland.Items)
			{
				if (cardid != "" && item.Name != cardid) continue;

				item.Selected = true;
				item.EnsureVisible();
				Application.DoEvents();
				ReloadDeutschlandItems(item.Name, formcalendar_deutschland.YEAR, formcalendar_deutschland.MONTH);
				Application.DoEvents();

				if (onlyWithStays && listViewDeutschlandItems.Items.Count == 0) continue;
				List<string[]> rows = new List<string[]>();
				foreach (ListViewItem row in listViewDeutschlandItems.Items)
				{
					if (detailed)
					{
						foreach (DeutschlandInfoLine line in (ArrayList)row.Tag) rows.Add(DeutschlandRowTexts(new ArrayList { line }, culture));
					}
					else
					{
						string[] texts = new string[row.SubItems.Count];
						for (int i = 0; i < texts.Length; i++) texts[i] = row.SubItems[i].Text;
						rows.Add(texts);
					}
				}
				drivers.Add(new KeyValuePair<string, List<string[]>>(item.Name, rows));
			}
			return drivers;
		}

		/// <summary>
		/// The report's column titles in the country's language (the place columns have none).
		/// </summary>
		private string[] DeutschlandHeaders(CultureInfo culture)
		{
			return new string[] {
				Translate("Belépés", culture), "", Translate("Kilépés", culture), "",
				Translate("Vezetés", culture), Translate("Munka", culture), Translate("Munka", culture) + " ≥ " + MINLONGWORK.ToString() + " min",
				Translate("Készenlét", culture), Translate("Összesen", culture), Translate("Rakodás", culture), Translate("Megjegyzés", culture)
			};
		}

		/// <summary>
		/// Writes the month's work time in the picked country as CSV (';', UTF-8): the column titles,
		/// then one row per stay (detailed: per line) with the driver's name and card ID first.
		/// Every driver of listViewDeutschland; onlyWithStays leaves out those without a stay.
		/// </summary>
		private void ExportDeutschlandToCsv(string fileName, bool onlyWithStays, bool detailed)
		{
			CultureInfo culture = DeutschlandCulture(DeutschlandCountryKey());
			List<string> lines = new List<string>();
			List<string> header = new List<string>();
			header.Add(Translate("Munkavállaló", culture));
			header.Add("ID");
			header.AddRange(DeutschlandHeaders(culture));
			lines.Add(CsvLine(header));

			foreach (KeyValuePair<string, List<string[]>> driver in CollectDeutschlandRows("", onlyWithStays, detailed, culture))
			{
				string name = DATA.DriverName(DATA.FindCard(driver.Key), REVERSENAME);
				foreach (string[] row in driver.Value)
				{
					List<string> fields = new List<string>();
					fields.Add(name);
					fields.Add(driver.Key);
					fields.AddRange(row);
					lines.Add(CsvLine(fields));
				}
			}
			File.WriteAllLines(fileName, lines.ToArray(), Encoding.UTF8);
		}

		/// <summary>
		/// Fields holding ';', '"' or a line break are quoted, with '"' doubled.
		/// </summary>
		private static string CsvLine(List<string> fields)
		{
			for (int i = 0; i < fields.Count; i++)
			{
				if (fields[i].IndexOfAny(new char[] { ';', '"', '\r', '\n' }) != -1) fields[i] = "\"" + fields[i].Replace("\"", "\"\"") + "\"";
			}
			return String.Join(";", fields.ToArray());
		}

		/// <summary>
		/// Asks for the PDF file name and writes the report (see ExportDeutschlandToPdf) with the
		/// form disabled, as the CSV menu items do.
		/// </summary>
		private void AskExportDeutschlandToPdf(string cardid, bool onlyWithStays, bool detailed, bool filePerDriver)
		{
			string fileName;
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.DefaultExt = "pdf";
				dialog.Filter = "PDF (*.pdf)|*.pdf|All files (*.*)|*.*";
				dialog.FileName = comboBoxCountry.Text + "_" + formcalendar_deutschland.YEAR.ToString() + "_" + formcalendar_deutschland.MONTH.ToString("D2") + ".pdf";
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				fileName = dialog.FileName;
			}

			try
			{
				Cursor = Cursors.WaitCursor;
				timerCalendarDeutschlandUsable = false;
				Enabled = false;

				ExportDeutschlandToPdf(fileName, cardid, onlyWithStays, detailed, filePerDriver);

				Enabled = true;
				timerCalendarDeutschlandUsable = true;
				Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				Enabled = true;
				timerCalendarDeutschlandUsable = true;
				Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Writes the month's work time in the picked country as PDF (A4 landscape), in the
		/// country's language: per driver the title, the employer from the INI section that
		/// dictBeginEndPosToIniTag names for the country (keys Employer and Address), the employee,
		/// the table and a total row; a driver starts on a new page and has a bookmark. cardid ""
		/// is every driver of listViewDeutschland; onlyWithStays leaves out the drivers without a
		/// stay; detailed writes one row per line of a stay; filePerDriver writes one file per
		/// driver next to fileName (its name + "_" + driver name + "_" + card ID) instead of
		/// fileName itself.
		/// </summary>
		private void ExportDeutschlandToPdf(string fileName, string cardid, bool onlyWithStays, bool detailed, bool filePerDriver)
		{
			// The core build of PDFsharp has no fonts of its own: Windows' fonts under Windows,
			// DejaVu Sans elsewhere.
			if (GlobalFontSettings.FontResolver == null)
			{
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
					GlobalFontSettings.UseWindowsFontsUnderWindows = true;
				else
					GlobalFontSettings.FontResolver = new DejaVuFontResolver();
			}

			string key = DeutschlandCountryKey();
			CultureInfo culture = DeutschlandCulture(key);
			string title = Translate("Országonkénti munkaidő kimutatás", culture) + ": " + Translate(comboBoxCountry.Text, culture) + ", " + formcalendar_deutschland.YEAR.ToString() + "." + formcalendar_deutschland.MONTH.ToString("D2") + ".";
			DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
			string section = key != "" ? dictBeginEndPosToIniTag[key] : "";
			List<string> employer = new List<string>();
			foreach (string field in new string[] { ini.GetValue(section, "Employer", ""), ini.GetValue(section, "Address", "") })
				if (field != "") employer.Add(field);
			string employerLine = Translate("Munkáltató", culture) + ": " + String.Join(", ", employer.ToArray());
			string[] headers = DeutschlandHeaders(culture);

			PdfDocument document = new PdfDocument();
			document.Info.Title = title;
			foreach (KeyValuePair<string, List<string[]>> driver in CollectDeutschlandRows(cardid, onlyWithStays, detailed, culture))
			{
				string name = DATA.DriverName(DATA.FindCard(driver.Key), REVERSENAME);
				int firstPage = document.PageCount;
				WriteDeutschlandPdfDriver(document, title, employerLine, Translate("Munkavállaló", culture) + ": " + name + " (" + driver.Key + ")", headers, driver.Value, Translate("Összesen", culture));
				document.Outlines.Add(name, document.Pages[firstPage]);
				if (filePerDriver)
				{
					string driverName = name + "_" + driver.Key;
					foreach (char c in Path.GetInvalidFileNameChars()) driverName = driverName.Replace(c, '_');
					document.Save(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName) + "_" + driverName + ".pdf"));
					document = new PdfDocument();
					document.Info.Title = title;
				}
			}
			if (!filePerDriver)
			{
				// Without any driver the report still says what it is of.
				if (document.PageCount == 0) WriteDeutschlandPdfDriver(document, title, employerLine, "", headers, null, "");
				document.Save(fileName);
			}
		}

		/// <summary>
		/// One driver's pages: the heading lines on top of each page, the table (column titles
		/// repeated on each page) and a row of the times' totals. rows null: the heading only.
		/// </summary>
		private void WriteDeutschlandPdfDriver(PdfDocument document, string title, string employer, string employee, string[] headers, List<string[]> rows, string total)
		{
			const double Margin = 40, RowHeight = 15;
			double[] widths = { 100, 40, 100, 40, 55, 55, 85, 70, 55, 55, 107 };
			// Aligned as listViewDeutschlandItems_DrawSubItem aligns the columns.
			XStringFormat[] formats = { XStringFormats.CenterLeft, XStringFormats.Center, XStringFormats.CenterLeft, XStringFormats.Center,
				XStringFormats.CenterRight, XStringFormats.CenterRight, XStringFormats.CenterRight, XStringFormats.CenterRight,
				XStringFormats.CenterRight, XStringFormats.Center, XStringFormats.CenterRight };
			XFont fontTitle = new XFont("Arial", 14, XFontStyleEx.Bold);
			XFont font = new XFont("Arial", 9, XFontStyleEx.Regular);
			XFont fontBold = new XFont("Arial", 9, XFontStyleEx.Bold);

			XGraphics gfx = null;
			PdfPage page = null;
			double y = 0;
			Action<string[], XFont, bool> DrawRow = (texts, rowFont, shaded) =>
			{
				double x = Margin;
				if (shaded) gfx.DrawRectangle(XBrushes.LightGray, x, y, page.Width.Point - 2 * Margin, RowHeight);
				for (int i = 0; i < widths.Length && i < texts.Length; i++)
				{
					gfx.DrawString(texts[i], rowFont, XBrushes.Black, new XRect(x + 2, y, widths[i] - 4, RowHeight), formats[i]);
					x += widths[i];
				}
				y += RowHeight;
				gfx.DrawLine(XPens.Gray, Margin, y, page.Width.Point - Margin, y);
			};
			Action NewPage = () =>
			{
				if (gfx != null) gfx.Dispose();
				page = document.AddPage();
				page.Size = PdfSharp.PageSize.A4;
				page.Orientation = PdfSharp.PageOrientation.Landscape;
				gfx = XGraphics.FromPdfPage(page);
				y = Margin;
				gfx.DrawString(title, fontTitle, XBrushes.Black, new XRect(Margin, y, page.Width.Point - 2 * Margin, 20), XStringFormats.CenterLeft);
				y += 28;
				gfx.DrawString(employer, font, XBrushes.Black, new XRect(Margin, y, page.Width.Point - 2 * Margin, RowHeight), XStringFormats.CenterLeft);
				y += RowHeight;
				gfx.DrawString(employee, font, XBrushes.Black, new XRect(Margin, y, page.Width.Point - 2 * Margin, RowHeight), XStringFormats.CenterLeft);
				y += RowHeight + 10;
				if (rows != null) DrawRow(headers, fontBold, true);
			};

			NewPage();
			if (rows != null)
			{
				int[] sums = new int[5];
				foreach (string[] row in rows)
				{
					if (y + RowHeight > page.Height.Point - Margin) NewPage();
					DrawRow(row, font, false);
					for (int i = 0; i < sums.Length; i++) sums[i] += MyDeFormatSec(row[4 + i]);
				}
				if (y + RowHeight > page.Height.Point - Margin) NewPage();
				DrawRow(new string[] { total, "", "", "", MyFormatSec(sums[0]), MyFormatSec(sums[1]), MyFormatSec(sums[2]), MyFormatSec(sums[3]), MyFormatSec(sums[4]) }, fontBold, true);
			}
			gfx.Dispose();
		}
	}

	/// <summary>
	/// Serves every font family from DejaVu Sans (Debian's fonts-dejavu-core), bold from DejaVu
	/// Sans Bold, for PDFsharp where it has no fonts of its own.
	/// </summary>
	class DejaVuFontResolver : IFontResolver
	{
		public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
		{
			return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans");
		}

		public byte[] GetFont(string faceName)
		{
			return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + faceName + ".ttf");
		}
	}
}
