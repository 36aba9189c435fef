using System;
using System.Drawing;
using System.Windows.Forms;

namespace Employment
{
	/// <summary>
	/// Asks for the begin and end of a posting: time and place ("TH", "X" or typed). Only the
	/// sides asked for can be edited.
	/// </summary>
	public class FormDelegacy : Form
	{
		private const string TIMEFORMAT = "yyyy.MM.dd. HH:mm";

		private Label labelBegin;
		private Label labelEnd;
		private DateTimePicker dateTimePickerBegin;
		private ComboBox comboBoxBeginPos;
		private DateTimePicker dateTimePickerEnd;
		private ComboBox comboBoxEndPos;
		private Button buttonOK;
		private Button buttonCancel;

		/// <summary>
		/// The begin controls are enabled only when hasBegin, the end controls only when hasEnd.
		/// The times start at 08:00 and 16:00 of today when today lies in year/month, else of the
		/// month's first day.
		/// </summary>
		public FormDelegacy(bool hasBegin, bool hasEnd, int year, int month)
		{
			DateTime day = new DateTime(year, month, 1);
			if (DateTime.Today.Year == year && DateTime.Today.Month == month)
				day = DateTime.Today;

			labelBegin = new Label();
			labelEnd = new Label();
			dateTimePickerBegin = new DateTimePicker();
			comboBoxBeginPos = new ComboBox();
			dateTimePickerEnd = new DateTimePicker();
			comboBoxEndPos = new ComboBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			labelBegin.Name = "labelBegin";
			labelBegin.Text = "Begin:";
			labelBegin.Location = new Point(12, 15);
			labelBegin.Size = new Size(70, 21);
			labelBegin.TextAlign = ContentAlignment.MiddleLeft;

			dateTimePickerBegin.Name = "dateTimePickerBegin";
			dateTimePickerBegin.Format = DateTimePickerFormat.Custom;
			dateTimePickerBegin.CustomFormat = TIMEFORMAT;
			dateTimePickerBegin.Location = new Point(88, 15);
			dateTimePickerBegin.Size = new Size(150, 21);
			dateTimePickerBegin.TabIndex = 0;
			dateTimePickerBegin.Value = day.AddHours(8);
			dateTimePickerBegin.Enabled = hasBegin;

			comboBoxBeginPos.Name = "comboBoxBeginPos";
			comboBoxBeginPos.DropDownStyle = ComboBoxStyle.DropDown;
			comboBoxBeginPos.Items.AddRange(new object[] { "TH", "X" });
			comboBoxBeginPos.Location = new Point(244, 15);
			comboBoxBeginPos.Size = new Size(70, 21);
			comboBoxBeginPos.TabIndex = 1;
			comboBoxBeginPos.Enabled = hasBegin;

			labelEnd.Name = "labelEnd";
			labelEnd.Text = "End:";
			labelEnd.Location = new Point(12, 45);
			labelEnd.Size = new Size(70, 21);
			labelEnd.TextAlign = ContentAlignment.MiddleLeft;

			dateTimePickerEnd.Name = "dateTimePickerEnd";
			dateTimePickerEnd.Format = DateTimePickerFormat.Custom;
			dateTimePickerEnd.CustomFormat = TIMEFORMAT;
			dateTimePickerEnd.Location = new Point(88, 45);
			dateTimePickerEnd.Size = new Size(150, 21);
			dateTimePickerEnd.TabIndex = 2;
			dateTimePickerEnd.Value = day.AddHours(16);
			dateTimePickerEnd.Enabled = hasEnd;

			comboBoxEndPos.Name = "comboBoxEndPos";
			comboBoxEndPos.DropDownStyle = ComboBoxStyle.DropDown;
			comboBoxEndPos.Items.AddRange(new object[] { "TH", "X" });
			comboBoxEndPos.Location = new Point(244, 45);
			comboBoxEndPos.Size = new Size(70, 21);
			comboBoxEndPos.TabIndex = 3;
			comboBoxEndPos.Enabled = hasEnd;

			buttonOK.Name = "buttonOK";
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(158, 82);
			buttonOK.Size = new Size(75, 24);
			buttonOK.TabIndex = 4;

			buttonCancel.Name = "buttonCancel";
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(239, 82);
			buttonCancel.Size = new Size(75, 24);
			buttonCancel.TabIndex = 5;

			Name = "FormDelegacy";
			Text = "Posting";
			ClientSize = new Size(326, 118);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { labelBegin, dateTimePickerBegin, comboBoxBeginPos, labelEnd, dateTimePickerEnd, comboBoxEndPos, buttonOK, buttonCancel });
			ResumeLayout(false);
		}

		/// <summary>
		/// Shows the begin's time and place; an open begin (MinValue or MaxValue) leaves the
		/// defaults.
		/// </summary>
		public void SetBeginInfo(DateTime time, string pos)
		{
			if (time == DateTime.MinValue || time == DateTime.MaxValue)
				return;
			dateTimePickerBegin.Value = time;
			comboBoxBeginPos.Text = pos;
		}

		/// <summary>
		/// Shows the end's time and place; an open end (MinValue or MaxValue) leaves the defaults.
		/// </summary>
		public void SetEndInfo(DateTime time, string pos)
		{
			if (time == DateTime.MinValue || time == DateTime.MaxValue)
				return;
			dateTimePickerEnd.Value = time;
			comboBoxEndPos.Text = pos;
		}

		/// <summary>
		/// The begin time to the minute and the trimmed place.
		/// </summary>
		public void GetBeginInfo(out DateTime time, out string pos)
		{
			time = ToMinute(dateTimePickerBegin.Value);
			pos = comboBoxBeginPos.Text.Trim();
		}

		/// <summary>
		/// The end time to the minute and the trimmed place.
		/// </summary>
		public void GetEndInfo(out DateTime time, out string pos)
		{
			time = ToMinute(dateTimePickerEnd.Value);
			pos = comboBoxEndPos.Text.Trim();
		}

		private static DateTime ToMinute(DateTime value)
		{
			return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0);
		}
	}
}
