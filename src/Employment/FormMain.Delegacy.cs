using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace Employment
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Asks the server for the card's posting entries around the given month (the server sends
		/// the previous and the next month too). Returns the reply text that CreateDelegacyLines
		/// parses.
		/// </summary>
		private string SendRequestDelegacy(string cardid, int year, int month)
		{
			return SendRequestGet(URL_Delegacy + TERMID + "?card_id=" + Uri.EscapeDataString(cardid) + "&year=" + year.ToString(CultureInfo.InvariantCulture) + "&month=" + month.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Posts one posting entry. utcTime must already be in UTC; type is "BEGIN" or "END". The
		/// reply holds &lt;errorCode&gt;0&lt;/errorCode&gt; on success.
		/// </summary>
		private string SendRequestAddDelegacy(string cardid, DateTime utcTime, string pos, string type)
		{
			string body = "card_id=" + Uri.EscapeDataString(cardid)
				+ "&time=" + Uri.EscapeDataString(utcTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
				+ "&begin_end_pos=" + Uri.EscapeDataString(pos)
				+ "&begin_end_type=" + Uri.EscapeDataString(type);
			return SendRequestPost(URL_AddDelegacy + TERMID, body);
		}

		/// <summary>
		/// Fills listViewDelegacyItems with the card's periods of the month, one row per period,
		/// Tag = the period's ArrayList of DelegacyInfoLine. A failed request (null) leaves the list
		/// empty. The detail list is hidden until a period is picked.
		/// Days: the length of the shown period (FirstDays for a first period clipped at the month
		/// start, LastDays for a last period clipped at the month end, else end minus begin) in
		/// whole days; the part day left over counts as one more day when it is at least 8 hours
		/// with HOUR8, and when it is more than nothing without it. Allowance = days * DAYCHARGE.
		/// A period whose begin or end is open or missing gets neither.
		/// </summary>
		private void ReloadDelegacyItems(string cardid, int year, int month)
		{
			DateTime BeginOfMONTHDELEGACY = new DateTime(year, month, 1, 0, 0, 0);
			DateTime EndOfMONTHDELEGACY = BeginOfMONTHDELEGACY.AddMonths(1).AddSeconds(-1);
			double FirstDays, LastDays;
			ArrayList periods = CreateDelegacyLines(false, cardid, year, month, BeginOfMONTHDELEGACY, EndOfMONTHDELEGACY, out FirstDays, out LastDays);

			// Open ends (MinValue, MaxValue) are blank and made-up sides show MISSINGDATA, as in
			// the detail rows, so the modify handler finds them missing.
			Func<DateTime, string, string> TimeText = (time, creator) =>
				(time == DateTime.MinValue || time == DateTime.MaxValue) ? "" : (creator == "PRG" ? FormMain.MISSINGDATA : time.ToString("yyyy.MM.dd. HH:mm"));

			listViewDelegacyItemDetail.Visible = false;
			listViewDelegacyItemDetail.Items.Clear();
			listViewDelegacyItems.BeginUpdate();
			listViewDelegacyItems.Items.Clear();
			for (int index = 0; periods != null && index < periods.Count; index++)
			{
				ArrayList lines = (ArrayList)periods[index];
				// A line hidden by the month clipping is left out: the clipped side sits on its
				// neighbour.
				DelegacyInfoLine first = (DelegacyInfoLine)lines[((DelegacyInfoLine)lines[0]).Visible_overall ? 0 : 1];
				DelegacyInfoLine last = (DelegacyInfoLine)lines[((DelegacyInfoLine)lines[lines.Count - 1]).Visible_overall ? lines.Count - 1 : lines.Count - 2];
				DelegacyInfoItem item = first.ItemBegin;
				DelegacyInfoItem item2 = last.ItemEnd;

				ListViewItem line = new ListViewItem(TimeText(item.Delegacy_time_overall, item.Delegacy_creator_overall));
				line.Tag = lines;
				line.SubItems.Add(item.Delegacy_begin_end_pos_overall == "X" ? "↓" : item.Delegacy_begin_end_pos_overall);
				line.SubItems.Add(TimeText(item2.Delegacy_time_overall, item2.Delegacy_creator_overall));
				line.SubItems.Add(item2.Delegacy_begin_end_pos_overall == "X" ? "↑" : item2.Delegacy_begin_end_pos_overall);

				if (line.Text == "" || line.Text == FormMain.MISSINGDATA || line.SubItems[2].Text == "" || line.SubItems[2].Text == FormMain.MISSINGDATA)
				{
					line.SubItems.Add("");
					line.SubItems.Add("");
				}
				else
				{
					double length = item2.Delegacy_time_overall.Subtract(item.Delegacy_time_overall).TotalDays;
					if (index == 0 && FirstDays > 0) length = FirstDays;
					// With one period clipped at both edges LastDays wins: FirstDays is counted
					// before the end is clipped.
					if (index == periods.Count - 1 && LastDays > 0) length = LastDays;
					// Through TimeSpan (whole milliseconds), so 2 days 8 hours leaves 8 hours, not
					// 7.999... as the double would.
					TimeSpan span = TimeSpan.FromDays(length);
					int days = span.Days;
					TimeSpan rest = span - TimeSpan.FromDays(days);
					if (HOUR8 ? rest >= TimeSpan.FromHours(8) : rest > TimeSpan.Zero) days++;
					line.SubItems.Add(days.ToString());
					line.SubItems.Add((days * DAYCHARGE).ToString());
				}
				listViewDelegacyItems.Items.Add(line);
			}
			listViewDelegacyItems.EndUpdate();
		}

		private void listViewDelegacy_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Restarted like OnChangeMonth does, so a quick run of selections gives one reload.
			this.timerCalendarDelegacy.Enabled = false;
			this.timerCalendarDelegacy.Enabled = true;
		}

		private void timerCalendarDelegacy_Tick(object sender, EventArgs e)
		{
			// One-shot like the holiday timer. While timerCalendarDelegacyUsable is false the tick
			// is dropped. Without a selected driver the periods of the previous one are cleared.
			this.timerCalendarDelegacy.Enabled = false;
			if (timerCalendarDelegacyUsable == false)
			{
				return;
			}
			if (this.listViewDelegacy.SelectedItems.Count == 0)
			{
				this.listViewDelegacyItems.Items.Clear();
				this.listViewDelegacyItemDetail.Visible = false;
				return;
			}
			ReloadDelegacyItems(this.listViewDelegacy.SelectedItems[0].Name, this.formcalendar_delegacy.YEAR, this.formcalendar_delegacy.MONTH);
		}

		private void numericUpDownDailyCharge_ValueChanged(object sender, EventArgs e)
		{
			this.DAYCHARGE = Convert.ToInt32(this.numericUpDownDailyCharge.Value);
			DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
			ini.SetValue("DELEGACY", "DAYCHARGE", this.DAYCHARGE);

			this.timerCalendarDelegacy.Enabled = false;
			this.timerCalendarDelegacy.Enabled = true;
		}

		private void checkBox8Hour_CheckedChanged(object sender, EventArgs e)
		{
			this.HOUR8 = this.checkBox8Hour.Checked;
			DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
			ini.SetValue("DELEGACY", "HOUR8", this.HOUR8);

			this.timerCalendarDelegacy.Enabled = false;
			this.timerCalendarDelegacy.Enabled = true;
		}

		private void numericUpDownLimitInX_ValueChanged(object sender, EventArgs e)
		{
			this.XLIMIT = Convert.ToInt32(this.numericUpDownLimitInX.Value);
			DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
			ini.SetValue("DELEGACY", "XLIMIT", this.XLIMIT);

			this.timerCalendarDelegacy.Enabled = false;
			this.timerCalendarDelegacy.Enabled = true;
		}
	}
}
