/*
 * Handles the data-entry upload, plus several list-view, calendar, sort and settings handlers of
 * the main form. An upload turns the visible event rows into a list of disc events and work-time
 * conditions once. It then sends one multipart POST per selected calendar day through UploadDay,
 * CreateRequestForUploadDisk and SendRequestUploadDisk, and afterwards sends a single processing
 * request through ProcessUploads and SendRequestProcessingDisks. Server replies are matched by
 * their "error-code:" text. The other handlers share form state: per-list sort column and
 * direction fields, the MarkSimilarNames flag read by the owner-draw code, per-calendar debounce
 * timers, and checkbox states saved to the application INI file.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Net;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using System.ComponentModel;

using DiscScanner;

namespace Employment
{
    /// <summary>
    /// Main form.
    /// </summary>
    public partial class FormMain : Form
    {
        ///////////////////////////////////////////////////////////////////////
        //
        // Methods
        //

        private void buttonUploadEvents_Click(object sender, EventArgs e)
        {
            // Both warnings return before anything is built or sent, so no request goes out unless
            // a driver and at least one calendar day are selected.
            if (this.listViewDataEntry.SelectedItems.Count == 0)
            {
                MessageBox.Show(this.RES.GetString(this.RES.WARNING_SELECTED_DRIVER), this.APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only the first selected driver is used, even when several rows are selected; the
            // item's Name holds the card id used for the lookup.
            ListViewItem lvitem = this.listViewDataEntry.SelectedItems[0];
            string card_id = lvitem.Name;
            DataEmployment.CardInfo cardinfo = this.DATA.FindCard(card_id);
            string driver_name = this.DATA.DriverName(cardinfo, this.REVERSENAME);

            ArrayList days = this.formcalendar_dataentry.SelectedDays();
            if (days.Count == 0)
            {
                MessageBox.Show(this.RES.GetString(this.RES.WARNING_SELECTED_DAYS), this.APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A false result ends the click here without any message from this method and before
            // any list is built.
            if (!this.CheckEventList())
            {
                return;
            }
            ArrayList eventlist = new ArrayList();
            ArrayList specificconditionlist = new ArrayList();

            ArrayList times = new ArrayList();
            ArrayList types = new ArrayList();
            // The rows are read and turned into events only once, and the same two list objects
            // are then passed to every selected day, so every day gets the same sequence of
            // events.
            this.ReadEventRows(times, types);
            this.CreateEventList(times, types, eventlist, specificconditionlist);

            // Each element is cast to DateTime, and each day is sent as its own request in the
            // order SelectedDays returned.
            for (int i = 0; i < days.Count; i++)
            {
                this.UploadDay(card_id, driver_name, (DateTime)days[i], this.GPS_LICENSEPLATE, eventlist, specificconditionlist);
            }
            // Processing is requested once, after all days, whether or not each day's upload
            // succeeded.
            this.ProcessUploads();
            this.formcalendar_dataentry.ClearSelection();
            this.ShowFirstEvent();
            // This closing message is shown even when some day or the processing request reported
            // an error.
            MessageBox.Show(this.RES.GetString(this.RES.INFO_UPLOAD_DATA), this.RES.GetString(this.RES.HEADER_UPLOAD_DATA), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Clearing the plate means the next upload builds THM records unless GPS_LICENSEPLATE
            // is set again before it.
            this.GPS_LICENSEPLATE = "";
        }

        /// <summary>
        /// Adds the shown rows' times and type indexes to times and types.
        /// </summary>
        private void ReadEventRows(ArrayList times, ArrayList types)
        {
            // Pickers are read in order and the first hidden one ends the list, so the visible
            // pickers must form a leading run.
            for (int i = 0; i < EVENTSCOUNT; i++)
            {
                if (!this.DateTimePickerEVENTS[i].Visible)
                {
                    break;
                }
                times.Add(this.DateTimePickerEVENTS[i].Value);
                // SelectedIndex is -1 when a row has no type chosen; CreateEventList then adds no
                // event for that row, but its time still counts for the out-of-scope bounds.
                types.Add(this.ComboBoxEVENTS[i].SelectedIndex);
            }
        }

        /// <summary>
        /// Fills eventlist and specificconditionlist of one day's record from the event times and
        /// their type indexes (the event combo boxes' order: 0 Rest, 1 Aviability, 2 Work, 3 Drive).
        /// </summary>
        private void CreateEventList(ArrayList times, ArrayList types, ArrayList eventlist, ArrayList specificconditionlist)
        {
            // is_active holds whether the previous event was Aviability, Work or Drive; it starts
            // false, so the first such event opens with a WORKTIME_BEGIN condition.
            bool is_active = false;

            DateTime mindt = DateTime.MinValue;
            DateTime maxdt = DateTime.MaxValue;

            // mindt takes the first value and maxdt the last, not the smallest and largest, so
            // the bounds below depend on the times being in time order.
            for (int i = 0; i < times.Count; i++)
            {
                DateTime dt = (DateTime)times[i];
                // DateTime.MinValue marks mindt as not yet set, so only the first time is stored
                // in it.
                if (mindt == DateTime.MinValue)
                    mindt = dt;
                maxdt = dt;
                // Each event's position is an angle computed by DateTools from the time's minutes,
                // and that angle is shared by the event and any condition added for it.
                double angle = DateTools.MyMinuteToAngle(DateTools.MyMinutesOfDate(dt));

                // Example: Work 06:00, Drive 07:00, Rest 12:00, Work 13:00 gives four events and
                // the conditions WORKTIME_BEGIN at 06:00, WORKTIME_END at 12:00 and WORKTIME_BEGIN
                // at 13:00; no END follows the last Work, and Drive at 07:00 adds nothing because
                // is_active is already true.
                switch ((int)types[i])
                {
                    case 0: // Rest
                        // An END is added only on a switch from an active type to Rest, so a
                        // leading Rest or two Rests in a row add no condition.
                        if (is_active)
                            specificconditionlist.Add(new DiscDATA.stSpecificCondition(angle, "WORKTIME_END"));
                        is_active = false;
                        eventlist.Add(new DiscScanner.Shaping2.DiskEvent(DiscScanner.Shaping2.EventTypes.Rest, angle));
                        break;

                    case 1: // Aviability
                        if (!is_active)
                            specificconditionlist.Add(new DiscDATA.stSpecificCondition(angle, "WORKTIME_BEGIN"));
                        is_active = true;
                        eventlist.Add(new DiscScanner.Shaping2.DiskEvent(DiscScanner.Shaping2.EventTypes.Aviability, angle));
                        break;

                    case 2: // Work
                        if (!is_active)
                            specificconditionlist.Add(new DiscDATA.stSpecificCondition(angle, "WORKTIME_BEGIN"));
                        is_active = true;
                        eventlist.Add(new DiscScanner.Shaping2.DiskEvent(DiscScanner.Shaping2.EventTypes.Work, angle));
                        break;

                    case 3: // Drive
                        if (!is_active)
                            specificconditionlist.Add(new DiscDATA.stSpecificCondition(angle, "WORKTIME_BEGIN"));
                        is_active = true;
                        eventlist.Add(new DiscScanner.Shaping2.DiskEvent(DiscScanner.Shaping2.EventTypes.Drive, angle));
                        break;
                }
            }

            // These two conditions always come after all work-time conditions; with an empty times
            // list, mindt stays DateTime.MinValue and maxdt DateTime.MaxValue, and those values go
            // into the angle calculation.
            specificconditionlist.Add(new DiscDATA.stSpecificCondition(DateTools.MyMinuteToAngle(DateTools.MyMinutesOfDate(mindt)), "OUT_OF_SCOPE_BEGIN"));
            specificconditionlist.Add(new DiscDATA.stSpecificCondition(DateTools.MyMinuteToAngle(DateTools.MyMinutesOfDate(maxdt)), "OUT_OF_SCOPE_END"));
        }

        /// <summary>
        /// Uploads the record of one day of the driver and shows the server's answer when it is
        /// not a success.
        /// </summary>
        private void UploadDay(string card_id, string driver_name, DateTime dt, string licenseplate, ArrayList eventlist, ArrayList specificconditionlist)
        {
                DiscDATA discdata;
                // An empty licenseplate makes the record THM with an empty vehicle1. Otherwise
                // it is GPS, and vehicle1 holds the plate in square brackets, e.g. "[AB123]".
                if (licenseplate == "")
                {
                    discdata = new DiscDATA("THM", eventlist, specificconditionlist);
                }
                else
                {
                    discdata = new DiscDATA("GPS", eventlist, specificconditionlist);
                }
                discdata.driver_id = card_id;
                discdata.driver_name = driver_name;
                // Start and finish both get the same day, and start_time is that day at midnight.
                discdata.start_date = dt;
                discdata.finish_date = dt;
                discdata.start_time = dt.Date;
                discdata.image_send = false;
                if (licenseplate != "")
                {
                    discdata.vehicle1 = "[" + licenseplate + "]";
                }
                else
                {
                    discdata.vehicle1 = "";
                }
                discdata.vehicle2 = "";
                discdata.vehicle3 = "";

                // The boundary is built per request from the current ticks, e.g.
                // "------------------------" followed by the tick digits; the same string is
                // passed both to the body builder and to the sender, where it goes into the
                // Content-Type header, and the two must match.
                string boundary = "------------------------" + DateTime.Now.Ticks.ToString();
                string newline = Environment.NewLine;

                // The body is built before the try, so an exception while building it is not
                // caught here and leaves the click handler.
                byte[] mem = this.CreateRequestForUploadDisk(discdata, boundary, newline);

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    string reply = this.SendRequestUploadDisk(mem, boundary, newline);
                    this.Cursor = Cursors.Default;
                    // Replies are checked in this order, and only "error-code: 0\n" counts as
                    // success, with no message; the trailing "\n" requires the line to end right
                    // after the code.
                    if (reply.IndexOf("error-code: 0\n") != -1)
                    {
                    }
                    else if (reply.IndexOf("error-code: -10401\n") != -1)
                    {
                        MessageBox.Show(this.RES.GetString(this.RES.WARNING_FUTURE_DATE), this.RES.GetString(this.RES.HEADER_UPLOAD_DATA), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (reply.IndexOf("error-code: -10402\n") != -1)
                    {
                        MessageBox.Show(this.RES.GetString(this.RES.WARNING_FUTURE_DATE), this.RES.GetString(this.RES.HEADER_UPLOAD_DATA), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (reply.IndexOf("error-code: -10101\n") != -1)
                    {
                        MessageBox.Show(this.RES.GetString(this.RES.WARNING_INVALID_TERMINAL_ID), this.RES.GetString(this.RES.HEADER_UPLOAD_DATA), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Any other reply, including one without an error-code line, is shown raw.
                        MessageBox.Show(reply);
                    }
                    // Whatever the reply is, and also after a caught exception, the loop goes on
                    // to the next day. A failed day stops neither the other days nor the
                    // processing request after them.
                    return;
                }
                catch (Exception exception)
                {
                    // The cursor is restored here too, because an exception thrown by the send
                    // skips the reset that follows it.
                    this.Cursor = Cursors.Default;
                    this.RawLog("SendRequestUploadDisk  exception: " + exception.Message);
                    MessageBox.Show(exception.Message, this.RES.GetString(this.RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
        }

        /// <summary>
        /// Asks the server to process the uploaded records and shows its answer when it is not a
        /// success.
        /// </summary>
        private void ProcessUploads()
        {
            string reply = "";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                reply = this.SendRequestProcessingDisks();
                this.Cursor = Cursors.Default;
                // Success is again the text "error-code: 0\n" followed by a line end; -1 gets its
                // own localized message and any other reply is shown as it came.
                if (reply.IndexOf("error-code: 0\n") != -1)
                {
                }
                else if (reply.IndexOf("error-code: -1\n") != -1)
                {
                    MessageBox.Show(this.RES.GetString(this.RES.INFO_NODISC_PROCESSING), this.RES.GetString(this.RES.HEADER_START_PROCESSING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(reply, this.RES.GetString(this.RES.HEADER_START_PROCESSING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exception)
            {
                // Network and HTTP failures from the processing request end up here, are logged
                // and shown, and are not passed on to the click handler.
                this.Cursor = Cursors.Default;
                this.RawLog("SendRequestProcessingDisks exception: " + exception.Message);
                MessageBox.Show(exception.Message, this.RES.GetString(this.RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //
        // Request for Upload Disk.
        //
        private byte[] CreateRequestForUploadDisk(DiscScanner.DiscDATA discdata, string boundary, string newline)
        {
            // Each field becomes one multipart part: a delimiter line "--" plus the boundary, a
            // Content-Disposition header with the field name, an empty line, the value and a line
            // end. Environment.NewLine supplies the line ends.
            string nameFormat =
                "--" + boundary + newline + "Content-Disposition: form-data; name=\"{0}\"" + newline + newline + "{1}" + newline;

            // Exactly 18 parts, indexes 0 to 17, are filled; adding a field needs both a larger
            // array size and a new index.
            byte[][] bhead = new byte[18][];
            // string.Format turns the executing assembly's Version into its text form for the
            // field.
            bhead[0] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "version", Assembly.GetExecutingAssembly().GetName().Version));
            bhead[1] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "termid", this.TERMID));
            bhead[2] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "raw", "0"));
            bhead[3] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "driver_id", discdata.driver_id));
            // Dates are sent as yyyy-MM-dd, and the first and latest event times as yyyy-MM-dd
            // HH:mm:ss in 24-hour format.
            bhead[4] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "start_date", discdata.start_date.ToString("yyyy-MM-dd")));
            bhead[5] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "finish_date", discdata.finish_date.ToString("yyyy-MM-dd")));
            bhead[6] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "first", discdata.GetFirstEventTime().ToString("yyyy-MM-dd HH:mm:ss")));
            bhead[7] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "latest", discdata.GetLatestEventTime().ToString("yyyy-MM-dd HH:mm:ss")));
            bhead[8] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "vehicle1", discdata.vehicle1));
            bhead[9] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "vehicle2", discdata.vehicle2));
            bhead[10] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "vehicle3", discdata.vehicle3));
            bhead[11] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "start_odometer1", discdata.start_odometer1));
            bhead[12] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "start_odometer2", discdata.start_odometer2));
            bhead[13] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "start_odometer3", discdata.start_odometer3));
            bhead[14] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "finish_odometer1", discdata.finish_odometer1));
            bhead[15] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "finish_odometer2", discdata.finish_odometer2));
            bhead[16] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "finish_odometer3", discdata.finish_odometer3));
            // The last part carries the XML form of the record, built with TERMID, an empty string
            // and false.
            bhead[17] = System.Text.Encoding.UTF8.GetBytes(string.Format(nameFormat, "xml", discdata.ToXML(this.TERMID, "", false)));
            // The closing delimiter ends with "--" and has no line end after it.
            byte[] btail = System.Text.Encoding.UTF8.GetBytes("--" + boundary + "--");

            // The body is built in two passes, first summing the part lengths and then copying the
            // parts in order; e.g. parts totalling 3000 bytes and a 42-byte tail give a 3042-byte
            // array.
            int blength = 0;
            for (int i = 0; i < bhead.Length; i++)
            {
                blength += bhead[i].Length;
            }
            blength += btail.Length;

            byte[] bdata = new byte[blength];
            int bindex = 0;
            for (int i = 0; i < bhead.Length; i++)
            {
                for (int j = 0; j < bhead[i].Length; j++)
                {
                    bdata[bindex] = bhead[i][j];
                    bindex++;
                }
            }
            {
                for (int j = 0; j < btail.Length; j++)
                {
                    bdata[bindex] = btail[j];
                    bindex++;
                }
            }

            return bdata;
        }

        /// <summary>
        /// Posts the prepared body to URL_UploadDisk and returns the whole reply text; failures
        /// while connecting, writing or reading throw to UploadDay's catch.
        /// </summary>
        private string SendRequestUploadDisk(byte[] mem, string boundary, string newline)
        {
            this.RawLog("SendRequestUploadDisk");

            string strResponse = "";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.URL_UploadDisk);
            // 20 * 60 * 1000 is 1,200,000 ms, that is 20 minutes, which covers getting the request
            // stream and the response.
            request.Timeout = 20 * 60 * 1000;
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // ContentLength is set before the stream is opened, and the loop below writes exactly
            // mem.Length bytes.
            request.ContentLength = mem.Length;
            double acc = 0;
            using (Stream stream = request.GetRequestStream())
            {
                int chunksize = 1024;
                double acc_t = 0;
                // The body is written in 1024-byte chunks; e.g. with 2500 bytes the writes are
                // 1024, 1024 and then 2500 - 2048 = 452 bytes, and with exactly 2048 bytes the
                // second chunk takes the last 1024.
                for (int index = 0; index < mem.Length; index += chunksize)
                {
                    int asize = 0;
                    if (index + chunksize < mem.Length)
                    {
                        asize = chunksize;
                    }
                    if (index + chunksize >= mem.Length)
                    {
                        asize = mem.Length - index;
                    }
                    stream.Write(mem, index, asize);
                    stream.Flush();
                    acc += asize;
                    if (acc - acc_t > mem.Length / 100)
                    {
                        acc_t = acc;
                    }
                }
            }
            // GetResponse throws a WebException for an HTTP error status, so only a successful
            // HTTP reply reaches the text checks in UploadDay.
            using (WebResponse response = request.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        strResponse = reader.ReadToEnd();
                    }
                }
            }

            this.RawLog("SendRequestUploadDisk:\r\n" + strResponse);
            return strResponse;
        }

        //
        // Request for Processing Disks.
        //
        private string SendRequestProcessingDisks()
        {
            byte[] bdata = System.Text.Encoding.UTF8.GetBytes("do=1");
            this.RawLog("SendRequestProcessingDisks: " + System.Text.Encoding.UTF8.GetString(bdata));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.URL_ProcessingDisks + this.TERMID);
            request.Method = "POST";
            // This request uses DEFAULT_REQUEST_TIMEOUT rather than the 20 minutes used for a
            // day's upload.
            request.Timeout = DEFAULT_REQUEST_TIMEOUT;
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            request.ContentLength = bdata.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bdata, 0, bdata.Length);
                stream.Flush();
            }
            string strResponse = "";
            using (WebResponse response = request.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        strResponse = reader.ReadToEnd();
                    }
                }
            }

            this.RawLog("SendRequestProcessingDisks:\r\n" + strResponse);
            return strResponse;
        }

        /// <summary>
        /// Owner-draws each cell. Rows flagged as similar names get a yellow background in every
        /// state, and the text colour depends on whether the row is selected and whether the list
        /// has focus.
        /// </summary>
        private void listView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            bool alert = false;
            // Tag is cast to int only when MarkSimilarNames is on, because && skips the cast
            // otherwise; with the flag on, every row's Tag must then hold an int.
            if (this.MarkSimilarNames && (int)e.Item.Tag > 0) alert = true;
            ListView lv = (ListView)sender;
            // Three cases are drawn: selected in a focused list (Highlight colours), selected in
            // an unfocused list (InactiveCaption colours), and not selected (the item's BackColor
            // and the list's ForeColor).
            if (e.Item.Selected)
            {
                if (lv.Focused)
                {
                    if (!alert)
                    {
                        e.Graphics.FillRectangle(
                            SystemBrushes.Highlight, e.Bounds);
                    }
                    if (alert)
                    {
                        e.Graphics.FillRectangle(
                            System.Drawing.Brushes.Yellow, e.Bounds);
                    }
                    e.Graphics.DrawString(e.SubItem.Text,
                        e.Item.Font, SystemBrushes.HighlightText, e.Bounds.Location);
                    // The returns keep the unselected drawing at the end from painting over a
                    // selected cell.
                    return;
                }
                if (!alert)
                {
                    e.Graphics.FillRectangle(
                        SystemBrushes.InactiveCaption, e.Bounds);
                }
                if (alert)
                {
                    e.Graphics.FillRectangle(
                        System.Drawing.Brushes.Yellow, e.Bounds);
                }
                e.Graphics.DrawString(e.SubItem.Text,
                    e.Item.Font, SystemBrushes.InactiveCaptionText, e.Bounds.Location);
                return;
            }
            if (alert)
            {
                e.Graphics.FillRectangle(
                    System.Drawing.Brushes.Yellow, e.Bounds);
            }
            if (!alert)
            {
                // Brushes created here are disposed by using, while the system and Yellow brushes
                // above are shared ones and are not disposed.
                using (SolidBrush brush = new SolidBrush(e.Item.BackColor))
                    e.Graphics.FillRectangle(brush, e.Bounds);
            }
            using (SolidBrush brush = new SolidBrush(lv.ForeColor))
                e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds.Location);
        }

        /// <summary>
        /// With owner drawing on, headers must be drawn as well; DrawDefault hands that to the
        /// standard renderer.
        /// </summary>
        private void listView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// For whichever of the four calendars changed month, clears its selection and employment
        /// info and restarts its timer. The reload then happens on the timer's tick, once the month
        /// stops changing.
        /// </summary>
        public void OnChangeMonth(FormCalendar formcalendar)
        {
            if (formcalendar == this.formcalendar_holiday)
            {
                this.formcalendar_holiday.ClearSelection();
                this.formcalendar_holiday.ClearEmploymentInfo();
                // Disabling and then enabling the timer restarts its interval, so quick month
                // changes lead to a single reload after the last one.
                this.timerCalendarHoliday.Enabled = false;
                this.timerCalendarHoliday.Enabled = true;
                // Only the holiday calendar also refills its driver list at once, before its timer
                // fires.
                this.ReFillListHoliday();
            }
            if (formcalendar == this.formcalendar_dataentry)
            {
                this.formcalendar_dataentry.ClearSelection();
                this.formcalendar_dataentry.ClearEmploymentInfo();
                this.timerCalendarDataEntry.Enabled = false;
                this.timerCalendarDataEntry.Enabled = true;
            }
            if (formcalendar == this.formcalendar_delegacy)
            {
                this.formcalendar_delegacy.ClearSelection();
                this.formcalendar_delegacy.ClearEmploymentInfo();
                this.timerCalendarDelegacy.Enabled = false;
                this.timerCalendarDelegacy.Enabled = true;
            }
            if (formcalendar == this.formcalendar_deutschland)
            {
                this.formcalendar_deutschland.ClearSelection();
                this.formcalendar_deutschland.ClearEmploymentInfo();
                this.timerCalendarDeutschland.Enabled = false;
                this.timerCalendarDeutschland.Enabled = true;
            }
        }

        private void timerCalendarHoliday_Tick(object sender, EventArgs e)
        {
            // The timer is turned off first, so each restart gives exactly one reload.
            this.timerCalendarHoliday.Enabled = false;
            if (this.listViewHoliday.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem lvitem = this.listViewHoliday.SelectedItems[0];
            string card_id = lvitem.Name;
            DateTime minday;
            DateTime maxday;
            // The calendar's interval gives the day range that ReloadEmployment loads for the
            // selected card id.
            this.formcalendar_holiday.GetInterval(out minday, out maxday);
            this.ReloadEmployment(this.formcalendar_holiday, card_id, minday, maxday);
        }

        private void timerCalendarDataEntry_Tick(object sender, EventArgs e)
        {
            this.timerCalendarDataEntry.Enabled = false;
            if (this.listViewDataEntry.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem lvitem = this.listViewDataEntry.SelectedItems[0];
            string card_id = lvitem.Name;
            DateTime minday;
            DateTime maxday;
            this.formcalendar_dataentry.GetInterval(out minday, out maxday);
            this.ReloadEmployment(this.formcalendar_dataentry, card_id, minday, maxday);
        }

        private void listViewJoinExit_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView lv = (ListView)sender;

            // Clicking the current sort column flips the direction; clicking another column sorts
            // it ascending.
            if (this.SortedColumnJoinExit == e.Column)
            {
                this.SortedAscendingJoinExit = !this.SortedAscendingJoinExit;
            }
            else
            {
                this.SortedAscendingJoinExit = true;
                this.SortedColumnJoinExit = e.Column;
            }
            // Assigning ListViewItemSorter makes the list sort with the new comparer right away.
            lv.ListViewItemSorter = new ListViewItemComparer(this.SortedColumnJoinExit, this.SortedAscendingJoinExit);
            if (lv.SelectedItems.Count > 0)
            {
                // Sorting can move the selected row out of view, so the first selected row is
                // scrolled back into view.
                lv.SelectedItems[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Same toggle-and-sort rules as the join/exit list, using the holiday sort fields.
        /// </summary>
        private void listViewHoliday_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView lv = (ListView)sender;

            if (this.SortedColumnHoliday == e.Column)
            {
                this.SortedAscendingHoliday = !this.SortedAscendingHoliday;
            }
            else
            {
                this.SortedAscendingHoliday = true;
                this.SortedColumnHoliday = e.Column;
            }
            lv.ListViewItemSorter = new ListViewItemComparer(this.SortedColumnHoliday, this.SortedAscendingHoliday);
            if (lv.SelectedItems.Count > 0)
            {
                lv.SelectedItems[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Same toggle-and-sort rules, using the data-entry sort fields.
        /// </summary>
        private void listViewDataEntry_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView lv = (ListView)sender;

            if (this.SortedColumnDataEntry == e.Column)
            {
                this.SortedAscendingDataEntry = !this.SortedAscendingDataEntry;
            }
            else
            {
                this.SortedAscendingDataEntry = true;
                this.SortedColumnDataEntry = e.Column;
            }
            lv.ListViewItemSorter = new ListViewItemComparer(this.SortedColumnDataEntry, this.SortedAscendingDataEntry);
            if (lv.SelectedItems.Count > 0)
            {
                lv.SelectedItems[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Same toggle-and-sort rules, using the delegacy sort fields.
        /// </summary>
        private void listViewDelegacy_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView lv = (ListView)sender;

            if (this.SortedColumnDelegacy == e.Column)
            {
                this.SortedAscendingDelegacy = !this.SortedAscendingDelegacy;
            }
            else
            {
                this.SortedAscendingDelegacy = true;
                this.SortedColumnDelegacy = e.Column;
            }
            lv.ListViewItemSorter = new ListViewItemComparer(this.SortedColumnDelegacy, this.SortedAscendingDelegacy);
            if (lv.SelectedItems.Count > 0)
            {
                lv.SelectedItems[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Same toggle-and-sort rules, using the Deutschland sort fields.
        /// </summary>
        private void listViewDeutschland_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView lv = (ListView)sender;

            if (this.SortedColumnDeutschland == e.Column)
            {
                this.SortedAscendingDeutschland = !this.SortedAscendingDeutschland;
            }
            else
            {
                this.SortedAscendingDeutschland = true;
                this.SortedColumnDeutschland = e.Column;
            }
            lv.ListViewItemSorter = new ListViewItemComparer(this.SortedColumnDeutschland, this.SortedAscendingDeutschland);
            if (lv.SelectedItems.Count > 0)
            {
                lv.SelectedItems[0].EnsureVisible();
            }
        }

        private void ToolStripMenuItemSimilarName_Click(object sender, EventArgs e)
        {
            // listView_DrawSubItem reads MarkSimilarNames, so all five lists are invalidated to
            // repaint with the new setting.
            this.MarkSimilarNames = ToolStripMenuItemSimilarName.Checked;
            this.listViewJoinExit.Invalidate();
            this.listViewHoliday.Invalidate();
            this.listViewDataEntry.Invalidate();
            this.listViewDelegacy.Invalidate();
            this.listViewDeutschland.Invalidate();
        }

        private void checkBoxExitedJoin_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing is refilled or saved until cards have been loaded.
            if (this.DATA.ListCards.Count > 0)
            {
                this.ReFillListJoinExit();
                IniFile iniFile = new IniFile(this.FileAPPINI);
                // The states of all four join checkboxes are written to the CHECKBOX section, not
                // only the one that raised the event.
                iniFile.SetValue("CHECKBOX", "NormalJoin", this.checkBoxNormalJoin.Checked);
                iniFile.SetValue("CHECKBOX", "ExitedJoin", this.checkBoxExitedJoin.Checked);
                iniFile.SetValue("CHECKBOX", "OutsiderJoin", this.checkBoxOutsiderJoin.Checked);
                iniFile.SetValue("CHECKBOX", "NoEntryDataJoin", this.checkBoxNoEntryDataJoin.Checked);
            }
        }

        private void checkBoxExitedHoliday_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DATA.ListCards.Count > 0)
            {
                // Refills the holiday list, then saves both holiday checkbox states.
                this.ReFillListHoliday();
                IniFile iniFile = new IniFile(this.FileAPPINI);
                iniFile.SetValue("CHECKBOX", "ExitedHoliday", this.checkBoxExitedHoliday.Checked);
                iniFile.SetValue("CHECKBOX", "NoEntryDataHoliday", this.checkBoxNoEntryDataHoliday.Checked);
            }
        }

        private void checkBoxExitedDataEntry_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DATA.ListCards.Count > 0)
            {
                this.ReFillListDataEntry();
                IniFile iniFile = new IniFile(this.FileAPPINI);
                iniFile.SetValue("CHECKBOX", "ExitedDataEntry", this.checkBoxExitedDataEntry.Checked);
                iniFile.SetValue("CHECKBOX", "NoEntryDataDataEntry", this.checkBoxNoEntryDataDataEntry.Checked);
            }
        }

        private void checkBoxExitedDelegacy_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DATA.ListCards.Count > 0)
            {
                this.ReFillListDelegacy();
                IniFile iniFile = new IniFile(this.FileAPPINI);
                iniFile.SetValue("CHECKBOX", "ExitedDelegacy", this.checkBoxExitedDelegacy.Checked);
                iniFile.SetValue("CHECKBOX", "NoEntryDataDelegacy", this.checkBoxNoEntryDataDelegacy.Checked);
            }
        }

        private void checkBoxExitedDeutschland_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DATA.ListCards.Count > 0)
            {
                this.ReFillListDeutschland();
                IniFile iniFile = new IniFile(this.FileAPPINI);
                iniFile.SetValue("CHECKBOX", "ExitedDeutschland", this.checkBoxExitedDeutschland.Checked);
                iniFile.SetValue("CHECKBOX", "NoEntryDataDeutschland", this.checkBoxNoEntryDataDeutschland.Checked);
            }
        }


        private void contextMenuStripJoinExit_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With more than one row selected, the "All" variants of modify-join-date and
            // exit-driver are shown in place of the single ones; with one row the single ones are
            // shown.
            if (this.listViewJoinExit.SelectedItems.Count > 0)
            {
                if (this.listViewJoinExit.SelectedItems.Count > 1)
                {
                    toolStripMenuItemModifyJoinDate.Visible = false;
                    toolStripMenuItemModifyJoinDateAll.Visible = true;

                    toolStripMenuItemExitDriver.Visible = false;
                    toolStripMenuItemExitDriverAll.Visible = true;
                }
                else
                {
                    toolStripMenuItemModifyJoinDate.Visible = true;
                    toolStripMenuItemModifyJoinDateAll.Visible = false;

                    toolStripMenuItemExitDriver.Visible = true;
                    toolStripMenuItemExitDriverAll.Visible = false;
                }
                toolStripMenuItemModifyJoinDate.Enabled = true;
                toolStripMenuItemModifyJoinDateAll.Enabled = true;
                toolStripMenuItemExitDriver.Enabled = true;
                toolStripMenuItemExitDriverAll.Enabled = true;
                // The revoke and outsider items are enabled for any non-empty selection, whatever
                // its size.
                toolStripMenuItemRevokeDriverExit.Enabled = true;
                toolStripMenuItemSetOutsider.Enabled = true;
                toolStripMenuItemRevokeOutsider.Enabled = true;
            }
            else
            {
                // With no selection the single-item variants are shown but every item is disabled.
                toolStripMenuItemModifyJoinDate.Visible = true;
                toolStripMenuItemModifyJoinDateAll.Visible = false;

                toolStripMenuItemExitDriver.Visible = true;
                toolStripMenuItemExitDriverAll.Visible = false;

                toolStripMenuItemModifyJoinDate.Enabled = false;
                toolStripMenuItemModifyJoinDateAll.Enabled = false;
                toolStripMenuItemExitDriver.Enabled = false;
                toolStripMenuItemExitDriverAll.Enabled = false;
                toolStripMenuItemRevokeDriverExit.Enabled = false;
                toolStripMenuItemSetOutsider.Enabled = false;
                toolStripMenuItemRevokeOutsider.Enabled = false;
            }
        }

        private void addEventFromDailySummaryExcelFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddFromExcel();
        }

        private void addEventsFromCsvFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddFromCsv(false);
        }

        private void addEventsFromCsvFile30minWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This menu item passes true to AddFromCsv, while the plain CSV item passes false.
            this.AddFromCsv(true);
        }

    }
}
