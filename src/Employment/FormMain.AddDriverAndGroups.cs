/*
 * Handles the add-driver menu action, group selection and form disposal. Adding a driver reads
 * first and last names from a dialog, joins them family-name-first under Hungarian or Romanian
 * cultures, and sends them to the server. The reply text chooses the message shown, and the lists
 * are reloaded unless the reply reports an invalid terminal ID or the call throws. Choosing a
 * group stores its name, updates the button caption and refills five lists.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using DiscScanner;

namespace Employment
{
	public partial class FormMain : Form
	{
		#region Code

		#region IContainer initialization

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region events

		void addDriverToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The flag is passed to the dialog and also decides the order of the joined name.
			bool familyNameFirst = false;
			if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "hu")
				familyNameFirst = true;
			if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ro")
				familyNameFirst = true;

			FormAddDriver dlg = new FormAddDriver("", "", familyNameFirst);

			DialogResult dialogResult = dlg.ShowDialog(this);
			// The names are read before Dispose; they are used only after OK.
			string driver_first = dlg.DriverFirstName;
			string driver_last = dlg.DriverLastName;
			dlg.Dispose();

			if (dialogResult != DialogResult.OK)
				return;

			string driver = "";
			if (familyNameFirst)
				driver = driver_last + " " + driver_first;
			else
				driver = driver_first + " " + driver_last;

			// With both names blank the joined text is a single space, which Trim reduces to
			// empty, so nothing is sent.
			if (driver.Trim() == "")
				return;

			this.Cursor = Cursors.WaitCursor;

			try
			{
				string ret = SendRequestAddDriver(driver_first, driver_last);
				// Success requires this exact text with its newline separators; any other reply
				// takes the warning path.
				if (ret.IndexOf("error-code: 0\nprocessed: 1\n") == -1)
				{
					this.Cursor = Cursors.Default;
					// Code -10101 shows the invalid-terminal warning and returns without
					// reloading; other replies are shown raw and the lists are still reloaded.
					if (ret.IndexOf("error-code: -10101\n") != -1)
					{
						MessageBox.Show(RES.GetString(RES.WARNING_INVALID_TERMINAL_ID), RES.GetString(RES.HEADER_ADD_NEW_DRIVER),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						MessageBox.Show(ret, RES.GetString(RES.HEADER_ADD_NEW_DRIVER),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						listViewJoinExit.ListViewItemSorter = new ListViewItemComparer();
						ReloadCardsFromDatabase();
						ReFillListJoinExit();
					}
					return;
				}
			}
			catch (Exception ex)
			{
				RawLog("SendRequestAddDriver exception: " + ex.Message);

				this.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, RES.GetString(RES.ERROR_COMMUNICATION),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			checkBoxNoEntryDataJoin.Checked = true;
			// DoEvents processes the pending checkbox change before the modal message box blocks.
			Application.DoEvents();
			this.Cursor = Cursors.Default;
			MessageBox.Show(RES.GetString(RES.INFO_ADD_NEW_DRIVER), RES.GetString(RES.HEADER_ADD_NEW_DRIVER),
				MessageBoxButtons.OK, MessageBoxIcon.Information);
			listViewJoinExit.ListViewItemSorter = new ListViewItemComparer();
			ReloadCardsFromDatabase();
			ReFillListJoinExit();
		}

		void contextMenuStripGroups_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The clicked item's text becomes the current group, and each list below is then
			// refilled.
			GROUPNAME = e.ClickedItem.Text;
			toolStripSplitButtonGroups.Text = GROUPS + ": " + GROUPNAME;
			ReFillListJoinExit();
			ReFillListHoliday();
			ReFillListDataEntry();
			ReFillListDelegacy();
			ReFillListDeutschland();
		}
		#endregion

		#endregion
	}
}
