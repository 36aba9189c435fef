/*
 * Drives the terminal ID manager form through its private list view and click handlers, using
 * terminal lists written as binary files into temporary folders. Each click opens a modal dialog
 * that runs its own message loop. A short UI timer finds that dialog and answers it before the
 * handler returns. The tests cover merging two stored lists, adding, editing, deleting and
 * selecting IDs, disc counts, and what a later form instance reads back from the saved file.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DiscScanner.Tests
{
	public class TerminalIDsTests
	{
		/// <summary>
		/// The layout written here is an Int32 pair count followed by comment and ID strings in
		/// turn, each length-prefixed by BinaryWriter; for example ("North","T1","South","T2")
		/// writes a count of 2 and then four strings.
		/// </summary>
		static void Write(string path, params string[] commentsAndIds)
		{
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				w.Write(commentsAndIds.Length / 2);
				foreach (string s in commentsAndIds)
					w.Write(s);
			}
		}

		static ListView List(FormTerminalIDs form)
		{
			return (ListView)typeof(FormTerminalIDs).GetField("listViewTerminalIDs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// Each row becomes its subitem texts joined by commas, and rows are joined by " | "; in
		/// ",Nord,T1,5,2" the columns are the active marker, comment, ID, server disc count and
		/// local folder count.
		/// </summary>
		static string Rows(FormTerminalIDs form)
		{
			return string.Join(" | ", List(form).Items.Cast<ListViewItem>().Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
		}

		/// <summary>
		/// Clicks a button of the form (selecting the row of the given ID first) while a timer
		/// answers the dialog that opens.
		/// </summary>
		static void Click(FormTerminalIDs form, string button, string termId, Action<Form> answer)
		{
			// Column 2 holds the ID. A null termId matches no row, so the add button runs with
			// nothing selected.
			foreach (ListViewItem item in List(form).Items)
				item.Selected = item.SubItems[2].Text == termId;
			// The WinForms timer ticks on the UI thread only while a message loop runs, and here
			// that loop is the one inside the modal dialog. Disposing the timer in finally keeps a
			// leftover timer from answering a later dialog.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) => {
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal && f.Visible);
				if (dialog != null)
				{
					timer.Stop();
					answer(dialog);
				}
			};
			timer.Start();
			try
			{
				// Invoke blocks until the handler returns, so the dialog has already been answered
				// by then; exceptions from the handler arrive wrapped in
				// TargetInvocationException.
				typeof(FormTerminalIDs).GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
			}
			finally
			{
				timer.Dispose();
			}
		}

		/// <summary>
		/// In the modify dialog the ID box is disabled, so the given ID is not typed; the test
		/// passes "ignored" and still expects T1.
		/// </summary>
		static Action<Form> Enter(string id, string comment)
		{
			return dialog => {
				FormTerminalID edit = (FormTerminalID)dialog;
				if (edit.textBoxTerminalID.Enabled)
					edit.textBoxTerminalID.Text = id;
				edit.textBoxComment.Text = comment;
				edit.buttonOK.PerformClick();
			};
		}

		static Action<Form> Answer(DialogResult result)
		{
			return dialog => dialog.DialogResult = result;
		}

		[Fact]
		public void TheManagerMergesAddsModifiesCountsDeletesAndSelects()
		{
			string aetr = DiscDataTests.TempDir(), app = DiscDataTests.TempDir(), work = DiscDataTests.TempDir();
			Write(aetr + "terminals.bin", "North", "T1", "South", "T2");
			Write(app + "terminals.bin", "copy", "T2", "East", "T3");
			Directory.CreateDirectory(work + "T1/disc1");
			Directory.CreateDirectory(work + "T1/disc2");
			using (FormTerminalIDs form = new FormTerminalIDs(work, aetr, app, app + "x.ini", "T3", "", new ClassStringResources("DiscScanner")))
			{
				form.Show();
				// The copy in the application folder is merged in once and removed.
				Assert.False(File.Exists(app + "terminals.bin"));
				// T2 is in both files but appears once, and it keeps the comment South from the
				// aetr folder.
				Assert.Equal("T3,T1,T2", form.TermIdList());
				Click(form, "buttonAdd", null, Enter("T4", "West"));
				Click(form, "buttonModify", "T1", Enter("ignored", "Nord"));
				// T1 gets 5 from the raw count and 2 from its two disc folders under work; T2's -1
				// shows as an empty cell.
				form.SetRawDiscCount(new ArrayList { new FormTerminalIDs.RawDiscInfo("T1", 5), new FormTerminalIDs.RawDiscInfo("T2", -1) });
				form.SetLocalDiscCount();
				Assert.Equal("●,East,T3,, | ,Nord,T1,5,2 | ,South,T2,, | ,West,T4,,", Rows(form));
				Click(form, "buttonDelete", "T4", Answer(DialogResult.Yes));
				// Select opens no dialog, so no answer is passed.
				Click(form, "buttonSelect", "T2", null);
				Assert.Equal(new[] { "T2", "South" }, new[] { form.TERMID, form.TERMIDCOMMENT });
				Assert.Equal(",East,T3,, | ,Nord,T1,5,2 | ●,South,T2,,", Rows(form));
			}
			// With no work folder the local counts are blank, while the renamed T1, the removal of
			// T4 and T3 from the merged copy are all read back from the saved file.
			using (FormTerminalIDs again = new FormTerminalIDs(null, aetr, app, app + "x.ini", "T2", "", new ClassStringResources("DiscScanner")))
				Assert.Equal(",East,T3,, | ,Nord,T1,, | ●,South,T2,,", Rows(again));
		}

		[Fact]
		public void TheFirstIdAddedIsActiveAndDeletingTheActiveOneClearsIt()
		{
			string aetr = DiscDataTests.TempDir();
			using (FormTerminalIDs form = new FormTerminalIDs(null, aetr, aetr, aetr + "x.ini", "", "", new ClassStringResources("DiscScanner")))
			{
				form.Show();
				Assert.Equal(0, form.TermIdCount());
				Click(form, "buttonAdd", null, Answer(DialogResult.Cancel));
				Assert.Equal(0, form.TermIdCount());
				Click(form, "buttonAdd", null, Enter("T9", "Depot"));
				Assert.Equal(new[] { "T9", "Depot" }, new[] { form.TERMID, form.TERMIDCOMMENT });
				Click(form, "buttonDelete", "T9", Answer(DialogResult.No));
				Assert.Equal("T9", form.TERMID);
				Click(form, "buttonDelete", "T9", Answer(DialogResult.Yes));
				Assert.Equal(new[] { "", "" }, new[] { form.TERMID, form.TERMIDCOMMENT });
				Assert.Equal(0, form.TermIdCount());
			}
		}

		[Fact]
		public void AnActiveIdMissingFromTheListIsAddedAndSaved()
		{
			string aetr = DiscDataTests.TempDir();
			Write(aetr + "terminals.bin", "North", "T1");
			// Only constructing the form, without showing it, adds the active T7 that is missing
			// from the stored list and saves it.
			using (new FormTerminalIDs(null, aetr, aetr, aetr + "x.ini", "T7", "", new ClassStringResources("DiscScanner")))
			{
			}
			using (FormTerminalIDs again = new FormTerminalIDs(null, aetr, aetr, aetr + "x.ini", "T1", "", new ClassStringResources("DiscScanner")))
				Assert.Equal("●,North,T1,, | ,,T7,,", Rows(again));
		}
	}
}
