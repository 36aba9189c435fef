/*
 * Builds a fixed-size modal dialog that offers the given vehicles' numbers and two hour-and-minute
 * pickers. It returns one vehicle number and one period within a single day. The constructor
 * creates, places and seeds every control from its arguments. The three read-only properties then
 * turn the current control state and the stored date into results each time they are read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Employment
{
	/// <summary>
	/// Picks the vehicle and the part of one day whose GPS positions fill the event rows.
	/// </summary>
	public class FormGpsBasedSelection : Form
	{
		private Label labelDriver;
		private Label labelVehicle;
		private Label labelBegin;
		private Label labelEnd;
		private ComboBox comboBoxVehicle;
		private DateTimePicker dateTimePickerBegin;
		private DateTimePicker dateTimePickerEnd;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// Holds the date with its time part removed by the constructor. Both period properties add
		/// the pickers' hour and minute onto it, so the date part inside the pickers never matters.
		/// </summary>
		private DateTime day;

		/// <summary>
		/// vehicles holds DataEmployment.VehicleData; their numbers are offered, licenseplate
		/// preselected when it is one of them, else the first. begin and end give the starting
		/// times, day the date of the period.
		/// </summary>
		public FormGpsBasedSelection(ArrayList vehicles, string licenseplate, DateTime begin, DateTime end, string drivername, DateTime day)
		{
			this.day = day.Date;
			labelDriver = new Label();
			labelVehicle = new Label();
			labelBegin = new Label();
			labelEnd = new Label();
			comboBoxVehicle = new ComboBox();
			dateTimePickerBegin = new DateTimePicker();
			dateTimePickerEnd = new DateTimePicker();
			buttonOK = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			labelDriver.Name = "labelDriver";
			labelDriver.Text = drivername + "  " + this.day.ToString("yyyy.MM.dd.");
			labelDriver.Location = new Point(12, 12);
			labelDriver.Size = new Size(290, 20);
			labelDriver.TextAlign = ContentAlignment.MiddleLeft;

			labelVehicle.Name = "labelVehicle";
			labelVehicle.Text = "Vehicle:";
			labelVehicle.Location = new Point(12, 42);
			labelVehicle.Size = new Size(100, 21);
			labelVehicle.TextAlign = ContentAlignment.MiddleLeft;

			comboBoxVehicle.Name = "comboBoxVehicle";
			comboBoxVehicle.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxVehicle.Location = new Point(118, 42);
			comboBoxVehicle.Size = new Size(184, 21);
			comboBoxVehicle.TabIndex = 0;
			foreach (DataEmployment.VehicleData vehicle in vehicles)
				comboBoxVehicle.Items.Add(vehicle.Number);
			// IndexOf matches items by Equals, so licenseplate must equal a Number exactly, case
			// included. Without a match the first vehicle is chosen; with an empty list index
			// stays -1 and nothing is selected.
			int index = comboBoxVehicle.Items.IndexOf(licenseplate);
			if (index == -1 && comboBoxVehicle.Items.Count > 0)
				index = 0;
			comboBoxVehicle.SelectedIndex = index;

			labelBegin.Name = "labelBegin";
			labelBegin.Text = "Begin:";
			labelBegin.Location = new Point(12, 72);
			labelBegin.Size = new Size(100, 21);
			labelBegin.TextAlign = ContentAlignment.MiddleLeft;

			dateTimePickerBegin.Name = "dateTimePickerBegin";
			dateTimePickerBegin.Format = DateTimePickerFormat.Custom;
			dateTimePickerBegin.CustomFormat = "HH:mm";
			dateTimePickerBegin.ShowUpDown = true;
			dateTimePickerBegin.Location = new Point(118, 72);
			dateTimePickerBegin.Size = new Size(90, 21);
			dateTimePickerBegin.TabIndex = 1;
			// Only the time of day of begin is kept and moved onto the stored date; for example, a
			// begin of 07:45 on any date shows 07:45 here.
			dateTimePickerBegin.Value = this.day + begin.TimeOfDay;

			labelEnd.Name = "labelEnd";
			labelEnd.Text = "End:";
			labelEnd.Location = new Point(12, 102);
			labelEnd.Size = new Size(100, 21);
			labelEnd.TextAlign = ContentAlignment.MiddleLeft;

			dateTimePickerEnd.Name = "dateTimePickerEnd";
			dateTimePickerEnd.Format = DateTimePickerFormat.Custom;
			dateTimePickerEnd.CustomFormat = "HH:mm";
			dateTimePickerEnd.ShowUpDown = true;
			dateTimePickerEnd.Location = new Point(118, 102);
			dateTimePickerEnd.Size = new Size(90, 21);
			dateTimePickerEnd.TabIndex = 2;
			dateTimePickerEnd.Value = this.day + end.TimeOfDay;

			buttonOK.Name = "buttonOK";
			buttonOK.Text = "OK";
			// With a DialogResult set, a click closes a modal ShowDialog with that result without
			// any click handler.
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(146, 140);
			buttonOK.Size = new Size(75, 24);
			buttonOK.TabIndex = 3;

			buttonCancel.Name = "buttonCancel";
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(227, 140);
			buttonCancel.Size = new Size(75, 24);
			buttonCancel.TabIndex = 4;

			Name = "FormGpsBasedSelection";
			Text = "GPS based selection";
			ClientSize = new Size(314, 176);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			// Enter triggers OK and Escape triggers Cancel, each through the button's
			// DialogResult.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { labelDriver, labelVehicle, comboBoxVehicle, labelBegin, dateTimePickerBegin, labelEnd, dateTimePickerEnd, buttonOK, buttonCancel });
			ResumeLayout(false);
		}

		/// <summary>
		/// The picked vehicle's number, "" when there is no vehicle.
		/// </summary>
		public string LicensePlate
		{
			// SelectedItem is null only when nothing is selected, which the constructor leaves
			// only for an empty vehicle list.
			get { return comboBoxVehicle.SelectedItem == null ? "" : (string)comboBoxVehicle.SelectedItem; }
		}

		/// <summary>
		/// The day at the begin picker's hour and minute.
		/// </summary>
		public DateTime BeginOfPeriod
		{
			// Seconds in the picker are dropped, so a picker value of 07:45:30 gives the stored
			// day at 07:45:00.
			get { return day.AddHours(dateTimePickerBegin.Value.Hour).AddMinutes(dateTimePickerBegin.Value.Minute); }
		}

		/// <summary>
		/// The day at the end picker's hour and minute, second 59.
		/// </summary>
		public DateTime EndOfPeriod
		{
			// Adding 59 seconds makes the end cover its whole minute: a picker value of 16:30
			// gives 16:30:59. Nothing here checks that the end comes after the begin.
			get { return day.AddHours(dateTimePickerEnd.Value.Hour).AddMinutes(dateTimePickerEnd.Value.Minute).AddSeconds(59); }
		}
	}
}
