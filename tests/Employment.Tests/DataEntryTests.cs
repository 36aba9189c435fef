/*
 * Drives the main window's data entry tab through a test host. The tests select driver C1 and days
 * of the previous month, edit the per-day event rows, fill them from GPS positions, import CSV and
 * Excel files, and upload. Dialogs are answered by callbacks given to AnswerDialogs, which type a
 * path into file dialogs or press the wanted button in message boxes and record the message text
 * in Messages. Uploads are read back from the host's server data by splitting on each "termid"
 * key. Event types are compared as combo box indexes, with rows written as "HH:mm index".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Employment.Tests
{
	public class DataEntryTests
	{
		// Days of the previous month: in the past, and shown after one page back.
		static readonly DateTime Day1 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);

		/// <summary>
		/// Eight positions for vehicle 101 are given as hours from Day1. Day 0 moves from 06:30 to
		/// 08:30, day 1 from 06:10 to 07:00 and again from 21:30, and a point at 48:10 lies just
		/// past the second midnight.
		/// </summary>
		static readonly string Data = MainWindowTests.Cards.Replace("\"positions\":[]", "\"positions\":["
			+ Pos(6, 0, "0.0") + "," + Pos(6, 30, "55.5") + "," + Pos(8, 0, "60.0") + "," + Pos(8, 30, "0.0") + ","
			+ Pos(30, 10, "50.0") + "," + Pos(31, 0, "0.0") + "," + Pos(45, 30, "60.0") + "," + Pos(48, 10, "70.0") + "]");

		static string Pos(int hour, int minute, string speed)
		{
			// Local times are converted to UTC before formatting, so the form's conversion back to
			// local time must land on the clock times that the GPS asserts expect.
			return "{\"vehicle_id\":\"101\",\"lltime\":\"" + TimeZoneInfo.ConvertTimeToUtc(Day1.AddHours(hour).AddMinutes(minute)).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"speed\":\"" + speed + "\"}";
		}

		static TestHost Start()
		{
			// The wait condition is never true, so this only pumps messages for 100 ms while the
			// tab loads. Messages is cleared afterwards so that each test sees only its own
			// dialogs.
			TestHost h = new TestHost(Data);
			h.Get<TabControl>("tabControl").SelectedTab = h.Get<TabPage>("tabPageDataEntry");
			h.Pump(() => false, 100);
			h.Messages.Clear();
			return h;
		}

		static string Text(TestHost h, string key)
		{
			return h.Get<DiscScanner.ClassStringResources>("RES").GetString(key);
		}

		static DateTimePicker[] Pickers(TestHost h) { return h.Get<DateTimePicker[]>("DateTimePickerEVENTS"); }
		static ComboBox[] Combos(TestHost h) { return h.Get<ComboBox[]>("ComboBoxEVENTS"); }

		/// <summary>The shown rows as "HH:mm type".</summary>
		static string[] Rows(TestHost h)
		{
			// Rows are hidden rather than removed, so the first invisible picker ends the list; at
			// most 30 rows exist.
			return Enumerable.Range(0, 30).TakeWhile(i => Pickers(h)[i].Visible)
				.Select(i => Pickers(h)[i].Value.ToString("HH:mm") + " " + Combos(h)[i].SelectedIndex).ToArray();
		}

		/// <summary>Fills the rows from "HH:mm type" entries, adding rows with the add buttons.</summary>
		static void SetRows(TestHost h, params string[] rows)
		{
			// This is called first so the rows start again from the first row; each later row is
			// created by the add button of the row before it.
			h.Call("ShowFirstEvent");
			for (int i = 0; i < rows.Length; i++)
			{
				if (i > 0) h.Get<Button[]>("ButtonAddEVENTS")[i - 1].PerformClick();
				Pickers(h)[i].Value = Day1 + TimeSpan.Parse(rows[i].Split(' ')[0]);
				Combos(h)[i].SelectedIndex = int.Parse(rows[i].Split(' ')[1]);
			}
		}

		/// <summary>Selects driver C1 and the given days of the previous month.</summary>
		static void PickDriverAndDays(TestHost h, params int[] days)
		{
			// The row is looked up by its key, so the driver row must carry C1 as its key.
			h.Get<ListView>("listViewDataEntry").Items["C1"].Selected = true;
			FormCalendar calendar = h.Get<FormCalendar>("formcalendar_dataentry");
			Button[] buttons = Descendants(calendar).OfType<Button>().ToArray();
			// Day1 is in the previous month, so one page back shows it; day buttons are then found
			// by their date Tag.
			buttons.Single(b => b.Name == "buttonPrevMonth").PerformClick();
			foreach (int day in days) buttons.Single(b => Day1.AddDays(day).Equals(b.Tag)).PerformClick();
		}

		static IEnumerable<Control> Descendants(Control control)
		{
			// The walk is depth-first, each control before its children, so controls nested in
			// panels are found too.
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control grandchild in Descendants(child)) yield return grandchild;
			}
		}

		/// <summary>Answers the open file dialog with path, and each question with answer.</summary>
		static Func<Form, bool> Answer(TestHost h, string path, DialogResult answer)
		{
			return f =>
			{
				// Only a file dialog has an editable DropDown combo for the file name; the
				// mnemonic ampersand is removed before matching the Open button.
				ComboBox name = Descendants(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				if (name != null)
				{
					name.Text = path;
					Descendants(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
					return true;
				}
				// Message boxes are matched by a button whose text is the DialogResult name, such
				// as "Yes". Returning false tells the host that this form was not handled.
				Button button = Descendants(f).OfType<Button>().FirstOrDefault(b => b.Text == answer.ToString());
				if (button == null) return false;
				System.Reflection.FieldInfo text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				h.Messages.Add((string)text.GetValue(f));
				button.PerformClick();
				return true;
			};
		}

		static string[] Uploads(TestHost h)
		{
			// Escaped line breaks and spaces are removed so the XML checks match however the data
			// is formatted; the piece before the first "termid" key is not an upload and is
			// skipped.
			string data = h.ServerData().Replace("\\n", "").Replace("\\r", "").Replace(" ", "");
			return data.Split(new[] { "\"termid\":" }, StringSplitOptions.None).Skip(1).ToArray();
		}

		static string Upload(TestHost h, string card, DateTime day)
		{
			// Single throws unless exactly one upload matches both the card and the day, so
			// calling this also asserts that.
			return Uploads(h).Single(u => u.Contains("\"driver_id\":\"" + card + "\"") && u.Contains("\"start_date\":\"" + day.ToString("yyyy-MM-dd") + "\""));
		}

		[Fact]
		public void Job4AddDriver()
		{
			using (TestHost h = Start())
			{
				h.AnswerDialogs(f =>
				{
					if (!(f is FormAddDriver)) return false;
					f.Controls.Find("textBoxFirstName", true)[0].Text = "Zoe";
					f.Controls.Find("textBoxLastName", true)[0].Text = "Zed";
					f.DialogResult = DialogResult.OK;
					return true;
				}, () => h.Call("addDriverToolStripMenuItem_Click", null, EventArgs.Empty));
				Assert.Contains(Text(h, "INFO_ADD_NEW_DRIVER"), h.Messages);
				// The names typed into the dialog show as "Zoe Zed" in the join/exit list and
				// reach the server as first_name.
				Assert.Contains("Zoe Zed", h.Get<ListView>("listViewJoinExit").Items.Cast<ListViewItem>().Select(i => i.Text));
				Assert.Matches("\"first_name\":\\s*\"Zoe\"", h.ServerData());
			}
		}

		[Fact]
		public void Job5EnterDaysEventsUploadAndProcess()
		{
			using (TestHost h = Start())
			{
				// A fresh tab shows one default row at midnight with type index 1.
				Assert.Equal(new[] { "00:00 1" }, Rows(h));
				PickDriverAndDays(h, 0, 1);
				SetRows(h, "06:00 3", "10:00 2", "11:00 0");
				// The callback handles no form, yet the upload still ends with exactly one
				// recorded message, INFO_UPLOAD_DATA.
				h.AnswerDialogs(f => false, () => h.Call("buttonUploadEvents_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { Text(h, "INFO_UPLOAD_DATA") }, h.Messages);
				// There is one upload per picked day, each carrying the same rows.
				Assert.Equal(2, Uploads(h).Length);
				foreach (int day in new[] { 0, 1 })
					Assert.Contains("<time>06:00</time><type>DRIVING</type><event><time>10:00</time><type>WORK</type>", Upload(h, "C1", Day1.AddDays(day)).Replace("</event>", ""));
				Assert.DoesNotContain("\"processed\":false", Uploads(h)[0]);
				// After a successful upload the rows return to the single default row.
				Assert.Equal(new[] { "00:00 1" }, Rows(h));
			}
		}

		[Fact]
		public void Job6FillRowsFromGps()
		{
			using (TestHost h = Start())
			{
				PickDriverAndDays(h, 0);
				h.AnswerDialogs(f => false, () => h.Call("labelFillEventsFromGps_Click", null, EventArgs.Empty));
				// On day 0, speed 55.5 at 06:30 starts a drive (3) and speed 0 at 08:30 a rest
				// (0); the 0.0 point at 06:00 adds no row.
				Assert.Equal(new[] { "06:30 3", "08:30 0" }, Rows(h));
				Assert.Equal("ABC123", h.Get<string>("GPS_LICENSEPLATE"));
				// On the next day a drive still running past midnight gets a closing rest at 23:59.
				foreach (Button day in Descendants(h.Get<FormCalendar>("formcalendar_dataentry")).OfType<Button>()
					.Where(b => Day1.Equals(b.Tag) || Day1.AddDays(1).Equals(b.Tag)).ToArray())
					day.PerformClick();
				h.AnswerDialogs(f => false, () => h.Call("labelFillEventsFromGps_Click", null, EventArgs.Empty));
				// The rows now come from day 1: driving at 06:10 with speed 50.0, a stop at 07:00,
				// driving again from 21:30, and the 00:10 point of the following day ends the day
				// with a rest at 23:59.
				Assert.Equal(new[] { "06:10 3", "07:00 0", "21:30 3", "23:59 0" }, Rows(h));
			}
		}

		[Fact]
		public void Job7ImportCsvBothVariants()
		{
			using (TestHost h = Start())
			{
				string d1 = Day1.ToString("yyyy-MM-dd"), d2 = Day1.AddDays(1).ToString("yyyy-MM-dd");
				string file = Path.Combine(h.AppData, "events.csv");
				File.WriteAllText(file, "driver;date;time;type\nAnna Kovacs;" + d1 + ";06:00;DRIVING\nC3;" + d1 + ";07:00;WORK\nAnna Kovacs;" + d1 + ";12:00;REST\n"
					+ "C3;" + d1 + ";9:15;" + Text(h, "EVENT_REST") + "\nNobody;" + d1 + ";07:00;WORK\nbroken line\n");
				h.AnswerDialogs(Answer(h, file, DialogResult.Yes), () => h.Call("AddFromCsv", false));
				Assert.Equal(new[] { Text(h, "QUESTION_BAD_CSV_LINE") + "\n\n7", Text(h, "QUEASTION_SUSPICIOUS_DRIVERNAME_IN_CSV") + "\n\nNobody",
					Text(h, "INFO_UPLOAD_DATA") }, h.Messages);
				Assert.Contains("<time>06:00</time><type>DRIVING</type>", Upload(h, "C1", Day1));
				Assert.Contains("<time>07:00</time><type>WORK</type>", Upload(h, "C3", Day1));

				// This file has no header. Passing true makes the import add a WORK row 30 minutes
				// before the first drive, so 05:30 comes before 06:00.
				File.WriteAllText(file, "Anna Kovacs;" + d2 + ";06:00;DRIVING\nAnna Kovacs;" + d2 + ";12:00;REST\n");
				h.AnswerDialogs(Answer(h, file, DialogResult.Yes), () => h.Call("AddFromCsv", true));
				Assert.Contains("<time>05:30</time><type>WORK</type></event><event><time>06:00</time><type>DRIVING</type>", Upload(h, "C1", Day1.AddDays(1)));
				// Two uploads come from the first import plus one for the new day.
				Assert.Equal(3, Uploads(h).Length);
			}
		}

		[Fact]
		public void Job8ImportExcel()
		{
			using (TestHost h = Start())
			{
				string file = Path.Combine(h.AppData, "summary.xlsx");
				// 0.25 is written as a number cell, a quarter of a day, and is read as 06:00;
				// "14:00" does not parse as a number and stays a text cell.
				WriteXlsx(file, new[] { "Driver", "Date", "Time", "Type" }, new[] { "Anna Kovacs", Day1.ToString("yyyy-MM-dd"), "0.25", "DRIVING" },
					new[] { "Anna Kovacs", Day1.ToString("yyyy-MM-dd"), "14:00", "REST" });
				h.AnswerDialogs(Answer(h, file, DialogResult.Yes), () => h.Call("AddFromExcel"));
				Assert.Equal(new[] { Text(h, "INFO_UPLOAD_DATA") }, h.Messages);
				Assert.Contains("<time>06:00</time><type>DRIVING</type></event><event><time>14:00</time><type>REST</type>", Upload(h, "C1", Day1));
			}
		}

		[Fact]
		public void ImportStopsOnBadFilesAndAnswersAndSkipsDaysThatBreakTheRules()
		{
			using (TestHost h = Start())
			{
				string d1 = Day1.ToString("yyyy-MM-dd"), d2 = Day1.AddDays(1).ToString("yyyy-MM-dd");
				string file = Path.Combine(h.AppData, "events.csv");
				// A file with no usable line is rejected as a whole, with a warning and no
				// question.
				File.WriteAllText(file, "x\ny;z\n");
				h.AnswerDialogs(Answer(h, file, DialogResult.Yes), () => h.Call("AddFromCsv", false));
				Assert.Equal(new[] { Text(h, "WARNING_BAD_CSV") }, h.Messages);

				h.Messages.Clear();
				File.WriteAllText(file, "C1;" + d1 + ";06:00;WORK\nC1;" + d1 + ";25:00;REST\nC1;" + d1 + ";07:00;REST\n");
				h.AnswerDialogs(Answer(h, file, DialogResult.No), () => h.Call("AddFromCsv", false));
				Assert.Equal(new[] { Text(h, "QUESTION_BAD_CSV_LINE") + "\n\n2" }, h.Messages);
				Assert.Empty(Uploads(h));

				h.Messages.Clear();
				// When no name in the file is a known driver, the user gets a warning instead of a
				// question.
				File.WriteAllText(file, "Nobody;" + d1 + ";06:00;WORK\nNobody;" + d1 + ";07:00;REST\n");
				h.AnswerDialogs(Answer(h, file, DialogResult.Yes), () => h.Call("AddFromCsv", false));
				Assert.Equal(new[] { Text(h, "WARNING_SUSPICIOUS_DRIVERNAME_IN_CSV") + "\n\nNobody" }, h.Messages);

				h.Messages.Clear();
				// On d1, WORK followed by DRIVING breaks the event rules, so that day is skipped
				// with a warning naming the driver and date. d2 is still uploaded, as the Upload
				// call and the single upload show.
				File.WriteAllText(file, "C1;" + d1 + ";06:00;WORK\nC1;" + d1 + ";07:00;DRIVING\nC1;" + d2 + ";06:00;WORK\nC1;" + d2 + ";07:00;REST\n");
				h.AnswerDialogs(Answer(h, file, DialogResult.Yes), () => h.Call("AddFromCsv", false));
				Assert.Equal(new[] { Text(h, "WARNING_BAD_CSV_LINE") + "\n\nAnna Kovacs " + d1 + ": " + Text(h, "WARNING_LIST_EVENTS_NEED_BREAK"), Text(h, "INFO_UPLOAD_DATA") }, h.Messages);
				Upload(h, "C1", Day1.AddDays(1));
				Assert.Single(Uploads(h));
			}
		}

		/// <summary>A one-sheet workbook; cells are inline strings, except numbers which stay numbers.</summary>
		static void WriteXlsx(string path, params string[][] rows)
		{
			// The package holds the content types, the root relationship to the workbook, the
			// workbook with one sheet, the workbook's relationship to that sheet, and the sheet
			// itself.
			string ct = "http://schemas.openxmlformats.org/package/2006/content-types", rel = "http://schemas.openxmlformats.org/package/2006/relationships";
			string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", docrel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
			// A cell reference is a column letter counted from 'A' plus the one-based row, so a
			// row can have at most 26 cells. Values that parse as invariant doubles become numeric
			// <v> cells, and all others become inline strings.
			string sheet = string.Concat(rows.Select((row, r) => "<row r=\"" + (r + 1) + "\">" + string.Concat(row.Select((v, c) => "<c r=\"" + (char)('A' + c) + (r + 1) + "\""
				+ (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double x) ? "><v>" + v + "</v>" : " t=\"inlineStr\"><is><t>" + v + "</t></is>") + "</c>")) + "</row>"));
			var parts = new Dictionary<string, string>
			{
				["[Content_Types].xml"] = "<Types xmlns=\"" + ct + "\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
					+ "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
				["_rels/.rels"] = "<Relationships xmlns=\"" + rel + "\"><Relationship Id=\"r1\" Type=\"" + docrel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
				["xl/workbook.xml"] = "<workbook xmlns=\"" + main + "\" xmlns:r=\"" + docrel + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>",
				["xl/_rels/workbook.xml.rels"] = "<Relationships xmlns=\"" + rel + "\"><Relationship Id=\"r1\" Type=\"" + docrel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
				["xl/worksheets/sheet1.xml"] = "<worksheet xmlns=\"" + main + "\"><sheetData>" + sheet + "</sheetData></worksheet>",
			};
			// UTF8Encoding(false) writes the parts without a byte-order mark.
			using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
				foreach (var part in parts)
					using (StreamWriter writer = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
						writer.Write(part.Value);
		}

		[Fact]
		public void CheckEventListRules()
		{
			using (TestHost h = Start())
			{
				// The empty key marks the one valid list; every other key names the single warning
				// expected. For example, two rows at 06:00 break increasing time, and a type index
				// of -1 leaves a row without a type.
				var cases = new Dictionary<string, string[]>
				{
					[""] = new[] { "06:00 3", "18:59 1", "19:00 0" },
					["WARNING_LIST_EVENTS_ATLEAST_TWO"] = new[] { "06:00 0" },
					["WARNING_LIST_EVENTS_MISSING_TYPE"] = new[] { "06:00 3", "10:00 -1" },
					["WARNING_LIST_EVENTS_INC_TIME"] = new[] { "06:00 3", "06:00 0" },
					["WARNING_LIST_EVENTS_NEED_BREAK"] = new[] { "06:00 3", "10:00 2" },
					["WARNING_LIST_EVENTS_LONG_WORK"] = new[] { "06:00 3", "12:00 2", "19:01 0" },
				};
				foreach (var c in cases)
				{
					// SetRows restarts from the first row, so each case replaces the rows of the
					// case before.
					SetRows(h, c.Value);
					// Messages is cleared after the rows are set, so only the check's own warning
					// is compared; the call returns whether the list passed.
					h.Messages.Clear();
					bool ok = false;
					h.AnswerDialogs(f => false, () => ok = (bool)h.Call("CheckEventList"));
					Assert.Equal(c.Key == "", ok);
					Assert.Equal(c.Key == "" ? new string[0] : new[] { Text(h, c.Key) }, h.Messages);
				}
			}
		}

		[Fact]
		public void RowsInsertAfterTheirOwnAndDeleteDownToOne()
		{
			using (TestHost h = Start())
			{
				Button[] add = h.Get<Button[]>("ButtonAddEVENTS"), delete = h.Get<Button[]>("ButtonDeleteEVENTS");
				SetRows(h, "06:00 3", "10:00 0");
				// The add button inserts a row after its own row, copying the type and setting the
				// time one minute later.
				add[0].PerformClick();
				Assert.Equal(new[] { "06:00 3", "06:01 3", "10:00 0" }, Rows(h));
				delete[0].PerformClick();
				Assert.Equal(new[] { "06:01 3", "10:00 0" }, Rows(h));
				// Removing the second row leaves one row, which the next delete keeps.
				delete[1].PerformClick();
				delete[0].PerformClick();
				Assert.Equal(new[] { "06:01 3" }, Rows(h));
				// Every add on row 0 inserts 06:02 after 06:01, so the rows fill up to the cap of
				// 30 and the last ten clicks add nothing.
				for (int i = 0; i < 40; i++) add[0].PerformClick();
				Assert.Equal(30, Rows(h).Length);
				Assert.Equal("06:02 3", Rows(h)[29]);
			}
		}
	}
}
