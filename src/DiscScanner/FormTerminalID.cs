using System;
using System.Drawing;
using System.Windows.Forms;

namespace DiscScanner {
	/// <summary>
	/// Edits one terminal ID and its comment for FormTerminalIDs. With commentEnabled false the
	/// comment is shown read-only; the modify dialog also locks the ID with
	/// DisableTextBoxTerminalID.
	/// </summary>
	public class FormTerminalID : Form {
		public TextBox textBoxTerminalID;
		public TextBox textBoxComment;
		public Button buttonOK;
		public Button buttonCancel;

		public FormTerminalID (string terminalID, string comment, bool commentEnabled) {
			Label labelTerminalID = new Label ();
			labelTerminalID.Text = "Terminal ID:";
			labelTerminalID.Location = new Point (12, 15);
			labelTerminalID.Size = new Size (90, 20);
			textBoxTerminalID = new TextBox ();
			textBoxTerminalID.Name = "textBoxTerminalID";
			textBoxTerminalID.Location = new Point (105, 12);
			textBoxTerminalID.Size = new Size (220, 20);
			textBoxTerminalID.Text = terminalID;
			Label labelComment = new Label ();
			labelComment.Text = "Comment:";
			labelComment.Location = new Point (12, 45);
			labelComment.Size = new Size (90, 20);
			textBoxComment = new TextBox ();
			textBoxComment.Name = "textBoxComment";
			textBoxComment.Location = new Point (105, 42);
			textBoxComment.Size = new Size (220, 20);
			textBoxComment.Text = comment;
			textBoxComment.ReadOnly = !commentEnabled;
			buttonOK = new Button ();
			buttonOK.Name = "buttonOK";
			buttonOK.Text = "OK";
			buttonOK.Location = new Point (169, 78);
			buttonOK.Size = new Size (75, 23);
			buttonOK.DialogResult = DialogResult.OK;
			buttonCancel = new Button ();
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point (250, 78);
			buttonCancel.Size = new Size (75, 23);
			buttonCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange (new Control[] { labelTerminalID, textBoxTerminalID, labelComment, textBoxComment, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size (340, 113);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Terminal ID";
		}
		/// <summary>
		/// The ID as typed, trimmed.
		/// </summary>
		public string TerminalID {
			get { return textBoxTerminalID.Text.Trim (); }
		}
		public string Comment {
			get { return textBoxComment.Text.Trim (); }
		}
		/// <summary>
		/// Locks the ID while modifying an entry, so only the comment changes.
		/// </summary>
		public void DisableTextBoxTerminalID () {
			textBoxTerminalID.Enabled = false;
		}
	}
}
