using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Employment
{
	/// <summary>
	/// One month as a grid of six weeks, Monday first. The day cells are buttons whose Tag is the
	/// day's date; the days of the neighbouring months are greyed and can't be picked, today is in
	/// bold. A click on a day of the month picks it or drops it again. Paging to another month
	/// tells the owning FormMain through OnChangeMonth.
	/// </summary>
	public class FormCalendar : UserControl
	{
		private const int COLUMNS = 7;
		private const int ROWS = 6;
		private const int HEADERHEIGHT = 24;
		private const int DAYNAMEHEIGHT = 16;

		private Button buttonPrevMonth;
		private Button buttonNextMonth;
		private Label labelMonth;
		private Label[] labelDayNames = new Label[COLUMNS];
		private Button[] buttonDays = new Button[COLUMNS * ROWS];
		private Font fontDay;
		private Font fontToday;
		private ToolTip toolTipInfo = new ToolTip();

		/// <summary>
		/// The first day of the shown month.
		/// </summary>
		private DateTime firstOfMonth;
		private List<DateTime> selectedDays = new List<DateTime>();
		private Dictionary<DateTime, string> employmentInfo = new Dictionary<DateTime, string>();

		public FormCalendar()
		{
			firstOfMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			fontDay = new Font(Font.FontFamily, 7f);
			fontToday = new Font(Font.FontFamily, 7f, FontStyle.Bold);
			SuspendLayout();

			buttonPrevMonth = new Button();
			buttonPrevMonth.Name = "buttonPrevMonth";
			buttonPrevMonth.Text = "<";
			buttonPrevMonth.TabStop = false;
			buttonPrevMonth.Click += new EventHandler(buttonPrevMonth_Click);

			buttonNextMonth = new Button();
			buttonNextMonth.Name = "buttonNextMonth";
			buttonNextMonth.Text = ">";
			buttonNextMonth.TabStop = false;
			buttonNextMonth.Click += new EventHandler(buttonNextMonth_Click);

			labelMonth = new Label();
			labelMonth.Name = "labelMonth";
			labelMonth.TextAlign = ContentAlignment.MiddleCenter;
			labelMonth.Font = new Font(Font, FontStyle.Bold);

			Controls.Add(buttonPrevMonth);
			Controls.Add(labelMonth);
			Controls.Add(buttonNextMonth);

			string[] daynames = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
			for (int column = 0; column < COLUMNS; column++)
			{
				Label label = new Label();
				label.Name = "labelDayName" + column;
				// Monday first: AbbreviatedDayNames starts with Sunday.
				label.Text = daynames[(column + 1) % COLUMNS];
				label.TextAlign = ContentAlignment.MiddleCenter;
				label.Font = fontDay;
				labelDayNames[column] = label;
				Controls.Add(label);
			}

			for (int index = 0; index < buttonDays.Length; index++)
			{
				Button button = new DayButton();
				button.Name = "buttonDay" + index;
				button.TabStop = false;
				button.Click += new EventHandler(buttonDay_Click);
				buttonDays[index] = button;
				Controls.Add(button);
			}

			Name = "FormCalendar";
			Size = new Size(260, 220);
			ResumeLayout(false);
			LayoutCells();
			ShowMonth();
		}

		/// <summary>
		/// The shown month's year.
		/// </summary>
		public int YEAR
		{
			get { return firstOfMonth.Year; }
		}

		/// <summary>
		/// The shown month (1 to 12).
		/// </summary>
		public int MONTH
		{
			get { return firstOfMonth.Month; }
		}

		/// <summary>
		/// The picked days (dates), ascending.
		/// </summary>
		public ArrayList SelectedDays()
		{
			List<DateTime> days = new List<DateTime>(selectedDays);
			days.Sort();
			return new ArrayList(days);
		}

		public void ClearSelection()
		{
			selectedDays.Clear();
			ShowMonth();
		}

		/// <summary>
		/// The first and last day the grid shows, including the greyed days of the neighbouring
		/// months.
		/// </summary>
		public void GetInterval(out DateTime min, out DateTime max)
		{
			min = FirstShownDay();
			max = min.AddDays(buttonDays.Length - 1);
		}

		/// <summary>
		/// Shows info under the day number in that day's cell; it replaces an earlier info of the
		/// day.
		/// </summary>
		public void SetEmploymentInfo(DateTime day, string info)
		{
			employmentInfo[day.Date] = info;
			ShowMonth();
		}

		public void ClearEmploymentInfo()
		{
			employmentInfo.Clear();
			ShowMonth();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutCells();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				fontDay.Dispose();
				fontToday.Dispose();
				toolTipInfo.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The Monday on or before the first of the month.
		/// </summary>
		private DateTime FirstShownDay()
		{
			int offset = ((int)firstOfMonth.DayOfWeek + 6) % COLUMNS;
			return firstOfMonth.AddDays(-offset);
		}

		/// <summary>
		/// Places the header, the day names and the cells over the control's client area.
		/// </summary>
		private void LayoutCells()
		{
			if (buttonNextMonth == null)
				return;
			int width = ClientSize.Width;
			int height = ClientSize.Height;
			buttonPrevMonth.SetBounds(0, 0, HEADERHEIGHT + 6, HEADERHEIGHT);
			buttonNextMonth.SetBounds(width - HEADERHEIGHT - 6, 0, HEADERHEIGHT + 6, HEADERHEIGHT);
			labelMonth.SetBounds(HEADERHEIGHT + 6, 0, Math.Max(0, width - 2 * (HEADERHEIGHT + 6)), HEADERHEIGHT);

			int gridTop = HEADERHEIGHT + DAYNAMEHEIGHT;
			for (int column = 0; column < COLUMNS; column++)
			{
				int left = column * width / COLUMNS;
				int right = (column + 1) * width / COLUMNS;
				labelDayNames[column].SetBounds(left, HEADERHEIGHT, right - left, DAYNAMEHEIGHT);
				for (int row = 0; row < ROWS; row++)
				{
					int top = gridTop + row * (height - gridTop) / ROWS;
					int bottom = gridTop + (row + 1) * (height - gridTop) / ROWS;
					buttonDays[row * COLUMNS + column].SetBounds(left, top, right - left, Math.Max(0, bottom - top));
				}
			}
		}

		/// <summary>
		/// Writes the month's header and each cell's date, text and colours.
		/// </summary>
		private void ShowMonth()
		{
			labelMonth.Text = firstOfMonth.ToString("yyyy. MMMM", CultureInfo.CurrentCulture);
			DateTime day = FirstShownDay();
			for (int index = 0; index < buttonDays.Length; index++, day = day.AddDays(1))
			{
				Button button = buttonDays[index];
				button.Tag = day;
				string info;
				if (employmentInfo.TryGetValue(day, out info) && info != "")
					button.Text = day.Day + "\n" + info;
				else
					button.Text = day.Day.ToString();
				// The cell has room for a few letters of the info only.
				toolTipInfo.SetToolTip(button, info);
				button.Font = day == DateTime.Today ? fontToday : fontDay;

				if (day.Month != firstOfMonth.Month)
				{
					button.BackColor = SystemColors.Control;
					button.ForeColor = SystemColors.GrayText;
				}
				else if (selectedDays.Contains(day))
				{
					button.BackColor = SystemColors.Highlight;
					button.ForeColor = SystemColors.HighlightText;
				}
				else
				{
					button.BackColor = SystemColors.Window;
					button.ForeColor = SystemColors.WindowText;
				}
			}
		}

		private void ChangeMonth(int months)
		{
			firstOfMonth = firstOfMonth.AddMonths(months);
			ShowMonth();
			FormMain owner = FindForm() as FormMain;
			if (owner != null)
				owner.OnChangeMonth(this);
		}

		private void buttonPrevMonth_Click(object sender, EventArgs e)
		{
			ChangeMonth(-1);
		}

		private void buttonNextMonth_Click(object sender, EventArgs e)
		{
			ChangeMonth(1);
		}

		/// <summary>
		/// Picks a day of the shown month or drops it again; greyed days do nothing.
		/// </summary>
		private void buttonDay_Click(object sender, EventArgs e)
		{
			DateTime day = (DateTime)((Button)sender).Tag;
			if (day.Month != firstOfMonth.Month)
				return;
			if (selectedDays.Contains(day))
				selectedDays.Remove(day);
			else
				selectedDays.Add(day);
			ShowMonth();
		}

		/// <summary>
		/// A day cell: the day number on top, the info (the text after the line break) below it,
		/// cut to the cell's width. Painted here because a button's own text layout leaves room
		/// for one line only in a cell this small.
		/// </summary>
		private class DayButton : Button
		{
			protected override void OnPaint(PaintEventArgs e)
			{
				Rectangle bounds = ClientRectangle;
				using (SolidBrush back = new SolidBrush(BackColor))
					e.Graphics.FillRectangle(back, bounds);
				using (Pen border = new Pen(SystemColors.ControlDark))
					e.Graphics.DrawRectangle(border, 0, 0, bounds.Width - 1, bounds.Height - 1);

				string[] lines = Text.Split(new char[] { '\n' }, 2);
				int lineHeight = Font.Height;
				int top = lines.Length > 1 ? Math.Max(1, (bounds.Height - 2 * lineHeight) / 2) : (bounds.Height - lineHeight) / 2;
				TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPadding;
				TextRenderer.DrawText(e.Graphics, lines[0], Font, new Rectangle(1, top, bounds.Width - 2, lineHeight), ForeColor, flags);
				if (lines.Length > 1)
				{
					using (Font fontInfo = new Font(Font.FontFamily, Font.Size * 0.9f, FontStyle.Regular))
						TextRenderer.DrawText(e.Graphics, lines[1], fontInfo, new Rectangle(1, top + lineHeight, bounds.Width - 2, bounds.Height - top - lineHeight - 1), ForeColor, flags);
				}
			}
		}
	}
}
