/*
 * Checks the postings tab of the main window, which pairs BEGIN and END items from the server into
 * periods per driver and month. Each period row shows begin, begin position, end, end position,
 * counted days, and a total of 40 per day. Server items are built as JSON in local time and stored
 * as UTC. The list is loaded either by selecting a driver and waiting for the calendar timer, or
 * by calling ReloadDelegacyItems for the fixed month April 2026. The tests cover display, creating
 * and completing postings through the dialog, pairing of odd item sequences, joining across X
 * positions, clipping at month edges and the hour-8 day rule.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Employment.Tests
{
	public class DelegacyTests
	{
		/// <summary>
		/// This is shown in place of a begin or end that the pairing had to supply.
		/// </summary>
		const string MISSING = "????.??.??. ??:??";
		/// <summary>
		/// M follows the current month for the tests that open the tab; A is fixed because the
		/// other tests pass the year and month directly.
		/// </summary>
		static readonly DateTime M = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		static readonly DateTime A = new DateTime(2026, 4, 1);
		/// <summary>
		/// This counter is shared by all tests and never reset, so every item gets a new id.
		/// </summary>
		static int ids;

		/// <summary>
		/// One server item; the time is given in local time and stored in UTC as the server keeps it.
		/// </summary>
		static string Item(string card, DateTime local, string type, string pos)
		{
			return "{\"id\":" + (++ids) + ",\"card_id\":\"" + card + "\",\"time\":\"" + local.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
				+ "\",\"begin_end_type\":\"" + type + "\",\"begin_end_pos\":\"" + pos + "\",\"source_type\":\"BORDER\",\"licenseplate\":\"ABC123\","
				+ "\"DRIVING\":0,\"WORK\":0,\"LONGWORK\":0,\"AVAILABILITY\":0,\"creator\":\"SERVER\",\"created\":\"2026-01-01 00:00:00\",\"deleted\":0}";
		}

		static string Data(params string[] items)
		{
			return MainWindowTests.Cards.Replace("\"items\":[]", "\"items\":[" + string.Join(",", items) + "]");
		}

		/// <summary>
		/// This is the list's own date format, for example "2026.04.01. 00:00".
		/// </summary>
		static string T(DateTime local) { return local.ToString("yyyy.MM.dd. HH:mm"); }

		static string[] Row(ListView list, int index)
		{
			return list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		/// <summary>
		/// Opens the postings tab and selects the driver; the calendar timer loads the shown month.
		/// </summary>
		static ListView Open(TestHost h, int rows)
		{
			TabControl tabs = h.Get<TabControl>("tabControl");
			tabs.SelectedTab = tabs.TabPages["tabPageDelegacy"];
			ListView items = h.Get<ListView>("listViewDelegacyItems");
			h.Get<ListView>("listViewDelegacy").Items["C1"].Selected = true;
			Timer timer = h.Get<Timer>("timerCalendarDelegacy");
			// Waits at most 5000 ms until the timer has stopped and the list holds the expected
			// number of rows.
			h.Pump(() => !timer.Enabled && items.Items.Count == rows, 5000);
			return items;
		}

		[Fact]
		public void Job9_ShowsTheMonthsPeriodsAndThePickedPeriodsLines()
		{
			using (TestHost h = new TestHost(Data(Item("C1", M.AddDays(1).AddHours(6), "BEGIN", "TH"), Item("C1", M.AddDays(3).AddHours(18), "END", "X"),
				Item("C1", M.AddDays(5).AddHours(6), "BEGIN", "X"), Item("C1", M.AddDays(5).AddHours(20), "END", "TH"))))
			{
				ListView items = Open(h, 1);
				ListView detail = h.Get<ListView>("listViewDelegacyItemDetail");
				// 4 days 14 hours: the part day of 14 hours counts, 5 days of 40.
				Assert.Equal(new[] { T(M.AddDays(1).AddHours(6)), "TH", T(M.AddDays(5).AddHours(20)), "TH", "5", "200" }, Row(items, 0));
				// The detail list stays hidden until a period is selected. The joined period has
				// two lines, and in them an X end shows as ↑ and an X begin as ↓.
				Assert.False(detail.Visible);
				items.Items[0].Selected = true;
				h.Pump(() => detail.Items.Count == 2, 2000);
				Assert.True(detail.Visible);
				Assert.Equal(new[] { T(M.AddDays(1).AddHours(6)), "TH", T(M.AddDays(3).AddHours(18)), "↑", "", "" }, Row(detail, 0));
				Assert.Equal("↓", Row(detail, 1)[1]);
			}
		}

		[Fact]
		public void Job10_CreatesAPostingFromTheDialog()
		{
			using (TestHost h = new TestHost(MainWindowTests.Cards))
			{
				ListView items = Open(h, 0);
				// The count is taken before the dialog, so an unchanged count means saving raised
				// no message.
				int seen = h.Messages.Count;
				DateTime begin = M.AddDays(9).AddHours(7), end = M.AddDays(11).AddHours(19);
				h.AnswerDialogs(f =>
				{
					if (!(f is FormDelegacy)) return false;
					Field<DateTimePicker>(f, "dateTimePickerBegin").Value = begin;
					Field<ComboBox>(f, "comboBoxBeginPos").Text = "X";
					Field<DateTimePicker>(f, "dateTimePickerEnd").Value = end;
					Field<ComboBox>(f, "comboBoxEndPos").Text = "TH";
					f.DialogResult = DialogResult.OK;
					return true;
				}, () => h.Call("createDelegacyToolStripMenuItem_Click", null, EventArgs.Empty));

				Assert.Equal(seen, h.Messages.Count);
				// Day 9 07:00 to day 11 19:00 is 2 days 12 hours, which counts as 3 days and 120;
				// the X begin shows as ↓.
				Assert.Equal(new[] { T(begin), "↓", T(end), "TH", "3", "120" }, Row(items, 0));
				Assert.Contains(begin.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), h.ServerData());
				// The dialog stores two items, the begin and the end, both with creator USER.
				Assert.Equal(2, Regex.Matches(h.ServerData(), "\"creator\": *\"USER\"").Count);
			}
		}

		[Fact]
		public void Job11_CompletesAPostingWithoutEnd()
		{
			DateTime begin = M.AddDays(9).AddHours(6), end = M.AddDays(11).AddHours(18);
			using (TestHost h = new TestHost(Data(Item("C1", begin, "BEGIN", "TH"))))
			{
				ListView items = Open(h, 1);
				Assert.Equal(new[] { T(begin), "TH", "", "", "", "" }, Row(items, 0));
				items.Items[0].Selected = true;
				bool beginLocked = false;
				h.AnswerDialogs(f =>
				{
					if (!(f is FormDelegacy)) return false;
					// When completing a period that already has a begin, only the end picker is
					// enabled.
					beginLocked = !Field<DateTimePicker>(f, "dateTimePickerBegin").Enabled && Field<DateTimePicker>(f, "dateTimePickerEnd").Enabled;
					Field<DateTimePicker>(f, "dateTimePickerEnd").Value = end;
					Field<ComboBox>(f, "comboBoxEndPos").Text = "TH";
					f.DialogResult = DialogResult.OK;
					return true;
				}, () => h.Call("modifyDelegacyToolStripMenuItem_Click", null, EventArgs.Empty));

				Assert.True(beginLocked);
				Assert.Equal(new[] { T(begin), "TH", T(end), "TH", "3", "120" }, Row(items, 0));
			}
		}

		[Fact]
		public void PairingDropsRepeatsCancelsBeginEndAtOneTimeAndAFailedRequestClears()
		{
			using (TestHost h = new TestHost(Data(Item("R1", A.AddDays(1).AddHours(8), "BEGIN", "TH"), Item("R1", A.AddDays(4).AddHours(8), "BEGIN", "TH"),
				Item("R1", A.AddDays(6).AddHours(18), "END", "TH"), Item("R1", A.AddDays(6).AddHours(18), "END", "TH"),
				Item("R1", A.AddDays(19).AddHours(10), "END", "X"), Item("R1", A.AddDays(19).AddHours(10), "BEGIN", "X"),
				Item("R1", A.AddDays(23).AddHours(18), "END", "TH"))))
			{
				ListView items = h.Get<ListView>("listViewDelegacyItems");
				h.Call("ReloadDelegacyItems", "R1", 2026, 4);
				// The repeated END on day 6 is dropped, and the END and BEGIN at day 19 10:00
				// cancel out, which leaves three periods.
				Assert.Equal(3, items.Items.Count);
				// BEGIN, BEGIN: the first gets a made-up end; END, END: the second a made-up begin.
				Assert.Equal(new[] { T(A.AddDays(1).AddHours(8)), "TH", MISSING, "", "", "" }, Row(items, 0));
				// Day 4 08:00 to day 6 18:00 is 2 days 10 hours; the 10 hours reach 8, so it
				// counts as 3 days.
				Assert.Equal(new[] { T(A.AddDays(4).AddHours(8)), "TH", T(A.AddDays(6).AddHours(18)), "TH", "3", "120" }, Row(items, 1));
				Assert.Equal(new[] { MISSING, "", T(A.AddDays(23).AddHours(18)), "TH", "", "" }, Row(items, 2));

				// After the private terminal ID is changed the request fails, which empties the
				// list and shows a warning.
				typeof(FormMain).GetField("TERMID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(h.Form, "T9");
				h.Call("ReloadDelegacyItems", "R1", 2026, 4);
				Assert.Empty(items.Items);
				Assert.Contains(h.Get<DiscScanner.ClassStringResources>("RES").GetString("WARNING_INVALID_TERMINAL_ID"), h.Messages);
			}
		}

		[Fact]
		public void PeriodsJoinAcrossXWithinTheLimitAndTheLimitIsSaved()
		{
			using (TestHost h = new TestHost(Data(
				Item("R2", A.AddDays(1).AddHours(6), "BEGIN", "TH"), Item("R2", A.AddDays(3).AddHours(18), "END", "X"),
				Item("R2", A.AddDays(5).AddHours(6), "BEGIN", "X"), Item("R2", A.AddDays(7).AddHours(20), "END", "TH"),
				Item("R2", A.AddDays(14).AddHours(6), "BEGIN", "TH"), Item("R2", A.AddDays(15).AddHours(18), "END", "TH"),
				Item("R2", A.AddDays(16).AddHours(6), "BEGIN", "TH"), Item("R2", A.AddDays(17).AddHours(18), "END", "TH"),
				Item("R2", A.AddDays(19).AddHours(6), "BEGIN", "TH"), Item("R2", A.AddDays(20).AddHours(6), "END", "X"),
				Item("R2", A.AddDays(24).AddHours(6), "BEGIN", "X"), Item("R2", A.AddDays(25).AddHours(6), "END", "TH"))))
			{
				ListView items = h.Get<ListView>("listViewDelegacyItems");
				h.Call("ReloadDelegacyItems", "R2", 2026, 4);
				// X to X 36 hours apart joins (limit 72); TH to TH never; 96 hours does not.
				Assert.Equal(5, items.Items.Count);
				// The first row's Tag holds both source pairs. Day 1 06:00 to day 7 20:00 is 6
				// days 14 hours, which counts as 7 days and 280.
				Assert.Equal(2, ((System.Collections.ArrayList)items.Items[0].Tag).Count);
				Assert.Equal(new[] { "7", "280" }, Row(items, 0).Skip(4).ToArray());

				// The 36-hour gap is over 24, so that pair splits into two rows.
				h.Get<NumericUpDown>("numericUpDownLimitInX").Value = 24;
				h.Call("ReloadDelegacyItems", "R2", 2026, 4);
				Assert.Equal(6, items.Items.Count);
				// The new limit is written to the application INI file under DELEGACY/XLIMIT.
				Assert.Equal(24, new DiscScanner.IniFile(h.Get<string>("FileAPPINI")).GetValue("DELEGACY", "XLIMIT", 0));
			}
		}

		[Fact]
		public void MonthEdgesClipThePeriodsAndTheDaysFollowHour8()
		{
			using (TestHost h = new TestHost(Data(
				Item("R3", A.AddDays(-4).AddHours(6), "BEGIN", "X"), Item("R3", A.AddDays(2).AddHours(6), "END", "TH"),
				Item("R3", A.AddDays(9).AddHours(8), "BEGIN", "TH"), Item("R3", A.AddDays(11).AddHours(16), "END", "TH"),
				Item("R3", A.AddDays(27).AddHours(6), "BEGIN", "TH"), Item("R3", A.AddDays(32).AddHours(6), "END", "X"),
				Item("R4", A.AddDays(-2).AddHours(22), "END", "X"), Item("R4", A.AddHours(6), "BEGIN", "X"), Item("R4", A.AddDays(31).AddHours(18), "END", "TH"))))
			{
				ListView items = h.Get<ListView>("listViewDelegacyItems");
				h.Call("ReloadDelegacyItems", "R3", 2026, 4);
				// 2 days 6 hours from the month start: 6 hours are under 8; 2 days 8 hours make 3. Up
				// to 23:59:59 of the 30th.
				Assert.Equal(new[] { "2026.04.01. 00:00", "", "2026.04.03. 06:00", "TH", "2", "80" }, Row(items, 0));
				Assert.Equal(new[] { "3", "120" }, Row(items, 1).Skip(4).ToArray());
				// The period running to May 3 is cut at the month's last minute; 2 days 17 hours
				// 59 minutes still makes 3.
				Assert.Equal(new[] { "2026.04.28. 06:00", "TH", "2026.04.30. 23:59", "", "3", "120" }, Row(items, 2));

				// Without the rule the extra 6 hours count as a day, so the first period becomes 3
				// days; the setting is saved as HOUR8.
				h.Get<CheckBox>("checkBox8Hour").Checked = false;
				h.Call("ReloadDelegacyItems", "R3", 2026, 4);
				Assert.Equal("3", Row(items, 0)[4]);
				Assert.False(new DiscScanner.IniFile(h.Get<string>("FileAPPINI")).GetValue("DELEGACY", "HOUR8", true));

				// The made-up line before the month is hidden; the joined period covers the month.
				h.Call("ReloadDelegacyItems", "R4", 2026, 4);
				// The END X before the month gets a made-up begin that is not shown. The BEGIN X
				// 32 hours later joins with it into one period covering the month, 30 days at 40
				// each.
				Assert.Equal(new[] { "2026.04.01. 00:00", "", "2026.04.30. 23:59", "", "30", "1200" }, Row(items, 0));
			}
		}
	}
}
