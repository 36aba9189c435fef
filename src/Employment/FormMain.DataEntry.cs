using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ExcelDataReader;

using DiscScanner;

namespace Employment
{
	/// <summary>
	/// Main form: the event rows of the data entry tab, their check, and the requests and file
	/// imports of the data entry jobs.
	/// </summary>
	public partial class FormMain : Form
	{
		/// <summary>
		/// The longest stretch of availability, work and driving without a rest that
		/// CheckEventList accepts: 13 hours, what a day leaves beside the 11-hour daily rest.
		/// </summary>
		private const int MAXACTIVEMINUTES = 13 * 60;

		///////////////////////////////////////////////////////////////////////
		//
		// Event rows
		//

		/// <summary>
		/// The starting state of the rows: the first row alone, Availability at 00:00, the other
		/// rows hidden.
		/// </summary>
		private void ShowFirstEvent()
		{
			for (int i = 0; i < EVENTSCOUNT; i++)
			{
				this.DateTimePickerEVENTS[i].Value = DateTime.Today;
				this.ComboBoxEVENTS[i].SelectedIndex = 1;
				this.ShowEventRow(i, i == 0);
			}
			this.panelEventsDataEntry.ScrollControlIntoView(this.DateTimePickerEVENTS[0]);
		}

		/// <summary>
		/// Inserts a row after the clicked row's own, with its type and one minute later (not past
		/// 23:59). Only a shown row's button acts, and only while a row is free: FormMain_Load's
		/// click comes while the data entry page is hidden, so the form starts with the one row
		/// ShowFirstEvent left.
		/// </summary>
		private void buttonAddEvent_Click(object sender, EventArgs e)
		{
			int index = Array.IndexOf(this.ButtonAddEVENTS, sender);
			int count = this.CountEventRows();
			if (index < 0 || index >= count || count == EVENTSCOUNT) return;
			for (int i = count; i > index + 1; i--) this.CopyEventRow(i - 1, i);
			DateTime time = this.DateTimePickerEVENTS[index].Value;
			if (time.AddMinutes(1).Date == time.Date) time = time.AddMinutes(1);
			this.DateTimePickerEVENTS[index + 1].Value = time;
			this.ComboBoxEVENTS[index + 1].SelectedIndex = this.ComboBoxEVENTS[index].SelectedIndex;
			this.ShowEventRow(count, true);
			this.panelEventsDataEntry.ScrollControlIntoView(this.DateTimePickerEVENTS[index + 1]);
		}

		/// <summary>
		/// Removes the clicked row, the rows below move up. The last remaining row stays.
		/// </summary>
		private void buttonDeleteEvent_Click(object sender, EventArgs e)
		{
			int index = Array.IndexOf(this.ButtonDeleteEVENTS, sender);
			int count = this.CountEventRows();
			if (index < 0 || index >= count || count == 1) return;
			for (int i = index; i < count - 1; i++) this.CopyEventRow(i + 1, i);
			this.ShowEventRow(count - 1, false);
		}

		/// <summary>
		/// The number of shown rows, which are always the leading ones.
		/// </summary>
		private int CountEventRows()
		{
			int count = 0;
			while (count < EVENTSCOUNT && this.DateTimePickerEVENTS[count].Visible) count++;
			return count;
		}

		private void CopyEventRow(int from, int to)
		{
			this.DateTimePickerEVENTS[to].Value = this.DateTimePickerEVENTS[from].Value;
			this.ComboBoxEVENTS[to].SelectedIndex = this.ComboBoxEVENTS[from].SelectedIndex;
		}

		private void ShowEventRow(int i, bool visible)
		{
			this.DateTimePickerEVENTS[i].Visible = visible;
			this.ComboBoxEVENTS[i].Visible = visible;
			this.ButtonAddEVENTS[i].Visible = visible;
			this.ButtonDeleteEVENTS[i].Visible = visible;
		}

