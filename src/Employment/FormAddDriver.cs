/*
 * Builds a small modal dialog that asks for a driver's first and family name. The OK and Cancel
 * buttons close it through their DialogResult, and Enter and Escape act as those buttons.
 * familyNameFirst changes only which name row sits on top. After the dialog closes, the caller
 * reads the two trimmed names from DriverFirstName and DriverLastName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Employment
{
	/// <summary>
	/// Asks for the first and family name of a new driver. With familyNameFirst the family name comes
	/// first, as the caller then joins the name.
	/// </summary>
	public class FormAddDriver : Form
	{
		private Label labelFirstName;
		private Label labelLastName;
		private TextBox textBoxFirstName;
		private TextBox textBoxLastName;
		private Button buttonOK;
		private Button buttonCancel;

		public FormAddDriver(string first, string last, bool familyNameFirst)
		{
			labelFirstName = new Label();
			labelLastName = new Label();
			textBoxFirstName = new TextBox();
			textBoxLastName = new TextBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			// Paired with ResumeLayout(false) at the end. Every position is set by hand, so no
			// layout pass is needed in between.
			SuspendLayout();

			labelFirstName.Name = "labelFirstName";
			labelFirstName.Text = "First name:";
			labelFirstName.TextAlign = ContentAlignment.MiddleLeft;
			labelFirstName.Size = new Size(100, 20);

			labelLastName.Name = "labelLastName";
			labelLastName.Text = "Family name:";
			labelLastName.TextAlign = ContentAlignment.MiddleLeft;
			labelLastName.Size = new Size(100, 20);

			textBoxFirstName.Name = "textBoxFirstName";
			textBoxFirstName.Text = first;
			textBoxFirstName.Size = new Size(200, 20);

			textBoxLastName.Name = "textBoxLastName";
			textBoxLastName.Text = last;
			textBoxLastName.Size = new Size(200, 20);

			// The row on top gets the focus first.
			Label labelTop = familyNameFirst ? labelLastName : labelFirstName;
			// The swap moves only positions and tab order; each text box keeps its own name. With
			// familyNameFirst true, textBoxLastName sits at y 15 with TabIndex 0, yet
			// DriverFirstName still reads textBoxFirstName.
			TextBox textBoxTop = familyNameFirst ? textBoxLastName : textBoxFirstName;
			Label labelBottom = familyNameFirst ? labelFirstName : labelLastName;
			TextBox textBoxBottom = familyNameFirst ? textBoxFirstName : textBoxLastName;
			labelTop.Location = new Point(12, 15);
			textBoxTop.Location = new Point(118, 15);
			textBoxTop.TabIndex = 0;
			labelBottom.Location = new Point(12, 45);
			textBoxBottom.Location = new Point(118, 45);
			textBoxBottom.TabIndex = 1;

			buttonOK.Name = "buttonOK";
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(162, 82);
			buttonOK.Size = new Size(75, 24);
			buttonOK.TabIndex = 2;

			buttonCancel.Name = "buttonCancel";
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(243, 82);
			buttonCancel.Size = new Size(75, 24);
			buttonCancel.TabIndex = 3;

			Name = "FormAddDriver";
			Text = "Add driver";
			ClientSize = new Size(330, 118);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { labelTop, textBoxTop, labelBottom, textBoxBottom, buttonOK, buttonCancel });
			// false skips an immediate layout pass; the fixed Locations already place every
			// control.
			ResumeLayout(false);
		}

		public string DriverFirstName
		{
			// Whitespace-only input gives "", so the caller must reject an empty name itself if it
			// needs one.
			get { return textBoxFirstName.Text.Trim(); }
		}

		public string DriverLastName
		{
			get { return textBoxLastName.Text.Trim(); }
		}
	}
}
