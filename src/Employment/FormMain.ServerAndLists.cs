using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DiscScanner;

namespace Employment
{
	public partial class FormMain : Form
	{
		// Paths and settings ---------------------------------------------------

		private String PathAPP;
		private String PathAETRDATA;
		private String PathAPPDATA;
		private String PathAPPDSDATA;
		private String PathAPPWORK;
		private String PathAPPLOG;
		private String FileAPPINI;
		private String FileAPPDSINI;
		private String FileAPPLOG;
		private String CULTURENAME;
		private bool REVERSENAME;
		private DataEntryTemplate DET;

		private int DAYCHARGE;
		private bool HOUR8;
		private int CARDOUTLIMIT;
		private bool AUTOMATICLOADINGDETECTION = true;

		private bool PROXYENABLE;
		private String PROXYSERVER;
		private String PROXYUSERNAME;
		private String PROXYPASSWORD;
		private String PROXYDOMAIN;

		// Driver lists ----------------------------------------------------------

		private String GROUPS = "";
		private String GROUPNAME = "";
		private String GROUPNAMEEVERYBODY = "";
		private bool MarkSimilarNames = false;

		/// <summary>
		/// -1 is no column yet, so the first click on any column sorts it ascending.
		/// </summary>
		private int SortedColumnJoinExit = -1;
		private int SortedColumnHoliday = -1;
		private int SortedColumnDataEntry = -1;
		private int SortedColumnDelegacy = -1;
		private int SortedColumnDeutschland = -1;

		private const int EVENTSCOUNT = 30;

		private Brush brushActiveSelection;
		private Brush brushInactiveSelection;
		private StringFormat formatCenter;
		private StringFormat formatLeft;
		private StringFormat formatRight;

		private delegate void StartApplicationCallback();

		/// <summary>
		/// Appends a time-stamped line to the log file of this start. A failed write is ignored.
		/// </summary>
		private void RawLog(string text)
		{
			try
			{
				File.AppendAllText(FileAPPLOG, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + "\r\n");
			}
			catch {}
		}

		/// <summary>
		/// With the proxy enabled every web request goes through PROXYSERVER with the decrypted
		/// credentials; an empty user name leaves the default credentials.
		/// </summary>
		private void SetProxyForHttpWebRequest()
		{
			if (!PROXYENABLE) return;
			WebProxy proxy = new WebProxy(PROXYSERVER);
			if (PROXYUSERNAME != "") proxy.Credentials = new NetworkCredential(PROXYUSERNAME, PROXYPASSWORD, PROXYDOMAIN);
			WebRequest.DefaultWebProxy = proxy;
		}

		private string ReadResponse(HttpWebRequest request)
		{
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				return reader.ReadToEnd();
		}

		/// <summary>
		/// GET with the default timeout. The reply text is returned unparsed; network and HTTP
		/// errors throw to the caller.
		/// </summary>
		private string SendRequestGet(string url)
		{
			RawLog("GET " + url);
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Timeout = DEFAULT_REQUEST_TIMEOUT;
			string strResponse = ReadResponse(request);
			RawLog("GET reply:\r\n" + strResponse);
			return strResponse;
		}

		/// <summary>
		/// POST of an url-encoded form body with the default timeout, as SendRequestProcessingDisks
		/// sends its body.
		/// </summary>
		private string SendRequestPost(string url, string body)
		{
			RawLog("POST " + url + ": " + body);
			byte[] bdata = Encoding.UTF8.GetBytes(body);
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "POST";
			request.Timeout = DEFAULT_REQUEST_TIMEOUT;
			request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
			request.ContentLength = bdata.Length;
			using (Stream stream = request.GetRequestStream())
				stream.Write(bdata, 0, bdata.Length);
			string strResponse = ReadResponse(request);
			RawLog("POST reply:\r\n" + strResponse);
			return strResponse;
		}