		/// <summary>
		/// Checks the shown rows with CheckEvents; false after showing the warning of the first
		/// rule they break.
		/// </summary>
		private bool CheckEventList()
		{
			ArrayList times = new ArrayList();
			ArrayList types = new ArrayList();
			this.ReadEventRows(times, types);
			string warning = this.CheckEvents(times, types);
			if (warning == "") return true;
			MessageBox.Show(this.RES.GetString(warning), this.APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}

		/// <summary>
		/// The rules of one day's events (times of day with type indexes 0 Rest, 1 Availability,
		/// 2 Work, 3 Driving), in this order: at least two events, each with a type, times rising
		/// by the minute, the last one a rest, and no stretch from an activity to the next rest
		/// longer than MAXACTIVEMINUTES. Returns the resource key of the first broken rule's
		/// warning, "" when none is broken.
		/// </summary>
		private string CheckEvents(ArrayList times, ArrayList types)
		{
			if (times.Count < 2) return this.RES.WARNING_LIST_EVENTS_ATLEAST_TWO;
			foreach (int type in types)
			{
				if (type < 0 || type > 3) return this.RES.WARNING_LIST_EVENTS_MISSING_TYPE;
			}
			for (int i = 1; i < times.Count; i++)
			{
				if (DateTools.MyMinutesOfDate((DateTime)times[i]) <= DateTools.MyMinutesOfDate((DateTime)times[i - 1])) return this.RES.WARNING_LIST_EVENTS_INC_TIME;
			}
			if ((int)types[types.Count - 1] != 0) return this.RES.WARNING_LIST_EVENTS_NEED_BREAK;
			int begin = -1;
			for (int i = 0; i < times.Count; i++)
			{
				int minute = DateTools.MyMinutesOfDate((DateTime)times[i]);
				if ((int)types[i] != 0 && begin == -1) begin = minute;
				if ((int)types[i] == 0 && begin != -1)
				{
					if (minute - begin > MAXACTIVEMINUTES) return this.RES.WARNING_LIST_EVENTS_LONG_WORK;
					begin = -1;
				}
			}
			return "";
		}

		///////////////////////////////////////////////////////////////////////
		//
		// Requests
		//

		/// <summary>
		/// Adds a driver card on the server; returns the reply text ("error-code: 0\nprocessed: 1\n"
		/// on success).
		/// </summary>
		private string SendRequestAddDriver(string first, string last)
		{
			return this.SendRequestPost(this.URL_AddDriver, "termid=" + Uri.EscapeDataString(this.TERMID) + "&first_name=" + Uri.EscapeDataString(first) + "&last_name=" + Uri.EscapeDataString(last));
		}

		/// <summary>
		/// The vehicle's GPS positions from beginUtc to endUtc; returns the reply XML.
		/// </summary>
		private string SendRequestGetPos(string trendfireId, DateTime beginUtc, DateTime endUtc)
		{
			return this.SendRequestGet(this.URL_GetPos + this.TERMID + "?id=" + Uri.EscapeDataString(trendfireId)
				+ "&begin=" + Uri.EscapeDataString(beginUtc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
				+ "&end=" + Uri.EscapeDataString(endUtc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
		}

		///////////////////////////////////////////////////////////////////////
		//
		// Import of events from files
		//

		/// <summary>
		/// Imports events from a CSV file: one line per event, "driver;date;time;type" (',' or tab
		/// also separate when a line has no ';'). With work30 each driver-day gets 30 minutes of
		/// work before its first event.
		/// </summary>
		private void AddFromCsv(bool work30)
		{
			string file = this.AskImportFile("CSV (*.csv;*.txt)|*.csv;*.txt|*.*|*.*");
			if (file == "") return;
			List<string[]> rows = new List<string[]>();
			try
			{
				foreach (string line in File.ReadAllLines(file))
				{
					char separator = line.IndexOf(';') != -1 ? ';' : (line.IndexOf('\t') != -1 ? '\t' : ',');
					rows.Add(line.Split(separator));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.RES.GetString(this.RES.HEADER_ADD_EVENT_FROM_CSV), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.AddFromRows(rows, work30);
		}

		/// <summary>
		/// Imports events from the first sheet of an Excel workbook (.xlsx or .xls): one row per
		/// event, columns A to D as the CSV's fields; date and time cells may be text or Excel
		/// dates and times.
		/// </summary>
		private void AddFromExcel()
		{
			string file = this.AskImportFile("Excel (*.xlsx;*.xls)|*.xlsx;*.xls|*.*|*.*");
			if (file == "") return;
			List<string[]> rows = new List<string[]>();
			try
			{
				using (FileStream stream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
				{
					while (reader.Read())
					{
						string[] row = new string[4];
						for (int c = 0; c < 4; c++)
						{
							object value = c < reader.FieldCount ? reader.GetValue(c) : null;
							if (value is double && (c == 1 || c == 2)) value = DateTime.FromOADate((double)value);
							if (value is DateTime) row[c] = ((DateTime)value).ToString(c == 1 ? "yyyy-MM-dd" : "HH:mm:ss", CultureInfo.InvariantCulture);
							else row[c] = Convert.ToString(value, CultureInfo.InvariantCulture);
						}
						rows.Add(row);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.RES.GetString(this.RES.HEADER_ADD_EVENT_FROM_CSV), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.AddFromRows(rows, false);
		}

		private string AskImportFile(string filter)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = filter;
				dialog.Title = this.RES.GetString(this.RES.HEADER_ADD_EVENT_FROM_CSV);
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : "";
			}
		}

		/// <summary>
		/// Uploads the events of the rows (driver, date, time, type) per driver and day as
		/// buttonUploadEvents_Click uploads the event rows, then asks for processing once. The
		/// driver is a card id or the name as the lists show it; the type is REST, AVAILABILITY,
		/// WORK, DRIVING or its text in the event lists. A first row that isn't an event is a header.
		/// Bad rows and unknown or ambiguous names are listed with the question whether to skip
		/// them and go on; a driver-day that breaks a CheckEvents rule is skipped and listed with
		/// its rule's warning.
		/// </summary>
		private void AddFromRows(List<string[]> rows, bool work30)
		{
			string header = this.RES.GetString(this.RES.HEADER_ADD_EVENT_FROM_CSV);
			string[] typenames = { "REST", "AVAILABILITY", "WORK", "DRIVING" };
			string[] typetexts = { this.RES.GetString(this.RES.EVENT_REST), this.RES.GetString(this.RES.EVENT_AVAILABILITY), this.RES.GetString(this.RES.EVENT_WORK), this.RES.GetString(this.RES.EVENT_DRIVING) };
			string[] dateformats = { "yyyy-MM-dd", "yyyy.MM.dd", "yyyy.MM.dd." };
			string[] timeformats = { "H:mm", "H:mm:ss" };
			// Events per "card_id yyyy-MM-dd", each a time of that day with its type index.
			SortedDictionary<string, SortedList<DateTime, int>> days = new SortedDictionary<string, SortedList<DateTime, int>>();
			List<string> badlines = new List<string>();
			List<string> suspicious = new List<string>();
			int usable = 0;
			bool first = true;
			for (int r = 0; r < rows.Count; r++)
			{
				string[] f = rows[r];
				if (string.Join("", f).Trim() == "") continue;
				DateTime day, time;
				int type = -1;
				if (f.Length >= 4)
				{
					for (int t = 0; t < 4; t++)
					{
						if (string.Equals(f[3].Trim(), typenames[t], StringComparison.OrdinalIgnoreCase) || string.Equals(f[3].Trim(), typetexts[t], StringComparison.CurrentCultureIgnoreCase)) type = t;
					}
				}
				if (type == -1 || f[0].Trim() == ""
					|| !DateTime.TryParseExact(f[1].Trim(), dateformats, CultureInfo.InvariantCulture, DateTimeStyles.None, out day)
					|| !DateTime.TryParseExact(f[2].Trim(), timeformats, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
				{
					if (!first) badlines.Add((r + 1).ToString());
					first = false;
					continue;
				}
				first = false;
				usable++;
				DataEmployment.CardInfo cardinfo = this.FindImportDriver(f[0]);
				if (cardinfo == null)
				{
					if (!suspicious.Contains(f[0].Trim())) suspicious.Add(f[0].Trim());
					continue;
				}
				string key = cardinfo.card_id + " " + day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				if (!days.ContainsKey(key)) days[key] = new SortedList<DateTime, int>();
				// A second event at the same time of that day replaces the first.
				days[key][day.Date + time.TimeOfDay] = type;
			}
			if (usable == 0)
			{
				MessageBox.Show(this.RES.GetString(this.RES.WARNING_BAD_CSV), header, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (badlines.Count > 0 && MessageBox.Show(this.RES.GetString(this.RES.QUESTION_BAD_CSV_LINE) + "\n\n" + string.Join(", ", badlines),
				header, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			// Unknown names are asked about while other drivers' days remain, else only told.
			if (suspicious.Count > 0 && days.Count == 0)
			{
				MessageBox.Show(this.RES.GetString(this.RES.WARNING_SUSPICIOUS_DRIVERNAME_IN_CSV) + "\n\n" + string.Join("\n", suspicious), header, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (suspicious.Count > 0 && MessageBox.Show(this.RES.GetString(this.RES.QUEASTION_SUSPICIOUS_DRIVERNAME_IN_CSV) + "\n\n" + string.Join("\n", suspicious),
				header, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

			List<string> skipped = new List<string>();
			bool uploaded = false;
			foreach (KeyValuePair<string, SortedList<DateTime, int>> pair in days)
			{
				ArrayList times = new ArrayList((ICollection)pair.Value.Keys);
				ArrayList types = new ArrayList((ICollection)pair.Value.Values);
				DateTime day = ((DateTime)times[0]).Date;
				// The 30 minutes of work end at the first event (they start at 00:00 at the
				// earliest, and nothing is added when the day starts at 00:00).
				if (work30 && (DateTime)times[0] > day)
				{
					DateTime workbegin = (DateTime)times[0] - TimeSpan.FromMinutes(30);
					times.Insert(0, workbegin < day ? day : workbegin);
					types.Insert(0, 2);
				}
				DataEmployment.CardInfo cardinfo = this.DATA.FindCard(pair.Key.Substring(0, pair.Key.LastIndexOf(' ')));
				string driver_name = this.DATA.DriverName(cardinfo, this.REVERSENAME);
				string warning = this.CheckEvents(times, types);
				if (warning != "")
				{
					skipped.Add(driver_name + " " + day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ": " + this.RES.GetString(warning));
					continue;
				}
				ArrayList eventlist = new ArrayList();
				ArrayList specificconditionlist = new ArrayList();
				this.CreateEventList(times, types, eventlist, specificconditionlist);
				this.UploadDay(cardinfo.card_id, driver_name, day, "", eventlist, specificconditionlist);
				uploaded = true;
			}
			if (skipped.Count > 0)
			{
				MessageBox.Show(this.RES.GetString(this.RES.WARNING_BAD_CSV_LINE) + "\n\n" + string.Join("\n", skipped), header, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			if (!uploaded) return;
			this.ProcessUploads();
			MessageBox.Show(this.RES.GetString(this.RES.INFO_UPLOAD_DATA), header, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// The card whose id is the text, else the one card whose name, as the lists show it,
		/// is the text (case and extra spaces aside); null when none or several match.
		/// </summary>
		private DataEmployment.CardInfo FindImportDriver(string text)
		{
			string name = string.Join(" ", text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
			DataEmployment.CardInfo found = this.DATA.FindCard(name);
			if (found != null) return found;
			foreach (DataEmployment.CardInfo cardinfo in this.DATA.ListCards)
			{
				string cardname = string.Join(" ", this.DATA.DriverName(cardinfo, this.REVERSENAME).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
				if (!string.Equals(cardname, name, StringComparison.CurrentCultureIgnoreCase)) continue;
				if (found != null) return null;
				found = cardinfo;
			}
			return found;
		}
	}
}
