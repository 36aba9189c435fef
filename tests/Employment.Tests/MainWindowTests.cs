/*
 * Tests FormMain's start-up and its driver lists against one JSON set of four cards. The cards
 * differ in exit date, outsider flag, entry data and group, and C1 has a holiday on day 3. The
 * tests check the folders, logs and ini files made at start-up, the warning for an unknown
 * terminal, and the list filters, group menu, sorting and similar-name tags. The last test checks
 * the holiday calendar and its month paging.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Employment.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// Local date of day 3 of the current month, used both in the holiday record and to find
		/// that day's calendar button.
		/// </summary>
		static readonly string Day3 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 3).ToString("yyyy-MM-dd");

		/// <summary>
		/// C1 and C2 share a first name and their last names differ by one accented letter; C3 has
		/// left, and C4 is an outsider without entry data.
		/// </summary>
		public static readonly string Cards = "{\"terminals\":[\"T1\"],\"cards\":["
			+ "{\"card_id\":\"C1\",\"first_name\":\"Anna\",\"last_name\":\"Kovacs\",\"join_date\":\"2020-01-01\",\"exit_date\":\"\",\"outsider\":0,\"groups\":[\"North\"],\"has_entry_data\":1},"
			+ "{\"card_id\":\"C2\",\"first_name\":\"Anna\",\"last_name\":\"Kovács\",\"join_date\":\"2020-01-01\",\"exit_date\":\"\",\"outsider\":0,\"groups\":[\"South\"],\"has_entry_data\":1},"
			+ "{\"card_id\":\"C3\",\"first_name\":\"Bela\",\"last_name\":\"Nagy\",\"join_date\":\"2019-01-01\",\"exit_date\":\"2021-05-01\",\"outsider\":0,\"groups\":[\"North\"],\"has_entry_data\":1},"
			+ "{\"card_id\":\"C4\",\"first_name\":\"Cecil\",\"last_name\":\"Out\",\"join_date\":\"2022-01-01\",\"exit_date\":\"\",\"outsider\":1,\"groups\":[],\"has_entry_data\":0}],"
			+ "\"vehicles\":[{\"id\":\"101\",\"number\":\"ABC123\",\"chassis\":\"NO_M_FILE\"}],\"positions\":[],"
			+ "\"holidays\":[{\"card_id\":\"C1\",\"day\":\"" + Day3 + "\",\"type\":\"NORMAL\"}],\"items\":[],\"uploads\":[]}";

		/// <summary>
		/// The item keys, which the lists set to the card IDs.
		/// </summary>
		static string[] Names(ListView list)
		{
			return list.Items.Cast<ListViewItem>().Select(i => i.Name).ToArray();
		}

		[Fact]
		public void StartMakesFoldersReadsSettingsAndFillsTheFiveLists()
		{
			using (TestHost h = new TestHost(Cards))
			{
				// Start-up reports this message when the server check fails.
				Assert.Contains(h.Messages, m => m.StartsWith("Not the valid server"));
				string log = Directory.GetFiles(Path.Combine(h.AppData, "AETR Control", "Employment", "Log"), "*.log").Single();
				Assert.Contains("Program started", File.ReadAllText(log));
				// The server address written by TestHost is still in the shared ini.
				Assert.Contains("Server=http://127.0.0.1:", File.ReadAllText(h.DsIni));
				Assert.Equal(new[] { "C1", "C2", "C3", "C4" }, Names(h.Get<ListView>("listViewJoinExit")).OrderBy(n => n).ToArray());
				foreach (string list in new[] { "listViewHoliday", "listViewDataEntry", "listViewDelegacy", "listViewDeutschland" })
					Assert.Equal(4, h.Get<ListView>(list).Items.Count);
				Assert.Equal("Anna Kovacs", h.Get<ListView>("listViewHoliday").Items["C1"].Text);
			}
		}

		[Fact]
		public void UnknownTerminalLeavesTheListsEmptyWithItsWarning()
		{
			// ProgramID stays T1 while the server lists only T9.
			using (TestHost h = new TestHost(Cards.Replace("[\"T1\"]", "[\"T9\"]")))
			{
				Assert.Contains(h.Get<DiscScanner.ClassStringResources>("RES").GetString("WARNING_INVALID_TERMINAL_ID"), h.Messages);
				Assert.Empty(h.Get<ListView>("listViewJoinExit").Items);
			}
		}

		[Fact]
		public void FiltersGroupsSortingAndSimilarNames()
		{
			using (TestHost h = new TestHost(Cards))
			{
				ListView list = h.Get<ListView>("listViewJoinExit");
				// Hiding exited drivers and drivers without entry data leaves C1 and C2; both
				// choices are saved to the ini.
				h.Get<CheckBox>("checkBoxExitedJoin").Checked = false;
				h.Get<CheckBox>("checkBoxNoEntryDataJoin").Checked = false;
				Assert.Equal(new[] { "C1", "C2" }, Names(list).OrderBy(n => n).ToArray());
				string ini = File.ReadAllText(Directory.GetFiles(Path.Combine(h.AppData, "AETR Control", "Employment"), "*.ini").Single());
				Assert.Matches("ExitedJoin=(False|0)", ini);
				Assert.Matches("NoEntryDataJoin=(False|0)", ini);

				// No kind is shown, so the list empties.
				h.Get<CheckBox>("checkBoxNormalJoin").Checked = false;
				Assert.Empty(list.Items);
				h.Get<CheckBox>("checkBoxNormalJoin").Checked = true;

				ToolStripSplitButton groups = h.Get<ToolStripSplitButton>("toolStripSplitButtonGroups");
				ContextMenuStrip menu = h.Get<ContextMenuStrip>("contextMenuStripGroups");
				Assert.Equal(new[] { "Everybody", "North", "South" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
				// Item 1 is the North group.
				h.Call("contextMenuStripGroups_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[1]));
				Assert.Equal("Groups: North", groups.Text);
				// C3 is in North but still hidden here by the exit filter; the holiday list, with
				// its own filters, shows it.
				Assert.Equal(new[] { "C1" }, Names(list));
				Assert.Equal(new[] { "C1", "C3" }, Names(h.Get<ListView>("listViewHoliday")).OrderBy(n => n).ToArray());
				// Back to every group so the later checks see all four cards.
				h.Call("contextMenuStripGroups_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[0]));

				// Column 1 is the card ID: the first click sorts ascending, the second descending.
				h.Get<TabControl>("tabControl").SelectedIndex = 1;
				// With a false condition, Pump simply lets the tab load for the full 200 ms.
				h.Pump(() => false, 200);
				h.Call("listViewHoliday_ColumnClick", h.Get<ListView>("listViewHoliday"), new ColumnClickEventArgs(1));
				Assert.Equal(new[] { "C1", "C2", "C3", "C4" }, Names(h.Get<ListView>("listViewHoliday")));
				h.Call("listViewHoliday_ColumnClick", h.Get<ListView>("listViewHoliday"), new ColumnClickEventArgs(1));
				Assert.Equal(new[] { "C4", "C3", "C2", "C1" }, Names(h.Get<ListView>("listViewHoliday")));

				// Kovacs and Kovács are each other's similar name; marking only repaints.
				ListView holiday = h.Get<ListView>("listViewHoliday");
				// Each Tag counts a card's similar names: 1 for the accented pair, 0 for the
				// others.
				Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { "C1", "C2", "C3", "C4" }.Select(c => (int)holiday.Items[c].Tag).ToArray());
				h.Get<ToolStripMenuItem>("ToolStripMenuItemSimilarName").PerformClick();
				// Only the flag is checked; the marking itself only repaints.
				Assert.True(h.Get<bool>("MarkSimilarNames"));
			}
		}

		[Fact]
		public void HolidayTabShowsTheSelectedDriversDaysAndPagesTheMonth()
		{
			using (TestHost h = new TestHost(Cards))
			{
				h.Get<TabControl>("tabControl").SelectedIndex = 1;
				h.Pump(() => false, 200);
				FormCalendar calendar = h.Get<FormCalendar>("formcalendar_holiday");
				// The calendar's day buttons carry their date in Tag.
				Button day3 = calendar.Controls.OfType<Button>().First(b => b.Tag is DateTime && ((DateTime)b.Tag).ToString("yyyy-MM-dd") == Day3);
				h.Get<ListView>("listViewHoliday").Items["C1"].Selected = true;
				// The calendar fills in after the selection, so it waits up to 3 s.
				h.Pump(() => day3.Text.Contains("Holiday"), 3000);
				Assert.Equal("3\nHoliday", day3.Text);

				int month = calendar.MONTH;
				((Button)calendar.Controls.Find("buttonNextMonth", true)[0]).PerformClick();
				Assert.NotEqual(month, calendar.MONTH);
				// The next month shows no holiday.
				Assert.DoesNotContain(calendar.Controls.OfType<Button>(), b => b.Text.Contains("Holiday") && b.Tag is DateTime && ((DateTime)b.Tag).Month == calendar.MONTH);
				((Button)calendar.Controls.Find("buttonPrevMonth", true)[0]).PerformClick();
				// Looked up again after paging back, not reused.
				day3 = calendar.Controls.OfType<Button>().First(b => b.Tag is DateTime && ((DateTime)b.Tag).ToString("yyyy-MM-dd") == Day3);
				h.Pump(() => day3.Text.Contains("Holiday"), 3000);
				Assert.Equal("3\nHoliday", day3.Text);
			}
		}
	}
}