		/// <summary>
		/// Shows the reply of a failed XML request: -10101 as the terminal ID warning, anything else
		/// as it came.
		/// </summary>
		private void ShowXmlError(string reply, string header)
		{
			if (reply.IndexOf("<errorCode>-10101</errorCode>") != -1)
				MessageBox.Show(RES.GetString(RES.WARNING_INVALID_TERMINAL_ID), RES.GetString(header), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
				MessageBox.Show(reply, RES.GetString(header), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Reads a successful XML reply into one dictionary of child texts per item. Returns null
		/// after showing the error when the reply carries no errorCode 0 or the request throws.
		/// </summary>
		private List<Dictionary<string, string>> RequestItems(string url, string header)
		{
			string reply;
			try
			{
				reply = SendRequestGet(url);
			}
			catch (Exception ex)
			{
				RawLog("Request exception: " + ex.Message);
				MessageBox.Show(ex.Message, RES.GetString(RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			if (reply.IndexOf("<errorCode>0</errorCode>") == -1)
			{
				ShowXmlError(reply, header);
				return null;
			}
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml(reply);
			List<Dictionary<string, string>> items = new List<Dictionary<string, string>>();
			foreach (XmlNode node in document.GetElementsByTagName("item"))
			{
				Dictionary<string, string> item = new Dictionary<string, string>();
				foreach (XmlNode child in node.ChildNodes) item[child.Name] = child.InnerText.Trim();
				items.Add(item);
			}
			return items;
		}

		private static string ItemValue(Dictionary<string, string> item, string key)
		{
			string value;
			return item.TryGetValue(key, out value) ? value : "";
		}

		private static DateTime ItemDate(Dictionary<string, string> item, string key)
		{
			DateTime value;
			return DateTime.TryParseExact(ItemValue(item, key), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
		}

		/// <summary>
		/// Runs once after Load: the cards and vehicles from the server fill the five lists.
		/// </summary>
		private void OnStartApplication()
		{
			this.Cursor = Cursors.WaitCursor;
			ReloadCardsFromDatabase();
			ReFillListJoinExit();
			ReFillListHoliday();
			ReFillListDataEntry();
			ReFillListDelegacy();
			ReFillListDeutschland();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Replaces DATA's cards and vehicles with the server's. A failed request keeps the old
		/// list of that kind.
		/// </summary>
		private void ReloadCardsFromDatabase()
		{
			List<Dictionary<string, string>> cards = RequestItems(URL_GetCards + TERMID, RES.HEADER_GET_DRIVER_LIST);
			if (cards != null)
			{
				DATA.ListCards.Clear();
				foreach (Dictionary<string, string> item in cards)
				{
					DataEmployment.CardInfo cardinfo = new DataEmployment.CardInfo();
					cardinfo.card_id = ItemValue(item, "card_id");
					cardinfo.first_name = ItemValue(item, "first_name");
					cardinfo.last_name = ItemValue(item, "last_name");
					cardinfo.join_date = ItemDate(item, "join_date");
					cardinfo.exit_date = ItemDate(item, "exit_date");
					cardinfo.outsider = ItemValue(item, "outsider") == "1";
					cardinfo.has_entry_data = ItemValue(item, "has_entry_data") == "1";
					foreach (string group in ItemValue(item, "groups").Split(','))
						if (group.Trim() != "") cardinfo.groups.Add(group.Trim());
					DATA.ListCards.Add(cardinfo);
				}
				FillGroups();
			}

			List<Dictionary<string, string>> vehicles = RequestItems(URL_GetVehicles + TERMID, RES.HEADER_GET_VEHICLE_LIST);
			if (vehicles != null)
			{
				DATA.listVehicle.Clear();
				foreach (Dictionary<string, string> item in vehicles)
				{
					DataEmployment.VehicleData vehicle = new DataEmployment.VehicleData();
					vehicle.Id = ItemValue(item, "id");
					vehicle.Number = ItemValue(item, "number");
					vehicle.Chassis = ItemValue(item, "chassis");
					DATA.listVehicle.Add(vehicle);
				}
			}
		}

		/// <summary>
		/// The groups button shows only when some card has a group. Its menu holds EVERYBODY and
		/// each group once; a group that is gone falls back to EVERYBODY.
		/// </summary>
		private void FillGroups()
		{
			List<string> groups = new List<string>();
			foreach (DataEmployment.CardInfo cardinfo in DATA.ListCards)
				foreach (string group in cardinfo.groups)
					if (!groups.Contains(group)) groups.Add(group);
			groups.Sort();

			if (!groups.Contains(GROUPNAME)) GROUPNAME = GROUPNAMEEVERYBODY;
			contextMenuStripGroups.Items.Clear();
			contextMenuStripGroups.Items.Add(GROUPNAMEEVERYBODY);
			foreach (string group in groups) contextMenuStripGroups.Items.Add(group);
			toolStripSplitButtonGroups.Text = GROUPS + ": " + GROUPNAME;
			toolStripSplitButtonGroups.Visible = groups.Count > 0;
		}

		/// <summary>
		/// Names compare alike when they match without case, accents, spaces and hyphens, so
		/// "Kovács Anna" and "kovacs-anna" are similar.
		/// </summary>
		private static string SimilarKey(string name)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in name.Normalize(NormalizationForm.FormD))
				if (Char.IsLetterOrDigit(c)) sb.Append(Char.ToLowerInvariant(c));
			return sb.ToString();
		}

		private bool IsExited(DataEmployment.CardInfo cardinfo)
		{
			return cardinfo.exit_date != DateTime.MinValue && cardinfo.exit_date.Date <= DateTime.Today;
		}

		/// <summary>
		/// Fills a driver list from DATA.ListCards with the cards that the filter lets through and
		/// that belong to GROUPNAME. Item Name is the card ID and Tag the count of other cards with
		/// a similar name, as listView_DrawSubItem reads it.
		/// </summary>
		private void ReFillList(ListView listView, Predicate<DataEmployment.CardInfo> filter, bool dates)
		{
			Dictionary<string, int> similar = new Dictionary<string, int>();
			foreach (DataEmployment.CardInfo cardinfo in DATA.ListCards)
			{
				string key = SimilarKey(DATA.DriverName(cardinfo, false));
				similar[key] = similar.ContainsKey(key) ? similar[key] + 1 : 1;
			}

			string selected = listView.SelectedItems.Count > 0 ? listView.SelectedItems[0].Name : "";
			listView.BeginUpdate();
			listView.Items.Clear();
			foreach (DataEmployment.CardInfo cardinfo in DATA.ListCards)
			{
				if (!filter(cardinfo)) continue;
				if (GROUPNAME != GROUPNAMEEVERYBODY && !cardinfo.groups.Contains(GROUPNAME)) continue;

				ListViewItem item = new ListViewItem(DATA.DriverName(cardinfo, REVERSENAME));
				item.Name = cardinfo.card_id;
				item.Tag = similar[SimilarKey(DATA.DriverName(cardinfo, false))] - 1;
				item.SubItems.Add(cardinfo.card_id);
				if (dates)
				{
					item.SubItems.Add(cardinfo.join_date == DateTime.MinValue ? "" : cardinfo.join_date.ToString("yyyy.MM.dd."));
					item.SubItems.Add(cardinfo.exit_date == DateTime.MinValue ? "" : cardinfo.exit_date.ToString("yyyy.MM.dd."));
					item.SubItems.Add(cardinfo.outsider ? "●" : "");
					item.SubItems.Add(String.Join(", ", cardinfo.groups.ToArray()));
				}
				listView.Items.Add(item);
				if (item.Name == selected) item.Selected = true;
			}
			listView.EndUpdate();
		}

		/// <summary>
		/// A card shows when every kind it is of has its box ticked; a card of none of the kinds
		/// is normal.
		/// </summary>
		private void ReFillListJoinExit()
		{
			ReFillList(listViewJoinExit, delegate(DataEmployment.CardInfo c)
			{
				bool exited = IsExited(c);
				if (exited && !checkBoxExitedJoin.Checked) return false;
				if (c.outsider && !checkBoxOutsiderJoin.Checked) return false;
				if (!c.has_entry_data && !checkBoxNoEntryDataJoin.Checked) return false;
				if (!exited && !c.outsider && c.has_entry_data && !checkBoxNormalJoin.Checked) return false;
				return true;
			}, true);
		}

		private Predicate<DataEmployment.CardInfo> ExitedNoEntryFilter(CheckBox exited, CheckBox noentrydata)
		{
			return delegate(DataEmployment.CardInfo c)
			{
				if (IsExited(c) && !exited.Checked) return false;
				if (!c.has_entry_data && !noentrydata.Checked) return false;
				return true;
			};
		}

		private void ReFillListHoliday()
		{
			ReFillList(listViewHoliday, ExitedNoEntryFilter(checkBoxExitedHoliday, checkBoxNoEntryDataHoliday), false);
		}

		private void ReFillListDataEntry()
		{
			ReFillList(listViewDataEntry, ExitedNoEntryFilter(checkBoxExitedDataEntry, checkBoxNoEntryDataDataEntry), false);
		}

		private void ReFillListDelegacy()
		{
			ReFillList(listViewDelegacy, ExitedNoEntryFilter(checkBoxExitedDelegacy, checkBoxNoEntryDataDelegacy), false);
		}

		private void ReFillListDeutschland()
		{
			ReFillList(listViewDeutschland, ExitedNoEntryFilter(checkBoxExitedDeutschland, checkBoxNoEntryDataDeutschland), false);
		}

		/// <summary>
		/// Shows the card's days between min and max on the calendar: a holiday by its translated
		/// type, an uploaded day as work.
		/// </summary>
		private void ReloadEmployment(FormCalendar calendar, string card_id, DateTime min, DateTime max)
		{
			this.Cursor = Cursors.WaitCursor;
			List<Dictionary<string, string>> items = RequestItems(URL_Employment + TERMID + "?card_id=" + Uri.EscapeDataString(card_id)
				+ "&begin=" + min.ToString("yyyy-MM-dd") + "&end=" + max.ToString("yyyy-MM-dd"), RES.HEADER_GET_CHANGEDAYS);
			this.Cursor = Cursors.Default;
			calendar.ClearEmploymentInfo();
			if (items == null) return;
			foreach (Dictionary<string, string> item in items)
			{
				string info = "";
				if (ItemValue(item, "holiday") != "") info = TranslateHolidayType(ItemValue(item, "holiday"));
				else if (ItemValue(item, "work") == "1") info = RES.GetString(RES.EVENT_WORK);
				if (info != "") calendar.SetEmploymentInfo(ItemDate(item, "day"), info);
			}
		}

		private void listViewHoliday_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.timerCalendarHoliday.Enabled = false;
			this.timerCalendarHoliday.Enabled = true;
		}

		private void listViewDataEntry_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.timerCalendarDataEntry.Enabled = false;
			this.timerCalendarDataEntry.Enabled = true;
		}
	}
}
