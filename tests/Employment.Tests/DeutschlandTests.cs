/*
 * Tests the per-country work-time view of FormMain against a local server fed with a fixed set of
 * JSON records. A few helpers build those records and the expected cell texts, and each test
 * starts a fresh TestHost. The tests drive the window through its controls or through reflective
 * calls. They cover the row values, the settings that change how stays are cut and summed, CSV and
 * PDF export, error reporting, the hour:minute formatters and sending the log by mail.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Employment.Tests
{
	public class DeutschlandTests
	{
		/// <summary>
		/// Set once when the type loads; every generated time falls in the current month, the month
		/// the view opens on, and days up to 10 exist in every month.
		/// </summary>
		static readonly int Y = DateTime.Today.Year, M = DateTime.Today.Month;

		/// <summary>
		/// Builds one item record by concatenation with no escaping, so no argument may hold a
		/// quote; the four counters are seconds, e.g. 14400 is shown as 4:00.
		/// </summary>
		static string Item(int id, string card, int day, int hour, string type, string pos, string source, int driving = 0, int work = 0, int longwork = 0, int availability = 0)
		{
			return "{\"id\":" + id + ",\"card_id\":\"" + card + "\",\"time\":\"" + new DateTime(Y, M, day, hour, 0, 0).ToString("yyyy-MM-dd HH:mm:ss")
				+ "\",\"begin_end_type\":\"" + type + "\",\"begin_end_pos\":\"" + pos + "\",\"source_type\":\"" + source + "\",\"licenseplate\":\"ABC123\",\"DRIVING\":" + driving
				+ ",\"WORK\":" + work + ",\"LONGWORK\":" + longwork + ",\"AVAILABILITY\":" + availability + ",\"creator\":\"SERVER\",\"created\":\"2020-01-01 00:00:00\",\"deleted\":0}";
		}

		/// <summary>
		/// Builds one card record with a fixed join date, no exit date and has_entry_data set, so
		/// none of these cards is hidden by the exit or no-entry filters.
		/// </summary>
		static string Card(string id, string first, string last)
		{
			return "{\"card_id\":\"" + id + "\",\"first_name\":\"" + first + "\",\"last_name\":\"" + last + "\",\"join_date\":\"2020-01-01\",\"exit_date\":\"\",\"outsider\":0,\"groups\":[],\"has_entry_data\":1}";
		}

		// C1: in Germany from day 3 06:00 with a card out at 18:00 and in again on day 4 06:00, to
		// France at day 4 12:00 and out at 20:00. C2: two stays, the second without an entry. C3:
		// nothing. Times are UTC.
		static readonly string Data = "{\"terminals\":[\"T1\"],\"cards\":[" + Card("C1", "Anna", "Kovacs") + "," + Card("C2", "Bela", "Nagy") + "," + Card("C3", "Cecil", "Toth")
			+ "],\"vehicles\":[],\"positions\":[],\"holidays\":[],\"uploads\":[],\"items\":["
			+ Item(1, "C1", 3, 6, "BEGIN", "D", "BORDER") + "," + Item(2, "C1", 3, 18, "END", "D", "CARD", 14400, 3600, 1200, 1800) + ","
			+ Item(3, "C1", 4, 6, "BEGIN", "D", "CARD") + "," + Item(4, "C1", 4, 12, "END", "D", "BORDER", 7200, 1800, 600) + ","
			+ Item(5, "C1", 4, 12, "BEGIN", "F", "BORDER") + "," + Item(6, "C1", 4, 20, "END", "F", "BORDER", 28800) + ","
			+ Item(7, "C2", 8, 10, "BEGIN", "D", "BORDER") + "," + Item(8, "C2", 9, 10, "END", "D", "BORDER", 0, 3600) + ","
			+ Item(9, "C2", 10, 10, "END", "D", "BORDER") + "]}";

		/// <summary>
		/// Expected cell text for a UTC day and hour in the local zone and the list's format, so
		/// the assertions hold in any time zone.
		/// </summary>
		static string T(int day, int hour)
		{
			return TimeZoneInfo.ConvertTimeFromUtc(new DateTime(Y, M, day, hour, 0, 0), TimeZoneInfo.Local).ToString("yyyy.MM.dd. HH:mm");
		}

		/// <summary>
		/// The first element is the item's own text, because SubItems includes the first column.
		/// </summary>
		static string[] Row(ListView list, int index)
		{
			return list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		/// <summary>
		/// Backslashes become forward slashes so the stored path also opens where '/' is the
		/// separator.
		/// </summary>
		static string Ini(TestHost h)
		{
			return File.ReadAllText(h.Get<string>("FileAPPINI").Replace('\\', '/'));
		}

		/// <summary>
		/// Opens the tab and picks the driver as a click does and waits for the timer's reload; a loading of ABC-123 on
		/// day 3 10:00 is opened first as buttonOpenLoadingsCsv opens a file.
		/// </summary>
		static ListView Show(TestHost h, string card)
		{
			// Kept under AppData so the host's Dispose removes it.
			string csv = Path.Combine(h.AppData, "loadings.csv");
			// The loading at 10:00 UTC on day 3 lies inside the first stay of card C1 (06:00 to
			// 18:00), which is why row 0 carries the ● mark.
			File.WriteAllText(csv, "ABC-123;" + TimeZoneInfo.ConvertTimeFromUtc(new DateTime(Y, M, 3, 10, 0, 0), TimeZoneInfo.Local).ToString("yyyy-MM-dd HH:mm") + "\n");
			// The key joins terminal T1, the year and the month without zero padding.
			new DiscScanner.IniFile(h.Get<string>("FileAPPINI")).SetValue("LOADINGCSV", "T1_" + Y + "_" + M, csv);
			h.Get<TextBox>("textBoxLoadingsCsv").Text = csv;
			h.Call("LoadLoadings");
			ListView rows = h.Get<ListView>("listViewDeutschlandItems");
			// The tab must be current before the driver is picked, as with a click.
			h.Get<TabControl>("tabControl").SelectedTab = h.Get<TabPage>("tabPageDeutschland");
			h.Get<ListView>("listViewDeutschland").Items[card].Selected = true;
			// Waits up to 5 s; on timeout it returns anyway and the caller's assertions fail.
			h.Pump(() => rows.Items.Count > 0, 5000);
			return rows;
		}

		[Fact]
		public void ShowsADriversWorkTimeByCountryForTheMonth()
		{
			using (TestHost h = new TestHost(Data))
			{
				ListView rows = Show(h, "C1");
				// The card out at 18:00 and in at 06:00 lie 12 hours apart, under the limit of 72:
				// one stay of two lines. Long work: 20 minutes count, 10 are under 15.
				Assert.Equal(new[] { T(3, 6), "D", T(4, 12), "D", "6:00", "1:30", "0:20", "0:30", "8:00", "●", "" }, Row(rows, 0));
				Assert.Single(rows.Items);
				// The row's Tag holds the source lines of the stay: the stay from 06:00 to 18:00
				// and the one from 06:00 to 12:00, merged because the card-out gap is under the
				// limit.
				Assert.Equal(2, ((ArrayList)rows.Items[0].Tag).Count);

				ComboBox country = h.Get<ComboBox>("comboBoxCountry");
				// Index 1 is the entry whose rows are French, as the wait on column 1 shows.
				country.SelectedIndex = 1;
				h.Pump(() => Row(rows, 0)[1] == "F", 5000);
				// Only item 6 counts: 28800 s is 8:00 of driving. No ● because the loading
				// happened in Germany.
				Assert.Equal(new[] { T(4, 12), "F", T(4, 20), "F", "8:00", "0:00", "0:00", "0:00", "8:00", "", "Transit" }, Row(rows, 0));

				// Every country: leaving Germany and entering France at one time join the stays.
				country.SelectedIndex = country.Items.Count - 1;
				h.Pump(() => Row(rows, 0)[1] == "D", 5000);
				// The joined row runs from the German entry to the French exit.
				Assert.Equal(new[] { T(3, 6), "D", T(4, 20), "F", "12:00", "1:00", "0:20", "0:30", "13:30", "●", "" }, Row(rows, 0));
			}
		}

		[Fact]
		public void CheckMissingDataUnderlinesTheDriversWithGaps()
		{
			using (TestHost h = new TestHost(Data))
			{
				ListView drivers = h.Get<ListView>("listViewDeutschland");
				// The menu handler is called directly with no sender.
				h.Call("checkMissingDataToolStripMenuItem_Click", null, EventArgs.Empty);
				// Only C2 is marked: its END on day 10 has no BEGIN before it. C1 has complete
				// stays and C3 has no items.
				Assert.Equal(new[] { false, true, false }, new[] { "C1", "C2", "C3" }.Select(c => drivers.Items[c].Font.Underline).ToArray());

				h.Call("ReloadDeutschlandItems", "C2", Y, M);
				ListView rows = h.Get<ListView>("listViewDeutschlandItems");
				// The complete stay from day 8 to day 9: 3600 s of work is 1:00, and the total is
				// also 1:00.
				Assert.Equal(new[] { T(8, 10), "D", T(9, 10), "D", "0:00", "1:00", "0:00", "0:00", "1:00", "", "" }, Row(rows, 0));
				// The END with no entry gives a row with a question-mark entry time, no country
				// and zero times.
				Assert.Equal(new[] { "????.??.??. ??:??", "", T(10, 10), "D", "0:00", "0:00", "0:00", "0:00", "0:00", "", "Transit" }, Row(rows, 1));
			}
		}

		[Fact]
		public void ExportsToCsvPerStayAndPerLine()
		{
			using (TestHost h = new TestHost(Data))
			{
				Show(h, "C1");
				string file = Path.Combine(h.AppData, "out.csv");
				// With the last argument false, a stay is one CSV line whatever its parts.
				h.Call("ExportDeutschlandToCsv", file, true, false);
				string[] lines = File.ReadAllLines(file);
				Assert.Equal("Mitarbeiter;ID;Eintrag;;Verlassen;;Fahren;Arbeit;Arbeit ≥ 15 min;Verfügbar;Alle;Laden;Bemerkung", lines[0]);
				Assert.Equal("Anna Kovacs;C1;" + T(3, 6) + ";D;" + T(4, 12) + ";D;6:00;1:30;0:20;0:30;8:00;●;", lines[1]);
				// Header, one stay of C1 and the two stays of C2; C3 adds no line.
				Assert.Equal(4, lines.Length);
				Assert.StartsWith("Bela Nagy;C2;", lines[3]);

				h.Call("ExportDeutschlandToCsv", file, true, true);
				lines = File.ReadAllLines(file);
				// Per line, the stay of C1 splits at the card out, giving one more line.
				Assert.Equal(5, lines.Length);
				// Item 2 alone: 14400 + 3600 + 1800 s = 19800 s = 5:30 in total; the 1200 s of
				// long work is shown but not added.
				Assert.Equal("Anna Kovacs;C1;" + T(3, 6) + ";D;" + T(3, 18) + ";↑;4:00;1:00;0:20;0:30;5:30;●;", lines[1]);
				// Item 4: 7200 + 1800 s = 2:30; its 600 s of long work is 10 minutes, under 15, so
				// it shows 0:00.
				Assert.Equal("Anna Kovacs;C1;" + T(4, 6) + ";↓;" + T(4, 12) + ";D;2:00;0:30;0:00;0:00;2:30;;", lines[2]);
			}
		}

		[Fact]
		public void ExportsToPdfForOneDriverEveryDriverAndFilePerDriver()
		{
			using (TestHost h = new TestHost(Data))
			{
				Show(h, "C1");
				// Import mode is enough to read the page count and document info.
				Func<string, PdfDocument> Open = f => PdfReader.Open(f, PdfDocumentOpenMode.Import);
				string dir = Path.Combine(h.AppData, "pdf");
				Directory.CreateDirectory(dir);
				string file = Path.Combine(dir, "r.pdf");

				h.Call("ExportDeutschlandToPdf", file, "C1", false, false, false);
				Assert.Equal(1, Open(file).PageCount);
				Assert.Equal("Zeiterfassung nach Land: Deutschland, " + Y + "." + M.ToString("D2") + ".", Open(file).Info.Title);
				h.Call("ExportDeutschlandToPdf", file, "", false, false, false);
				// An empty card argument exports every driver.
				Assert.Equal(3, Open(file).PageCount);
				h.Call("ExportDeutschlandToPdf", file, "", true, true, false);
				Assert.Equal(2, Open(file).PageCount);

				// Cleared so the directory holds only the per-driver files checked next.
				File.Delete(file);
				// The last flag writes one file per driver, named from the base name, the driver's
				// name and the card ID; with these flags no file is written for C3.
				h.Call("ExportDeutschlandToPdf", file, "", true, false, true);
				Assert.Equal(new[] { "r_Anna Kovacs_C1.pdf", "r_Bela Nagy_C2.pdf" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray());
				Assert.Equal(1, Open(Path.Combine(dir, "r_Bela Nagy_C2.pdf")).PageCount);
			}
		}

		[Fact]
		public void CardOutLimitLongWorkAndLoadingSettingsReload()
		{
			using (TestHost h = new TestHost(Data))
			{
				ListView rows = Show(h, "C1");
				// 10 hours is under the 12-hour card-out gap, so the stay splits into two rows.
				h.Get<NumericUpDown>("numericUpDownLimitInCardOut").Value = 10;
				h.Pump(() => rows.Items.Count == 2, 5000);
				Assert.Equal(new[] { T(3, 6), "D", T(3, 18), "↑", "4:00", "1:00", "0:20", "0:30", "5:30", "●", "" }, Row(rows, 0));
				Assert.Equal(new[] { T(4, 6), "↓", T(4, 12), "D", "2:00", "0:30", "0:00", "0:00", "2:30", "", "" }, Row(rows, 1));
				// The new limit is written to the ini at once.
				Assert.Contains("CARDOUTLIMIT=10", Ini(h));

				// With a 30-minute minimum, the 20 minutes of long work no longer count.
				h.Get<NumericUpDown>("numericUpDownMinLongWork").Value = 30;
				h.Pump(() => Row(rows, 0)[6] == "0:00", 5000);
				Assert.Equal("0:00", Row(rows, 0)[6]);
				h.Get<CheckBox>("checkBoxAutomaticLoadingDetection").Checked = false;
				h.Pump(() => Row(rows, 0)[9] == "", 5000);
				Assert.Equal("", Row(rows, 0)[9]);
			}
		}

		[Fact]
		public void FailedRequestsShowTheirMessageAndLeaveNoRows()
		{
			using (TestHost h = new TestHost(Data))
			{
				Show(h, "C1");
				// Sets the private terminal ID to one the server does not list.
				typeof(FormMain).GetField("TERMID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(h.Form, "T9");
				h.Call("ReloadDeutschlandItems", "C1", Y, M);
				Assert.Contains(h.Get<DiscScanner.ClassStringResources>("RES").GetString("WARNING_INVALID_TERMINAL_ID"), h.Messages);
				Assert.Empty(h.Get<ListView>("listViewDeutschlandItems").Items);

				// Port 1 on loopback refuses connections, so the request fails and the exception
				// is logged.
				typeof(FormMain).GetField("URL_Deutschland", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(h.Form, "http://127.0.0.1:1/");
				h.Call("ReloadDeutschlandItems", "C1", Y, M);
				string log = File.ReadAllText(h.Get<string>("FileAPPLOG").Replace('\\', '/'));
				Assert.Contains("SendRequestDeutschland exception", log);
			}
		}

		[Fact]
		public void FormatsAndReadsTimes()
		{
			// No constructor runs, so the formatters are called without a window.
			object form = FormatterServices.GetUninitializedObject(typeof(FormMain));
			Func<string, object, object> Call = (name, arg) => typeof(FormMain).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { arg });
			// 3725 s is 1 h 2 min 5 s; the seconds are dropped.
			Assert.Equal("1:02", Call("MyFormatSec", 3725));
			// Hours do not wrap at 24: 90000 s is 25:00.
			Assert.Equal("25:00", Call("MyFormatSec", 90000));
			Assert.Equal("0:00", Call("MyFormatSec", 59));
			Assert.Equal(3720, Call("MyDeFormatSec", "1:02"));
			Assert.Equal(36000, Call("MyDeFormatSec", "10:00"));
			Assert.Equal(0, Call("MyDeFormatSec", "0:00"));
			// Empty text and text without a colon both read as 0.
			Assert.Equal(0, Call("MyDeFormatSec", ""));
			Assert.Equal(0, Call("MyDeFormatSec", "90"));
		}

		[Fact]
		public void SendsTheLogFilesByMail()
		{
			// Binding port 0 gets a free port from the OS; it is released for the SMTP process to
			// take.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			string maildir = Path.Combine(Path.GetTempPath(), "mail" + Guid.NewGuid().ToString("N"));
			// Debian's python3 is the one that has python3-aiosmtpd.
			string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
			// The Mailbox handler stores every received message under maildir.
			using (Process smtp = Process.Start(new ProcessStartInfo(python, "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox \"" + maildir + "\"") { UseShellExecute = false }))
			using (TestHost h = new TestHost(Data, "[MAIL]\r\nServer=127.0.0.1\r\nPort=" + port + "\r\nFrom=employment@example.test\r\nTo=office@example.test\r\n"))
			{
				try
				{
					// Waits up to 10 s until the SMTP process accepts connections.
					h.Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } }, 10000);
					h.Call("sendLogFilesByMailToolStripMenuItem_Click", null, EventArgs.Empty);
					Assert.Contains("Email sent", h.Messages);
					// New messages land in the "new" subfolder; Single requires exactly one.
					string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single());
					Assert.Contains("Subject: Discscanner log files", mail);
					// The mail must carry the name of the program's log file.
					Assert.Contains(Path.GetFileName(h.Get<string>("FileAPPLOG").Replace('\\', '/')), mail);
				}
				finally
				{
					// Runs even when an assertion fails, so the SMTP process does not outlive the
					// test.
					smtp.Kill();
					try { Directory.Delete(maildir, true); } catch {}
				}
			}
		}
	}
}
