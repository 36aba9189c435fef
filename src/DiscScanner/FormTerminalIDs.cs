/*
 * Dialog that keeps a list of terminal IDs with comments, marks the current one with "●" and
 * stores the list in terminals.bin under PathAETRDATA. The constructor loads the list before the
 * form is shown; loading also merges a second terminals.bin from PathAPPDATA, saves the merged
 * list and deletes that file. The add, modify and delete handlers edit the list view, keep TERMID
 * and TERMIDCOMMENT in step with the marked row and save after each change. Callers read TERMID
 * and TERMIDCOMMENT back afterwards and can fill the count columns through SetRawDiscCount and
 * SetLocalDiscCount. Subitems by index: 0 mark, 1 comment, 2 terminal ID, 3 raw count, 4 local
 * count.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DiscScanner {
	public partial class FormTerminalIDs : Form {
		/// <summary>
		/// Pairs a terminal ID with a count; SetRawDiscCount ignores entries whose count is -1.
		/// </summary>
		public class RawDiscInfo {
			public string TermId;
			public int RawDisCount;
			public RawDiscInfo (string TermId, int RawDisCount) {
				this.TermId = TermId;
				this.RawDisCount = RawDisCount;
			}
		}
		string PathAPPWORK;
		string PathAETRDATA;
		string PathAPPDATA;
		string FileAPPINI;
		/// <summary>
		/// Current terminal ID and its comment, changed by the handlers and read back by the caller
		/// after the dialog closes.
		/// </summary>
		public string TERMID;
		public string TERMIDCOMMENT;
		public ClassStringResources RES;

		/// <summary>
		/// Paths are joined to file and folder names by plain string concatenation, so each is
		/// expected to end with a separator.
		/// </summary>
		public FormTerminalIDs (string PathAPPWORK, string PathAETRDATA, string PathAPPDATA, string FileAPPINI, string TERMID, string TERMIDCOMMENT, ClassStringResources RES) {
			InitializeComponent ();
			this.PathAPPWORK = PathAPPWORK;
			this.PathAETRDATA = PathAETRDATA;
			this.PathAPPDATA = PathAPPDATA;
			this.FileAPPINI = FileAPPINI;
			this.TERMID = TERMID;
			this.TERMIDCOMMENT = TERMIDCOMMENT;
			this.RES = RES;
			// Loading here rather than in Load lets a caller use TermIdList, TermIdCount and the
			// count setters before calling ShowDialog.
			LoadTerminalIDs ();
		}
		private void FormTerminalIDs_Load (object sender, EventArgs e) {
			// Resetting the shared static sort state first makes the new comparer sort column 1
			// ascending on every load; without it, a second dialog sorting column 1 again would
			// flip to descending.
			FormTerminalIDs.col = -1;
			FormTerminalIDs.direction = 1;
			listViewTerminalIDs.ListViewItemSorter = new ListViewItemComparer (1);
			listViewTerminalIDs.Sort ();
		}
		/// <summary>
		/// Joins column 2 in current display order with commas, e.g. rows "A1" and "B2" give
		/// "A1,B2"; an empty list gives "".
		/// </summary>
		public string TermIdList () {
			string list = "";
			for (int i = 0; i < this.listViewTerminalIDs.Items.Count; i++) {
				string termId = listViewTerminalIDs.Items [i].SubItems [2].Text;
				if (list != "") {
					list += ",";
				}
				list += termId;
			}
			return list;
		}
		public int TermIdCount () {
			return this.listViewTerminalIDs.Items.Count;
		}

		/// <summary>
		/// Each row scans the whole list, so a later matching entry overwrites an earlier one; rows
		/// with no match keep their current text.
		/// </summary>
		public void SetRawDiscCount (ArrayList listRawCountByTermId) {
			for (int i = 0; i < this.listViewTerminalIDs.Items.Count; i++) {
				string termId = listViewTerminalIDs.Items [i].SubItems [2].Text;
				for (int j = 0; j < listRawCountByTermId.Count; j++) {
					RawDiscInfo rawDiscInfo = (RawDiscInfo)listRawCountByTermId [j];
					if (termId == rawDiscInfo.TermId && rawDiscInfo.RawDisCount != -1) {
						listViewTerminalIDs.Items [i].SubItems [3].Text = rawDiscInfo.RawDisCount.ToString ();
					}
				}
			}
		}
		/// <summary>
		/// Counts only the immediate subfolders of PathAPPWORK + termId; a missing folder throws,
		/// the exception is swallowed and that cell is left unchanged.
		/// </summary>
		public void SetLocalDiscCount () {
			if (PathAPPWORK != null) {
				for (int i = 0; i < this.listViewTerminalIDs.Items.Count; i++) {
					try {
						string termId = listViewTerminalIDs.Items [i].SubItems [2].Text;
						listViewTerminalIDs.Items [i].SubItems [4].Text = Directory.GetDirectories (PathAPPWORK + termId, "*", SearchOption.TopDirectoryOnly).Length.ToString ();
					}
					catch {

					}
				}
			}
		}
		private void LoadTerminalIDs () {
			listViewTerminalIDs.Items.Clear ();
			ListViewItem currentItem = null;
			try {
				// Layout: an Int32 count, then that many pairs of BinaryReader length-prefixed
				// strings, comment first and ID second; SaveTerminalIDs writes the same layout.
				string path = PathAETRDATA + "terminals.bin";
				if (File.Exists (path)) {
					using (BinaryReader binaryReader = new BinaryReader (File.Open (path, FileMode.Open))) {
						int count = binaryReader.ReadInt32 ();
						for (int i = 0; i < count; i++) {
							string comment = binaryReader.ReadString ();
							string termId = binaryReader.ReadString ();
							string mark = "";
							if (termId == TERMID) {
								mark = "●";
							}
							ListViewItem item = new ListViewItem (mark);
							item.SubItems.Add (comment);
							item.SubItems.Add (termId);
							item.SubItems.Add ("");
							item.SubItems.Add ("");
							this.listViewTerminalIDs.Items.Add (item);
							if (termId == TERMID) {
								currentItem = item;
							}
						}
					}
				}
				// The PathAPPDATA file is merged second and IDs already listed are skipped, so for
				// a duplicate the first file's comment wins.
				path = PathAPPDATA + "terminals.bin";
				if (File.Exists (path)) {
					using (BinaryReader binaryReader = new BinaryReader (File.Open (path, FileMode.Open))) {
						int count = binaryReader.ReadInt32 ();
						for (int j = 0; j < count; j++) {
							string comment = binaryReader.ReadString ();
							string termId = binaryReader.ReadString ();
							string mark = "";
							if (termId == TERMID) {
								mark = "●";
							}
							bool exists = false;
							for (int k = 0; k < this.listViewTerminalIDs.Items.Count; k++) {
								string existingId = listViewTerminalIDs.Items [k].SubItems [2].Text;
								if (existingId == termId) {
									exists = true;
								}
							}
							if (!exists) {
								ListViewItem item = new ListViewItem (mark);
								item.SubItems.Add (comment);
								item.SubItems.Add (termId);
								item.SubItems.Add ("");
								item.SubItems.Add ("");
								this.listViewTerminalIDs.Items.Add (item);
								if (termId == TERMID) {
									currentItem = item;
								}
							}
						}
					}
					// The merged list is saved to PathAETRDATA before the PathAPPDATA file is
					// deleted, so that file is merged once; if anything throws, the delete is
					// skipped and the rows loaded so far stay.
					this.SaveTerminalIDs ();
					File.Delete (path);
				}
			}
			catch {

			}
			// A current ID found in neither file is appended with the mark and a blank comment and
			// saved, so a non-empty TERMID is always listed.
			if (currentItem == null && TERMID != "") {
				ListViewItem item = new ListViewItem ("●");
				item.SubItems.Add ("");
				item.SubItems.Add (TERMID);
				item.SubItems.Add ("");
				item.SubItems.Add ("");
				this.listViewTerminalIDs.Items.Add (item);
				SaveTerminalIDs ();
			}
		}
		private void SaveTerminalIDs () {
			// FileMode.Create truncates any existing file; the records are built in memory and
			// copied to the file in one write.
			using (FileStream fileStream = new FileStream (PathAETRDATA + "terminals.bin", FileMode.Create)) {
				MemoryStream memoryStream = new MemoryStream ();
				using (BinaryWriter binaryWriter = new BinaryWriter (memoryStream)) {
					binaryWriter.Write (this.listViewTerminalIDs.Items.Count);
					for (int i = 0; i < this.listViewTerminalIDs.Items.Count; i++) {
						string comment = listViewTerminalIDs.Items [i].SubItems [1].Text;
						string termId = listViewTerminalIDs.Items [i].SubItems [2].Text;
						binaryWriter.Write (comment);
						binaryWriter.Write (termId);
					}
					memoryStream.WriteTo (fileStream);
				}
			}
		}
		private void buttonAdd_Click (object sender, EventArgs e) {
			// Only a new entry added to an empty list becomes current automatically; later
			// additions stay unmarked, and duplicate IDs are not checked.
			FormTerminalID formTerminalID = new FormTerminalID ("", "", true);
			DialogResult dialogResult = formTerminalID.ShowDialog (this);
			string terminalID = formTerminalID.TerminalID;
			string comment = formTerminalID.Comment;
			formTerminalID.Dispose ();
			if (dialogResult == DialogResult.OK) {
				ListViewItem listViewItem = new ListViewItem ("");
				listViewItem.SubItems.Add (comment);
				listViewItem.SubItems.Add (terminalID);
				listViewItem.SubItems.Add ("");
				listViewItem.SubItems.Add ("");
				listViewTerminalIDs.Items.Add (listViewItem);
				if (listViewTerminalIDs.Items.Count == 1) {
					listViewTerminalIDs.Items [0].Text = "●";
					TERMIDCOMMENT = comment;
					TERMID = terminalID;
				}
				// Saved before sorting, so the new row is written last in the file.
				SaveTerminalIDs ();
				listViewTerminalIDs.Sort ();
			}
		}
		private void buttonModify_Click (object sender, EventArgs e) {
			if (listViewTerminalIDs.SelectedItems.Count > 0) {
				string oldComment = listViewTerminalIDs.SelectedItems [0].SubItems [1].Text;
				string oldTermId = listViewTerminalIDs.SelectedItems [0].SubItems [2].Text;
				FormTerminalID formTerminalID = new FormTerminalID (oldTermId, oldComment, true);
				// The ID box is disabled, yet the returned ID is still compared with the old one
				// below and the disc folder is moved when they differ.
				formTerminalID.DisableTextBoxTerminalID ();
				DialogResult dialogResult = formTerminalID.ShowDialog (this);
				string terminalID = formTerminalID.TerminalID;
				string comment = formTerminalID.Comment;
				formTerminalID.Dispose ();
				if (dialogResult == DialogResult.OK) {
					// If the edited row is the marked one, the current ID and comment follow the
					// edit.
					if (listViewTerminalIDs.SelectedItems [0].Text == "●") {
						TERMIDCOMMENT = comment;
						TERMID = terminalID;
					}
					listViewTerminalIDs.SelectedItems [0].SubItems [1].Text = comment;
					listViewTerminalIDs.SelectedItems [0].SubItems [2].Text = terminalID;
					SaveTerminalIDs ();
					listViewTerminalIDs.Sort ();
					if (terminalID != oldTermId) {
						// Disc folders live at PathAPPDATA\Discs\<id>\; the list is already saved
						// with the new ID, so a failed move only shows a message.
						string oldDir = PathAPPDATA + "Discs\\" + oldTermId + "\\";
						string newDir = PathAPPDATA + "Discs\\" + terminalID + "\\";
						try {
							if (Directory.Exists (oldDir)) {
								Directory.Move (oldDir, newDir);
							}
						}
						catch (Exception ex) {
							MessageBox.Show (ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
				}
			}
		}
		private void buttonDelete_Click (object sender, EventArgs e) {
			if (listViewTerminalIDs.SelectedItems.Count > 0) {
				string termId = listViewTerminalIDs.SelectedItems [0].SubItems [2].Text;
				// The default button is No. Deleting the marked row clears TERMID and
				// TERMIDCOMMENT, leaving no current terminal; disc folders are left in place.
				if (MessageBox.Show (RES.GetString (RES.QUESTION_DELETE_TERMID) + " " + termId, RES.GetString (RES.HEADER_DELETE_TERMID), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					if (listViewTerminalIDs.SelectedItems [0].Text == "●") {
						TERMIDCOMMENT = "";
						TERMID = "";
					}
					listViewTerminalIDs.SelectedItems [0].Remove ();
					SaveTerminalIDs ();
				}
			}
		}
		private void buttonSelect_Click (object sender, EventArgs e) {
			// Selection is not saved to the file. buttonSelect has DialogResult Cancel, so
			// clicking it, or double-clicking a row, also closes the dialog.
			if (listViewTerminalIDs.SelectedItems.Count <= 0) {
				return;
			}
			TERMIDCOMMENT = listViewTerminalIDs.SelectedItems [0].SubItems [1].Text;
			TERMID = listViewTerminalIDs.SelectedItems [0].SubItems [2].Text;
			// Clears every mark and then marks each row with the chosen ID, so duplicate IDs would
			// leave several rows marked.
			for (int i = 0; i < listViewTerminalIDs.Items.Count; i++) {
				string termId = listViewTerminalIDs.Items [i].SubItems [2].Text;
				listViewTerminalIDs.Items [i].Text = "";
				if (termId == TERMID) {
					listViewTerminalIDs.Items [i].Text = "●";
				}
			}
		}
		private void listViewTerminalIDs_MouseDoubleClick (object sender, MouseEventArgs e) {
			buttonSelect.PerformClick ();
		}
		private void listViewTerminalIDs_ColumnClick (object sender, ColumnClickEventArgs e) {
			// Each header click makes a new comparer, and clicking the same column again reverses
			// the order.
			listViewTerminalIDs.ListViewItemSorter = new ListViewItemComparer (e.Column);
			listViewTerminalIDs.Sort ();
		}
	}
}
