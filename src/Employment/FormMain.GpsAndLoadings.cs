/*
 * Provides UI handlers for several jobs: translating country names and report labels, marking
 * drivers whose Deutschland items are incomplete, building driving and rest events for one day
 * from GPS positions, keeping per-month loading CSV files in the application ini file, mailing
 * recent log files, and enabling PDF export items. The GPS path runs from the selection dialog
 * through SendRequestGetPos and XML parsing to event detection, clipping to the chosen day, and
 * filling the event rows. The loading handlers key ini entries by TERMID and the
 * formcalendar_deutschland YEAR and MONTH, then refill listLoading and restart
 * timerCalendarDeutschland by disabling and re-enabling it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PdfSharp.Drawing;

namespace Employment
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Checks the input with exact, case-sensitive equality and returns on the first match.
		/// Each country name, given in either of two spellings, maps to one fixed native name
		/// whatever the culture. Each report label maps to text for de-DE, fr-FR, it-IT, da-DK,
		/// nl-NL or en-US, matched on IetfLanguageTag. Any other string comes back unchanged.
		/// </summary>
		private string Translate(string str, CultureInfo culture)
		{
			// The country checks run before the label checks and never read the culture, so a
			// country name comes back the same for every language.
			if (str == "Deutschland" || str == "Németország") return "Deutschland";
			if (str == "France" || str == "Franciaország") return "France";
			if (str == "Italy" || str == "Olaszország") return "Italia";
			if (str == "Austria" || str == "Ausztria") return "Österreich";
			if (str == "Denmark" || str == "Dánia") return "Danmark";
			if (str == "Netherlands" || str == "Hollandia") return "Nederland";
			if (str == "Belgium" || str == "Belgium") return "België";
			if (str == "Bulgaria" || str == "Bulgária") return "България";
			if (str == "Czech Republic" || str == "Cseh Köztársaság") return "Česká republika";
			if (str == "Estonia" || str == "Észtország") return "Eesti";
			if (str == "Finland" || str == "Finnország") return "Suomi";
			if (str == "Greece" || str == "Görögország") return "Ελλάδα";
			if (str == "Croatia" || str == "Horvátország") return "Hrvatska";
			if (str == "Ireland" || str == "Írország") return "Éireann";
			if (str == "Poland" || str == "Lengyelország") return "Polska";
			if (str == "Latvia" || str == "Lettország") return "Latvija";
			if (str == "Liechtenstein" || str == "Liechtenstein") return "Liechtenstein";
			if (str == "Lithuania" || str == "Litvánia") return "Lietuva";
			if (str == "Luxembourg" || str == "Luxembug") return "Luxembourg";
			if (str == "Macedonia" || str == "Macedónoia") return "Македонија";
			if (str == "Great Britain" || str == "Nagy Britannia") return "Great Britain";
			if (str == "Norway" || str == "Norvégia") return "Norge";
			if (str == "Portugal" || str == "Portugália") return "Portugal";
			if (str == "Romania" || str == "Románia") return "România";
			if (str == "Spain" || str == "Spanyolország") return "España";
			if (str == "Switzerland" || str == "Svájc") return "Schweiz";
			if (str == "Sweden" || str == "Svédország") return "Sverige";
			if (str == "Slovakia" || str == "Szlovákia") return "Slovensko";
			if (str == "Slovenia" || str == "Szlovénia") return "Slovenija";
			
			// If the culture tag is none of the six listed, control falls out of the block, no
			// later label matches, and the final return gives back the original label.
			if (str == "Országonkénti munkaidő kimutatás")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Zeiterfassung nach Land";
				if (culture.IetfLanguageTag == "fr-FR") return "Feuille de temps par pays";
				if (culture.IetfLanguageTag == "it-IT") return "Scheda attività per paese";
				if (culture.IetfLanguageTag == "da-DK") return "Tidsoptagelse efter land";
				if (culture.IetfLanguageTag == "nl-NL") return "Werktijd per land";
				if (culture.IetfLanguageTag == "en-US") return "Statement of working time by country";
			}

			if (str == "Belépés")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Eintrag";
				if (culture.IetfLanguageTag == "fr-FR") return "Entrée";
				if (culture.IetfLanguageTag == "it-IT") return "Iscrizione";
				if (culture.IetfLanguageTag == "da-DK") return "Indgang";
				if (culture.IetfLanguageTag == "nl-NL") return "Binnenkomst";
				if (culture.IetfLanguageTag == "en-US") return "Entering";
			}
			
			if (str == "Kilépés")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Verlassen";
				if (culture.IetfLanguageTag == "fr-FR") return "Laisser";
				if (culture.IetfLanguageTag == "it-IT") return "Partire";
				if (culture.IetfLanguageTag == "da-DK") return "Afslut";
				if (culture.IetfLanguageTag == "nl-NL") return "Uitgang";
				if (culture.IetfLanguageTag == "en-US") return "Leaving";
			}
			
			if (str == "Vezetés")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Fahren";
				if (culture.IetfLanguageTag == "fr-FR") return "Conduite";
				if (culture.IetfLanguageTag == "it-IT") return "Guida";
				if (culture.IetfLanguageTag == "da-DK") return "Kørsel";
				if (culture.IetfLanguageTag == "nl-NL") return "Rijden";
				if (culture.IetfLanguageTag == "en-US") return "Driving";
			}
			
			if (str == "Munka")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Arbeit";
				if (culture.IetfLanguageTag == "fr-FR") return "Travail";
				if (culture.IetfLanguageTag == "it-IT") return "Lavoro";
				if (culture.IetfLanguageTag == "da-DK") return "Arbejdsmiljø";
				if (culture.IetfLanguageTag == "nl-NL") return "Werk";
				if (culture.IetfLanguageTag == "en-US") return "Working";
			}
			
			if (str == "Készenlét")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Verfügbar";
				if (culture.IetfLanguageTag == "fr-FR") return "Disponible";
				if (culture.IetfLanguageTag == "it-IT") return "Disponibile";
				if (culture.IetfLanguageTag == "da-DK") return "Tilgængelig";
				if (culture.IetfLanguageTag == "nl-NL") return "Beschikbaar";
				if (culture.IetfLanguageTag == "en-US") return "Availability";
			}
			
			if (str == "Pihenő")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Ruhezeit";
				if (culture.IetfLanguageTag == "fr-FR") return "Repos";
				if (culture.IetfLanguageTag == "it-IT") return "Riposo";
				if (culture.IetfLanguageTag == "da-DK") return "Hviletid";
				if (culture.IetfLanguageTag == "nl-NL") return "Rusttijd";
				if (culture.IetfLanguageTag == "en-US") return "Rest";
			}
			
			if (str == "Összesen")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Alle";
				if (culture.IetfLanguageTag == "fr-FR") return "Tous";
				if (culture.IetfLanguageTag == "it-IT") return "Tutto";
				if (culture.IetfLanguageTag == "da-DK") return "Alle";
				if (culture.IetfLanguageTag == "nl-NL") return "Alles";
				if (culture.IetfLanguageTag == "en-US") return "Total";
			}
			
			if (str == "Megjegyzés")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Bemerkung";
				if (culture.IetfLanguageTag == "fr-FR") return "Remarque";
				if (culture.IetfLanguageTag == "it-IT") return "Commento";
				if (culture.IetfLanguageTag == "da-DK") return "Bemærkning";
				if (culture.IetfLanguageTag == "nl-NL") return "Opmerking";
				if (culture.IetfLanguageTag == "en-US") return "Comment";
			}
			
			if (str == "Tranzit")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Transit";
				if (culture.IetfLanguageTag == "fr-FR") return "Transit";
				if (culture.IetfLanguageTag == "it-IT") return "Transito";
				if (culture.IetfLanguageTag == "da-DK") return "Transit";
				if (culture.IetfLanguageTag == "nl-NL") return "Doorvoer";
				if (culture.IetfLanguageTag == "en-US") return "Transit";
			}
			
			if (str == "Rakodás")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Laden";
				if (culture.IetfLanguageTag == "fr-FR") return "Charge";
				if (culture.IetfLanguageTag == "it-IT") return "Caricamento";
				if (culture.IetfLanguageTag == "da-DK") return "Lastning";
				if (culture.IetfLanguageTag == "nl-NL") return "Laden";
				if (culture.IetfLanguageTag == "en-US") return "Loading";
			}

			if (str == "Munkáltató")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Arbeitgeber";
				if (culture.IetfLanguageTag == "fr-FR") return "Employeur";
				if (culture.IetfLanguageTag == "it-IT") return "Impresa";
				if (culture.IetfLanguageTag == "da-DK") return "Arbejdsgiver";
				if (culture.IetfLanguageTag == "nl-NL") return "Werkgever";
				if (culture.IetfLanguageTag == "en-US") return "Employer";
			}
			
			if (str == "Munkavállaló")
			{
				if (culture.IetfLanguageTag == "de-DE") return "Mitarbeiter";
				if (culture.IetfLanguageTag == "fr-FR") return "Employé";
				if (culture.IetfLanguageTag == "it-IT") return "Dipendente";
				if (culture.IetfLanguageTag == "da-DK") return "Medarbejder";
				if (culture.IetfLanguageTag == "nl-NL") return "Medewerkers";
				if (culture.IetfLanguageTag == "en-US") return "Employee";
			}
			
			// Fallback for unknown strings and unsupported cultures, so a caller always gets a
			// non-null value for non-null input.
			return str;
		}

		/// <summary>
		/// Visits every driver in listViewDeutschland, reloads that driver's items for the calendar
		/// month, and underlines the driver if any item row has column 0 or column 2 empty or equal
		/// to MISSINGDATA.
		/// </summary>
		private void checkMissingDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
			this.Cursor = Cursors.WaitCursor;
			// The form is disabled and this flag is cleared for the whole loop, and both are
			// restored on the normal and the error path so the form is never left locked.
			timerCalendarDeutschlandUsable = false;
			this.Enabled = false;

			for (int i = 0; i < listViewDeutschland.Items.Count; i++)
			{
				ListViewItem item = listViewDeutschland.Items[i];
				
				listViewDeutschland.Items[i].Selected = true;
				listViewDeutschland.Items[i].EnsureVisible();
				// Processes pending window messages so the new selection and scroll position are
				// painted before the slower reload runs.
				Application.DoEvents();

				string cardnumber = item.Name;
				// Replaces the rows of listViewDeutschlandItems with this driver's rows, which the
				// inner loop then inspects.
				ReloadDeutschlandItems(cardnumber, formcalendar_deutschland.YEAR, formcalendar_deutschland.MONTH);
				Application.DoEvents();
				
				// Resets the font to the list's plain style first, so a driver whose data is now
				// complete loses an underline left from an earlier run.
				item.Font = new Font(item.Font, listViewDeutschland.Font.Style);

				for (int j = 0; j < listViewDeutschlandItems.Items.Count; j++)
				{
					ListViewItem item2 = listViewDeutschlandItems.Items[j];

					if (item2.SubItems[0].Text == MISSINGDATA || item2.SubItems[2].Text == MISSINGDATA ||
					    item2.SubItems[0].Text == "" || item2.SubItems[2].Text == "")
					{
						item.Font = new Font(item.Font, listViewDeutschland.Font.Style | FontStyle.Underline);
						// One incomplete row is enough to mark the driver, so the scan stops at
						// the first match.
						break;
					}
				}
			}

			this.Enabled = true;
			timerCalendarDeutschlandUsable = true;
			this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				this.Enabled = true;
				timerCalendarDeutschlandUsable = true;
				this.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Needs exactly one selected calendar day and a selected driver. It asks for a vehicle and
		/// period, fetches GPS positions, turns speed changes into events, and writes them into the
		/// data-entry event rows.
		/// </summary>
		private void labelFillEventsFromGps_Click(object sender, EventArgs e)
		{
			ArrayList selectedDays = formcalendar_dataentry.SelectedDays();
			if (selectedDays.Count == 0)
			{
				MessageBox.Show(RES.GetString(RES.WARNING_SELECTED_DAYS), APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (selectedDays.Count != 1)
			{
				MessageBox.Show(RES.GetString(RES.WARNING_SELECTED_DAYONE), APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			DateTime SelectedDay = (DateTime)selectedDays[0];
			if (listViewDataEntry.SelectedItems.Count == 0)
			{
				MessageBox.Show(RES.GetString(RES.WARNING_SELECTED_DRIVER), APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			ListViewItem item = listViewDataEntry.SelectedItems[0];
			string cardnumber = item.Name;
			DataEmployment.CardInfo cardinfo = DATA.FindCard(cardnumber);
			string drivername = DATA.DriverName(cardinfo, REVERSENAME);
			
			string licenseplate = "";
			DateTime beginOfD = SelectedDay;
			// The default period is the whole selected day, from 00:00:00 to 23:59:59, until the
			// dialog supplies its own bounds.
			DateTime endOfD = beginOfD.AddDays(1.0).AddSeconds(-1.0);

			ArrayList listVehicleWithMfile = new ArrayList();
			for (int iVehicle = 0; iVehicle < DATA.listVehicle.Count; iVehicle++)
			{
				DataEmployment.VehicleData dataVehicle = (DataEmployment.VehicleData)DATA.listVehicle[iVehicle];
				// Only vehicles with a non-empty Number whose Chassis contains the NO_M_FILE
				// marker are offered in the dialog.
				if (dataVehicle.Number != "" && dataVehicle.Chassis.IndexOf("NO_M_FILE") != -1) listVehicleWithMfile.Add(dataVehicle);
			}
			
			FormGpsBasedSelection GpsSelection = new FormGpsBasedSelection(listVehicleWithMfile, licenseplate, beginOfD, endOfD, drivername, SelectedDay);
			DialogResult GpsSelectionResult = GpsSelection.ShowDialog(this);
			if (GpsSelectionResult == DialogResult.OK)
			{
				licenseplate = GpsSelection.LicensePlate;
				beginOfD = GpsSelection.BeginOfPeriod;
				endOfD = GpsSelection.EndOfPeriod;
			}
			GpsSelection.Dispose();
			// Cancelling the dialog leaves licenseplate empty, and so does confirming without a
			// plate; both end the handler here.
			if (licenseplate == "") return;
			
			this.Cursor = Cursors.WaitCursor;
			// The request window is widened by 20 minutes on each side and converted from local
			// time to UTC. For example, a local day from 00:00 to 23:59:59 is requested from 23:40
			// the previous evening to 00:19:59 the next day, shifted by the local UTC offset.
			DateTime begin = System.TimeZoneInfo.ConvertTimeToUtc(beginOfD.AddMinutes(-20), System.TimeZoneInfo.Local);
			DateTime end = System.TimeZoneInfo.ConvertTimeToUtc(endOfD.AddMinutes(20), System.TimeZoneInfo.Local);
			string xmlstring = "";
			try
			{
				xmlstring = this.SendRequestGetPos(DATA.GetTrendfireId(licenseplate), begin, end);
				this.Cursor = Cursors.Default;
				// An error reply still arrives as XML. Code -10101 gets the invalid-terminal
				// warning, and any other error shows the raw reply.
				if (xmlstring.IndexOf("<errorCode>") != -1)
				{
					if (xmlstring.IndexOf("<errorCode>-10101</errorCode>") != -1)
						MessageBox.Show(RES.GetString(RES.WARNING_INVALID_TERMINAL_ID), APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					else
						MessageBox.Show(xmlstring, APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			catch (Exception ex)
			{
				this.RawLog("SendRequestGetPos exception: " + ex.Message);
				this.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, RES.GetString(RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			// Speeds arrive with '.' as the decimal point. The point is swapped for the current
			// culture's separator so Double.Parse, which uses the current culture, reads them
			// correctly. For example, "12.7" becomes "12,7" under a comma culture, parses to 12.7
			// and rounds to 13.
			char decSep = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xmlstring);
			XmlNodeList item_list = doc.GetElementsByTagName("item");

			if (item_list.Count == 0)
			{
				MessageBox.Show(RES.GetString(RES.WARNING_NOPGPSDATA), APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			// prevEvent is the last event added, prevSpeed is the previous sample's rounded speed,
			// and lastRead ends up as the local time of the last sample.
			ArrayList gpsEvents = new ArrayList();
			GpsEvent prevEvent = null;
			double prevSpeed = 0;
			DateTime lastRead = DateTime.MinValue;
			for (int i = 0; i < item_list.Count; i++)
			{
				XmlNode node = item_list.Item(i);

				string lltime = "";
				string speed = "";
				XmlNodeList node_list = node.ChildNodes;
				for (int j = 0; j < node_list.Count; j++)
				{
					XmlNode child = node_list.Item(j);
					switch (child.Name)
					{
						case "lltime": // UTC 2013-04-05 14:23:17
							lltime = child.InnerText.Trim();
							break;
						case "speed":
							speed = child.InnerText.Trim().Replace('.', decSep);
							break;
					}
				}
				// Times must match yyyy-MM-dd HH:mm:ss exactly and are read as UTC, then shown in
				// local time.
				DateTime dateutc = DateTime.ParseExact(lltime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				DateTime datelocal = System.TimeZoneInfo.ConvertTimeFromUtc(dateutc, System.TimeZoneInfo.Local);
				int speedVal = Convert.ToInt32(Double.Parse(speed));
				lastRead = datelocal;
				
				// The first sample opens the list with DRIVING if its speed is at least 10,
				// otherwise REST. Later samples only add events when speed crosses 10.
				if (i == 0)
				{
					GpsEvent gpsEvent = null;
					if (speedVal >= 10) gpsEvent = new GpsEvent(datelocal, "DRIVING");
					if (speedVal < 10) gpsEvent = new GpsEvent(datelocal, "REST");
					gpsEvents.Add(gpsEvent);
					prevEvent = gpsEvent;
				}
				else
				{
					if (prevSpeed < 10 && speedVal >= 10)
					{
						// A restart after a stop adds DRIVING only if the stop lasted at least 15
						// minutes, or if the list holds just one event. Otherwise the short REST
						// is removed and the earlier DRIVING simply continues. For example, REST
						// added at 10:00 and speed at or above 10 again at 10:10 removes that
						// REST.
						if (datelocal.Subtract(prevEvent.Idopont).TotalMinutes >= 15 || gpsEvents.Count == 1)
						{
							GpsEvent gpsEvent = new GpsEvent(datelocal, "DRIVING");
							gpsEvents.Add(gpsEvent);
							prevEvent = gpsEvent;
						}
						else
						{
							gpsEvents.Remove(prevEvent);
						}
					}
					// Dropping below 10 always opens a REST at once. Whether it lasts long enough
					// is decided only at the next restart.
					if (prevSpeed >= 10 && speedVal < 10)
					{
						GpsEvent gpsEvent = new GpsEvent(datelocal, "REST");
						gpsEvents.Add(gpsEvent);
						prevEvent = gpsEvent;
					}
				}
				
				// Updated after every sample, including those that cause no event, so transitions
				// compare consecutive samples.
				prevSpeed = speedVal;
			}
			// Each event ends where the next one starts, and the last event at the last position
			// read.
			for (int i = 0; i < gpsEvents.Count - 1; i++)
			{
				GpsEvent e1 = (GpsEvent)gpsEvents[i];
				GpsEvent e2 = (GpsEvent)gpsEvents[i+1];
				e1.IdopontEnd = e2.Idopont;
			}
			if (gpsEvents.Count > 0) ((GpsEvent)gpsEvents[gpsEvents.Count - 1]).IdopontEnd = lastRead;

			// Removes leading events that end before the selected day. These come from the
			// 20-minute margin or a dialog period that starts earlier.
			while (gpsEvents.Count > 0)
			{
				GpsEvent gpsEvent = (GpsEvent)gpsEvents[0];
				if (gpsEvent.IdopontEnd.Date >= SelectedDay.Date) break;
				gpsEvents.Remove(gpsEvent);
			}
			if (gpsEvents.Count > 0)
			{
				GpsEvent gpsEvent = (GpsEvent)gpsEvents[0];
				// An event still running from the previous day is clipped to start at midnight of
				// the selected day.
				if (gpsEvent.Idopont.Date < SelectedDay.Date)
				{
					gpsEvent.Idopont = new DateTime(SelectedDay.Year, SelectedDay.Month, SelectedDay.Day, 0, 0, 0);
				}
			}
			// Removes trailing events that start after the selected day.
			while (gpsEvents.Count > 0)
			{
				GpsEvent gpsEvent = (GpsEvent)gpsEvents[gpsEvents.Count - 1];
				if (gpsEvent.Idopont.Date <= SelectedDay.Date) break;
				gpsEvents.Remove(gpsEvent);
			}
			if (gpsEvents.Count > 0)
			{
				GpsEvent gpsEvent = (GpsEvent)gpsEvents[gpsEvents.Count - 1];
				// An event running past the day is cut to 23:59:00. If it was DRIVING, a REST
				// starting at that same moment is appended so the day closes with a rest.
				if (gpsEvent.IdopontEnd.Date > SelectedDay.Date)
				{
					gpsEvent.IdopontEnd = new DateTime(SelectedDay.Year, SelectedDay.Month, SelectedDay.Day, 23, 59, 0);
					if (gpsEvent.Tipus == "DRIVING")
					{
						gpsEvents.Add(new GpsEvent(gpsEvent.IdopontEnd, "REST"));
					}
				}
			}
			// Trims the list so it starts with DRIVING and ends with REST. With no DRIVING event
			// at all, the first loop empties the list and the warning below is shown.
			while (gpsEvents.Count > 0)
			{
				GpsEvent gpsEvent = (GpsEvent)gpsEvents[0];
				if (gpsEvent.Tipus != "DRIVING")
					gpsEvents.Remove(gpsEvent);
				else
					break;
			}
			while (gpsEvents.Count > 0)
			{
				GpsEvent gpsEvent = (GpsEvent)gpsEvents[gpsEvents.Count - 1];
				if (gpsEvent.Tipus != "REST")
					gpsEvents.Remove(gpsEvent);
				else
					break;
			}

			// Scrolling is suspended while rows are shown or hidden. Only the first EVENTSCOUNT
			// events can be placed, because the loop stops there.
			this.panelEventsDataEntry.AutoScroll = false;
			for (int i = 0; i < FormMain.EVENTSCOUNT; i++)
			{
				if (i < gpsEvents.Count || (i == 0 && gpsEvents.Count > 0))
				{
					DateTimePickerEVENTS[i].Visible = true;
					ComboBoxEVENTS[i].Visible = true;
					ButtonAddEVENTS[i].Visible = true;
					ButtonDeleteEVENTS[i].Visible = true;
					GpsEvent gpsEvent = (GpsEvent)gpsEvents[i];
					DateTimePickerEVENTS[i].Value = gpsEvent.Idopont;
					// Combo index 3 stands for driving and index 0 for rest in the event type
					// list.
					if (gpsEvent.Tipus == "DRIVING") ComboBoxEVENTS[i].SelectedIndex = 3;
					if (gpsEvent.Tipus == "REST") ComboBoxEVENTS[i].SelectedIndex = 0;
				}
				else
				{
					DateTimePickerEVENTS[i].Visible = false;
					ComboBoxEVENTS[i].Visible = false;
					ButtonAddEVENTS[i].Visible = false;
					ButtonDeleteEVENTS[i].Visible = false;
				}
			}
			this.panelEventsDataEntry.AutoScroll = true;
			// Scrolls back to the first row so the filled events start in view.
			this.panelEventsDataEntry.ScrollControlIntoView(DateTimePickerEVENTS[0]);
			
			// GPS_LICENSEPLATE keeps the vehicle only when events were actually placed.
			if (gpsEvents.Count > 0)
				GPS_LICENSEPLATE = licenseplate;
			else
				MessageBox.Show(RES.GetString(RES.WARNING_NOPGPSEVENT), APPHEADER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		
		/// <summary>
		/// Removes the current month's CSV entry from the ini file. The key is TERMID_year_month
		/// with no zero-padding, so April 2013 gives a key ending in _2013_4.
		/// </summary>
		private void buttonClearLoadingsCsv_Click(object sender, EventArgs e)
		{
			int yearSelected = formcalendar_deutschland.YEAR;
			int monthSelected = formcalendar_deutschland.MONTH;
			this.textBoxLoadingsCsv.Text = "";
			
			DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
			ini.RemoveEntry("LOADINGCSV", this.TERMID + "_" + yearSelected.ToString() + "_" + monthSelected.ToString());

			// Reloads loadings without the cleared file, then restarts the calendar timer by
			// disabling and re-enabling it.
			this.LoadLoadings();
			this.timerCalendarDeutschland.Enabled = false;
			this.timerCalendarDeutschland.Enabled = true;
		}
		
		private void buttonOpenLoadingsCsv_Click(object sender, EventArgs e)
		{
			int yearSelected = formcalendar_deutschland.YEAR;
			int monthSelected = formcalendar_deutschland.MONTH;
			// The chosen path is stored under the same TERMID_year_month key that LoadLoadings
			// reads for neighbouring months.
			if (this.openFileDialogCsv.ShowDialog() == DialogResult.OK)
			{
				this.textBoxLoadingsCsv.Text = this.openFileDialogCsv.FileName;
				
				DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
				ini.SetValue("LOADINGCSV", this.TERMID + "_" + yearSelected.ToString() + "_" + monthSelected.ToString(), this.textBoxLoadingsCsv.Text);

				this.LoadLoadings();
				this.timerCalendarDeutschland.Enabled = false;
				this.timerCalendarDeutschland.Enabled = true;
			}
		}
		
		private void checkBoxAutomaticLoadingDetection_CheckedChanged(object sender, EventArgs e)
		{
			// The new setting is kept in the field and the ini file, then the timer is restarted
			// so the display uses it.
			this.AUTOMATICLOADINGDETECTION = this.checkBoxAutomaticLoadingDetection.Checked;
			DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
			ini.SetValue("COUNTRY", "AutomaticLoadingDetection", this.AUTOMATICLOADINGDETECTION);
			
			this.timerCalendarDeutschland.Enabled = false;
			this.timerCalendarDeutschland.Enabled = true;
		}
		
		private void numericUpDownMinLongWork_ValueChanged(object sender, EventArgs e)
		{
			// The NumericUpDown decimal value is converted to int, saved under COUNTRY, and the
			// timer is restarted to apply it.
			this.MINLONGWORK = Convert.ToInt32(this.numericUpDownMinLongWork.Value);
			DiscScanner.IniFile ini = new DiscScanner.IniFile(FileAPPINI);
			ini.SetValue("COUNTRY", "MinLongWork", this.MINLONGWORK);
			
			this.timerCalendarDeutschland.Enabled = false;
			this.timerCalendarDeutschland.Enabled = true;
		}
		
		/// <summary>
		/// Rebuilds listLoading from up to three files: the previous month's from the ini file, the
		/// current month's from the text box, and the next month's from the ini file. Events near a
		/// month boundary can therefore be matched with loadings in the neighbouring month.
		/// </summary>
		private void LoadLoadings()
		{
			this.listLoading.Clear();
			
			string CsvFileName = this.textBoxLoadingsCsv.Text;
			int yearSelected = this.formcalendar_deutschland.YEAR;
			int monthSelected = this.formcalendar_deutschland.MONTH;
			
			int yearUp = yearSelected; int monthUp = monthSelected + 1;
			// Month arithmetic wraps the year. For January 2014, the previous month is December
			// 2013 and the next is February 2014.
			if (monthUp == 13) { yearUp = yearSelected + 1; monthUp = 1; }
			int yearDown = yearSelected; int monthDown = monthSelected - 1;
			if (monthDown == 0) { yearDown = yearSelected - 1; monthDown = 12; }
			
			DiscScanner.IniFile ini = new DiscScanner.IniFile(this.FileAPPINI);
			string CsvFileNameDown = ini.GetValue("LOADINGCSV", this.TERMID + "_" + yearDown.ToString() + "_" + monthDown.ToString(), "");
			string CsvFileNameUp = ini.GetValue("LOADINGCSV", this.TERMID + "_" + yearUp.ToString() + "_" + monthUp.ToString(), "");
			
			try
			{
				// Files load in order, and an exception stops the rest. Entries already added stay
				// in listLoading, and the error is shown in a message box.
				if (CsvFileNameDown != "") LoadLoadingsFromFile(CsvFileNameDown);
				if (CsvFileName != "") LoadLoadingsFromFile(CsvFileName);
				if (CsvFileNameUp != "") LoadLoadingsFromFile(CsvFileNameUp);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "File IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Appends one infoLoading for each line that has exactly two ';'-separated fields and
		/// yields both a plate and a timestamp. Other lines are skipped silently, and repeated
		/// lines are added again.
		/// </summary>
		private void LoadLoadingsFromFile(string CsvFileName)
		{
			string[] lines = System.IO.File.ReadAllLines(CsvFileName);
			foreach (string line in lines)
			{
				string[] split = line.Split(new char[]{ ';' });
				if (split.Length == 2)
				{
					// Plates are normalised by removing hyphens and spaces and upper-casing, so
					// different spellings of one plate give the same key.
					string licenseplate = split[0].Replace("-", "").Replace(" ", "").ToUpper();
					DateTime timestamp = DateTime.MinValue;
					if (!DateTime.TryParse(split[1], out timestamp))
					{
						// When culture parsing fails, separators are stripped and the digits read
						// as yyyyMMddHHmmss. For example, "2013.04.05 9:30" gives 11 digits
						// "20130405930". A zero is inserted at index 8 for the one-digit hour,
						// giving "201304050930", and "00" seconds are appended.
						string timestampHungarian = split[1].Replace("-", "").Replace(" ", "").Replace(":", "").Replace(".", "").Replace("/", "");
						if (timestampHungarian.Length == 11) timestampHungarian = timestampHungarian.Insert(8, "0");
						if (timestampHungarian.Length == 12) timestampHungarian = timestampHungarian + "00";
						DateTime.TryParseExact(timestampHungarian, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out timestamp);
					}
					// A failed fallback parse leaves timestamp at MinValue, so that line is
					// dropped.
					if (licenseplate != "" && timestamp != DateTime.MinValue)
						this.listLoading.Add(new infoLoading(licenseplate, timestamp));
				}
			}
		}
		
		private void sendLogFilesByMailToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<string> attachments = new List<string>();
			// Attaches log files matching *.*log whose creation time is less than three days
			// before now.
			foreach (string fname in System.IO.Directory.GetFiles(this.PathAPPLOG, "*.*log"))
				if (System.DateTime.Now.Subtract(System.IO.Directory.GetCreationTime(fname)).TotalDays < 3)
					attachments.Add(fname);
			string result;
			// The outcome is shown either way; on failure the message includes the result text
			// returned by the mail helper.
			if (DiscScanner.Mail.SendOverAetrSmtpServer("Discscanner log files", "", attachments, out result))
				MessageBox.Show("Email sent", "Mail");
			else
				MessageBox.Show("Email sending failed [" + result + "]", "Mail");
		}
		
		void FormMain_Resize(object sender, EventArgs e)
		{
			// Repaints the whole form after each size change.
			this.Refresh();
		}
		
		//
		// Export Deutschland to CSV
		//
		void contextMenuStripExportDeutschlandToCsv_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// When the last entry of comboBoxCountry is selected, every PDF export item is
			// disabled, and any other selection enables them again.
			bool countrySum = this.comboBoxCountry.SelectedIndex == this.comboBoxCountry.Items.Count - 1;
			this.pdfSelectedDriverToolStripMenuItem.Enabled = !countrySum;
			this.pdfSelectedDriverEveryLineToolStripMenuItem.Enabled = !countrySum;
			this.pdfEveryDriverToolStripMenuItem.Enabled = !countrySum;
			this.pdfDriversWithStaysToolStripMenuItem.Enabled = !countrySum;
			this.pdfDriversWithStaysEveryLineToolStripMenuItem.Enabled = !countrySum;
			this.pdfEveryDriverFileEachToolStripMenuItem.Enabled = !countrySum;
			this.pdfDriversWithStaysFileEachToolStripMenuItem.Enabled = !countrySum;
			this.pdfDriversWithStaysEveryLineFileEachToolStripMenuItem.Enabled = !countrySum;
		}
	}
}
