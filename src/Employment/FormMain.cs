/*
 * Builds the main window's startup state. The constructor works out the per-user data, INI,
 * template, log and work folders, reads settings from two INI files (the form's own and the shared
 * scanner INI), and applies culture, server URLs, proxy and process-wide HTTPS settings. It then
 * binds and lays out the 30-row event entry controls and fills the holiday and country lookup
 * tables. Order matters: culture is set before InitializeComponent, RES must exist before any
 * localized text, and the event arrays must be filled before ShowFirstEvent. FormMain_Load then
 * picks the first tab, installs the join/exit sorter and posts OnStartApplication to run after
 * loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Globalization;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.OleDb;

using DiscScanner;

namespace Employment
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Sets both the formatting culture and the UI culture of the given thread to one culture
		/// name, creating a CultureInfo only when the current name differs. An unknown name makes
		/// the CultureInfo constructor throw, and the empty catch then leaves the thread with its
		/// previous culture settings.
		/// </summary>
		private void SetCultureForThread(Thread thread, string CultureName)
		{
			try
			{
				if (CultureName != thread.CurrentCulture.Name) thread.CurrentCulture = new CultureInfo(CultureName);
				if (CultureName != thread.CurrentUICulture.Name) thread.CurrentUICulture = new CultureInfo(CultureName);
			}
			catch {}
		}

		/// <summary>
		/// Base window title; the constructor appends ": " and the comment text from the scanner
		/// INI when that text is non-empty.
		/// </summary>
		private String APPHEADER            = "TorbeZa - Employment";
		/// <summary>
		/// Program identifier and its comment, read from the GENERAL section of the scanner INI;
		/// both default to empty.
		/// </summary>
		private String TERMID               = "";
		private String TERMIDCOMMENT        = "";
		/// <summary>
		/// Base server address; each URL_ field is built by appending a relative path to it, so the
		/// value must end with '/'.
		/// </summary>
		private String ServerHttp           = "";
		private String URL_GetLastVersion   = "";
		private String URL_SetupZip         = "";
		private String URL_GetCards         = "";
		private String URL_GetVehicles      = "";
		private String URL_GetPos           = "";
		private String URL_GetChangeDays    = "";
		private String URL_CardStatus       = "";
		private String URL_AddDriver        = "";
		private String URL_Holiday          = "";
		private String URL_HolidayAll       = "";
		private String URL_UploadDisk       = "";
		private String URL_ProcessingDisks  = "";
		private String URL_Employment       = "";
		private String URL_Delegacy         = "";
		private String URL_DelDelegacy      = "";
		private String URL_AddDelegacy      = "";
		/// <summary>
		/// Built from the same path as URL_Delegacy, so both point at one endpoint.
		/// </summary>
		private String URL_Deutschland      = "";

		private int DEFAULT_REQUEST_TIMEOUT = 60000; // 60.000 = 1 minute

		// Data Entry ----------------------------------------------------------

		private DataEmployment DATA = new DataEmployment();

		/// <summary>
		/// Parallel arrays: index i of each refers to the same visual row of the event entry panel.
		/// All four are sized EVENTSCOUNT and filled in the constructor.
		/// </summary>
		private   DateTimePicker[]  DateTimePickerEVENTS = new DateTimePicker[EVENTSCOUNT];
		private   ComboBox[]        ComboBoxEVENTS       = new ComboBox[EVENTSCOUNT];
		private   Button[]          ButtonAddEVENTS      = new Button[EVENTSCOUNT];
		private   Button[]          ButtonDeleteEVENTS   = new Button[EVENTSCOUNT];

		// ---------------------------------------------------------------------

		private ArrayList listHolidayType = new ArrayList();

		/// <summary>
		/// Maps a country code to the INI section tag for that country; filled once in the
		/// constructor.
		/// </summary>
		private Dictionary<String, String> dictBeginEndPosToIniTag = new Dictionary<String, String>();

		private bool QuestionFormClosing = true; // Kilépéskor kérjen megerősítést

		private String LASTTEMPLATENAME = "";

		/// <summary>
		/// One sort-direction flag for each tab's list, all starting ascending.
		/// </summary>
		private bool SortedAscendingJoinExit = true;
		private bool SortedAscendingHoliday = true;
		private bool SortedAscendingDataEntry = true;
		private bool SortedAscendingDelegacy = true;
		private bool SortedAscendingDeutschland = true;

		// Calendar --------------------------------------------------------

		private bool timerCalendarDelegacyUsable = true;

		// -----------------------------------------------------------------

		private int last_X_DelegacyItems_MouseMove = -1;
		private int last_Y_DelegacyItems_MouseMove = -1;
		private int last_X_DelegacyItemDetail_MouseMove = -1;
		private int last_Y_DelegacyItemDetail_MouseMove = -1;

		/// <summary>
		/// -1 marks that no mouse position has been stored yet, as with the delegacy coordinates
		/// above.
		/// </summary>
		private int last_X_DeutschlandItems_MouseMove = -1;
		private int last_Y_DeutschlandItems_MouseMove = -1;

		// Calendar --------------------------------------------------------

		private bool timerCalendarDeutschlandUsable = true;

		// -----------------------------------------------------------------

		private String GPS_LICENSEPLATE = "";

		/// <summary>
		/// Default used when COUNTRY/MinLongWork is missing from the INI; the result is then copied
		/// into numericUpDownMinLongWork.
		/// </summary>
		private int MINLONGWORK = 15;

		// LOADING PART

		private List<infoLoading> listLoading = new List<infoLoading>();

		/// <summary>
		/// Resolves folders and files first, then culture, then the designer controls, because
		/// later steps read INI values into those controls and need localized resources.
		/// </summary>
		public FormMain()
		{
			// PathAPP ends with a backslash so file names can be appended directly.
			PathAPP = Path.GetDirectoryName(Application.ExecutablePath) + @"\";

			// Létezik e az TorbeZa adatkönyvtár?

			PathAETRDATA = Environment.GetEnvironmentVariable("APPDATA") + @"\AETR Control\";

			// Folder creation failures are swallowed here, so a missing folder only shows up
			// later, when a file in it is accessed.
			PathAPPDATA = PathAETRDATA + @"Employment\";

			try
			{
				if (!Directory.Exists(PathAPPDATA)) Directory.CreateDirectory(PathAPPDATA);
			}
			catch {}

			// -----------------------------------------------------------------

			PathAPPDSDATA = PathAETRDATA + @"DiscScanner\";

			try
			{
				if (!Directory.Exists(PathAPPDSDATA)) Directory.CreateDirectory(PathAPPDSDATA);
			}
			catch {}

			// The INI is named after the executable: for Employment.exe it is Employment.ini in
			// PathAPPDATA. The template path below uses the same base name with the .template
			// extension.
			FileAPPINI = PathAPPDATA + Path.ChangeExtension(Path.GetFileName(Application.ExecutablePath), ".ini");

			// Employment

			IniFile IC = new IniFile(FileAPPINI);

			// Template betöltése

			String TemplateNameForFile = PathAPPDATA + Path.ChangeExtension(Path.GetFileName(Application.ExecutablePath), ".template");

			DET = new DataEntryTemplate(TemplateNameForFile);

			// DiscScanner

			FileAPPDSINI = PathAPPDSDATA + "\\DiscScanner.ini";

			// Culture, program ID, server, proxy and name-order settings come from this shared
			// scanner INI, while paths, checkboxes and delegacy/country values come from IC.
			IniFile ICDS = new IniFile(FileAPPDSINI);

			// A CULTURENAME ezt a kódot használja, A FormMain-en belül a Thread-ek a FormMain-ből örökölnek,
			// beállítottuk a főszálban, így a FormMain-es származtatott szálak már jól fognak működni
			// szinkronban a savedDirectory kezeléssel

			CULTURENAME = ICDS.GetValue("CULTURE", "name", Thread.CurrentThread.CurrentUICulture.Name);

			// When the CULTURE/name key is missing, the current UI culture name is the result, so
			// the call only aligns the formatting culture to it.
			SetCultureForThread(Thread.CurrentThread, CULTURENAME);

			// Az InitializeComponents már alatta kell legyen, mert itt a Form elemeinek hozzárendelünk értéket.

			InitializeComponent();

			// Default log folder. An INI LogPath value replaces it and must end with a backslash,
			// because FileAPPLOG is built by plain concatenation.
			PathAPPLOG = PathAPPDATA + @"Log\";

			// LOG FILE INICIALIZÁLÁSA 

			// A PathAPPLOG kezdeti érték beállítása után, hogy ide kerülhessen a rawlog

			PathAPPLOG = IC.GetValue("PROGRAM", "LogPath", PathAPPLOG);

			try
			{
				if (!Directory.Exists(PathAPPLOG)) Directory.CreateDirectory(PathAPPLOG);
			}
			catch {}

			// Each start gets its own log file, named by a 14-digit local timestamp accurate to
			// the second.
			FileAPPLOG = PathAPPLOG + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";

			// Logging starts only after the log folder and file name are settled.
			RawLog("");
			RawLog("Program starting " + Assembly.GetExecutingAssembly().GetName().Version);

			// -----------------------------------------------------------------

			try
			{
				// Deletes .log files whose creation time is more than 30 days old. For example, a
				// file created 31 days ago gives TotalDays 31 > 30 and is removed, while a file
				// from this run is seconds old and stays. Any IO error ends the sweep silently and
				// leaves the remaining files in place.
				string[] files = Directory.GetFiles(PathAPPLOG, "*.log");
	            Array.Sort(files);

				DateTime CreationTimeOfLogFile;

                foreach (string f in files)
                {
                	CreationTimeOfLogFile = Directory.GetCreationTime(f);
                	if (DateTime.Now.Subtract(CreationTimeOfLogFile).TotalDays > 30) File.Delete(f); // 1 hónap
                }
			}
			catch {}

			// -----------------------------------------------------------------

			TERMID = ICDS.GetValue("GENERAL", "ProgramID", "");
			TERMIDCOMMENT = ICDS.GetValue("GENERAL", "CommentProgramID", "");

			// With an empty comment the designer's title stays as it is.
			if (TERMIDCOMMENT != "") this.Text = APPHEADER + ": " + TERMIDCOMMENT;

			// Ha ez ".\Data\" akkor üres string n[m]arad, ha "c:\Data\" akkor is megfelelő marad,
			// ha "\\Server\Data\" akkor is megfelelő marad

			PathAPPWORK = PathAPPDATA;

			PathAPPWORK = IC.GetValue("PROGRAM", "WorkPath", PathAPPWORK);

			// Unlike the other folders, this creation is not wrapped in try, so an unusable
			// WorkPath throws out of the constructor.
			if (!Directory.Exists(PathAPPWORK)) Directory.CreateDirectory(PathAPPWORK);

			// -----------------------------------------------------------------

			bool ReverseNameDefaultValue = false;
			// This reads CurrentCulture after SetCultureForThread, so the language comes from the
			// INI culture when that culture was valid. For example, "hu-HU" or "ro-RO" make the
			// default true and any other language gives false; an explicit ReverseName key
			// overrides both.
			if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "hu") ReverseNameDefaultValue = true;
			if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ro") ReverseNameDefaultValue = true;
			REVERSENAME = ICDS.GetValue("PROGRAM", "ReverseName", ReverseNameDefaultValue);

			// -----------------------------------------------------------------

			ServerHttp = ICDS.GetValue("GENERAL", "Server", "https://www.server.example/");
			// Writing the value back makes the key exist in the scanner INI after the first run,
			// even when only the default was used.
			ICDS.SetValue("GENERAL", "Server", ServerHttp);
			// Any other configured address is still used, but this notice appears on every start.
			if (ServerHttp != "https://www.server.example/")
			{
				MessageBox.Show("Not the valid server (https://www.server.example/) in use!", "Information");
			}

			URL_GetLastVersion = ServerHttp + "program-version/employment";
			URL_SetupZip       = ServerHttp + "installer/SetupEmployment.zip";
			URL_GetCards       = ServerHttp + "workapi/cardlist/";
			URL_GetVehicles    = ServerHttp + "lplates/";
			URL_GetPos         = ServerHttp + "workapi/pos/";
			URL_GetChangeDays  = ServerHttp + "workapi/actual-workdays";
			URL_CardStatus     = ServerHttp + "workapi/cardstatus/";
			URL_AddDriver      = ServerHttp + "drivers/send";
			URL_Holiday        = ServerHttp + "workapi/holiday/";
			URL_HolidayAll     = ServerHttp + "workapi/defaultholiday/";
			URL_UploadDisk     = ServerHttp + "analog-upload";
			URL_ProcessingDisks = ServerHttp + "scanjob/";
			URL_Employment     = ServerHttp + "workapi/employment/";
			URL_Delegacy       = ServerHttp + "workapi/kikuldetesek/";
			URL_DelDelegacy    = ServerHttp + "workapi/kikuldetestorles/";
			URL_AddDelegacy    = ServerHttp + "workapi/kikuldetesbeszur/";
			URL_Deutschland    = ServerHttp + "workapi/kikuldetesek/";

			// All proxy fields must be read before SetProxyForHttpWebRequest applies them. The
			// three credential values are kept in the INI in the form DES.Decrypt expects and are
			// decoded on load.
			PROXYENABLE        = ICDS.GetValue("NETWORK", "ProxyEnable",   false);
			PROXYSERVER        = ICDS.GetValue("NETWORK", "ProxyServer",   "");
			PROXYUSERNAME      = DES.Decrypt(ICDS.GetValue("NETWORK", "ProxyUsername", ""));
			PROXYPASSWORD      = DES.Decrypt(ICDS.GetValue("NETWORK", "ProxyPassword", ""));
			PROXYDOMAIN        = DES.Decrypt(ICDS.GetValue("NETWORK", "ProxyDomain",   ""));

			SetProxyForHttpWebRequest();

			// Több CURL is futhasson egyszerre
			ServicePointManager.DefaultConnectionLimit = 6;

			// Limits HTTPS to TLS 1.1 and 1.2 for later connections in the process; if the runtime
			// rejects the value, the catch keeps the previous protocol setting.
			try
            {
				ServicePointManager.SecurityProtocol =
					SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }
            catch {}

			// RES must exist before any RES.GetString call below, including the group names,
			// button labels, event type items and holiday texts.
			RES = new ClassStringResources(this.GetType().Namespace);

			GROUPS = RES.GetString(RES.GROUPS);
			GROUPNAMEEVERYBODY = RES.GetString(RES.EVERYBODY);

			try
			{
				// The button labels are assigned first and Register comes last; an exception at
				// any point skips the remaining assignments and Register.
				MessageBoxManager.OK                    = RES.GetString(RES.BUTTON_OK);
				MessageBoxManager.Cancel                = RES.GetString(RES.BUTTON_CANCEL);
				MessageBoxManager.Abort                 = RES.GetString(RES.BUTTON_ABORT);
				MessageBoxManager.Retry                 = RES.GetString(RES.BUTTON_RETRY);
				MessageBoxManager.Ignore                = RES.GetString(RES.BUTTON_IGNORE);
				MessageBoxManager.Yes                   = RES.GetString(RES.BUTTON_YES);
				MessageBoxManager.No                    = RES.GetString(RES.BUTTON_NO);

				MessageBoxManager.Register();
			}
			catch {}

			toolStripStatusLabel.Text = "";
			toolStripStatusLabel.Visible = true;

			// This callback is process-wide and replaces any earlier one. A server certificate is
			// accepted only when the platform reports no SslPolicyErrors at all.
			ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };

			// Inicializálás

			// Data Entry ---------------------------------------------------------

			// A 30 db elem elkészítve, egy ambícók adattal ...

			DateTimePickerEVENTS[0] = this.dateTimePickerEvent01;
			// Index k holds the designer control numbered k+1. All 30 rows are assigned, so
			// EVENTSCOUNT has to be 30 for the loop below to meet no null or out-of-range entry.
			DateTimePickerEVENTS[1] = this.dateTimePickerEvent02;
			DateTimePickerEVENTS[2] = this.dateTimePickerEvent03;
			DateTimePickerEVENTS[3] = this.dateTimePickerEvent04;
			DateTimePickerEVENTS[4] = this.dateTimePickerEvent05;
			DateTimePickerEVENTS[5] = this.dateTimePickerEvent06;
			DateTimePickerEVENTS[6] = this.dateTimePickerEvent07;
			DateTimePickerEVENTS[7] = this.dateTimePickerEvent08;
			DateTimePickerEVENTS[8] = this.dateTimePickerEvent09;
			DateTimePickerEVENTS[9] = this.dateTimePickerEvent10;
			DateTimePickerEVENTS[10] = this.dateTimePickerEvent11;
			DateTimePickerEVENTS[11] = this.dateTimePickerEvent12;
			DateTimePickerEVENTS[12] = this.dateTimePickerEvent13;
			DateTimePickerEVENTS[13] = this.dateTimePickerEvent14;
			DateTimePickerEVENTS[14] = this.dateTimePickerEvent15;
			DateTimePickerEVENTS[15] = this.dateTimePickerEvent16;
			DateTimePickerEVENTS[16] = this.dateTimePickerEvent17;
			DateTimePickerEVENTS[17] = this.dateTimePickerEvent18;
			DateTimePickerEVENTS[18] = this.dateTimePickerEvent19;
			DateTimePickerEVENTS[19] = this.dateTimePickerEvent20;
			DateTimePickerEVENTS[20] = this.dateTimePickerEvent21;
			DateTimePickerEVENTS[21] = this.dateTimePickerEvent22;
			DateTimePickerEVENTS[22] = this.dateTimePickerEvent23;
			DateTimePickerEVENTS[23] = this.dateTimePickerEvent24;
			DateTimePickerEVENTS[24] = this.dateTimePickerEvent25;
			DateTimePickerEVENTS[25] = this.dateTimePickerEvent26;
			DateTimePickerEVENTS[26] = this.dateTimePickerEvent27;
			DateTimePickerEVENTS[27] = this.dateTimePickerEvent28;
			DateTimePickerEVENTS[28] = this.dateTimePickerEvent29;
			DateTimePickerEVENTS[29] = this.dateTimePickerEvent30;

			ComboBoxEVENTS[0] = this.comboBoxEventType01;
			ComboBoxEVENTS[1] = this.comboBoxEventType02;
			ComboBoxEVENTS[2] = this.comboBoxEventType03;
			ComboBoxEVENTS[3] = this.comboBoxEventType04;
			ComboBoxEVENTS[4] = this.comboBoxEventType05;
			ComboBoxEVENTS[5] = this.comboBoxEventType06;
			ComboBoxEVENTS[6] = this.comboBoxEventType07;
			ComboBoxEVENTS[7] = this.comboBoxEventType08;
			ComboBoxEVENTS[8] = this.comboBoxEventType09;
			ComboBoxEVENTS[9] = this.comboBoxEventType10;
			ComboBoxEVENTS[10] = this.comboBoxEventType11;
			ComboBoxEVENTS[11] = this.comboBoxEventType12;
			ComboBoxEVENTS[12] = this.comboBoxEventType13;
			ComboBoxEVENTS[13] = this.comboBoxEventType14;
			ComboBoxEVENTS[14] = this.comboBoxEventType15;
			ComboBoxEVENTS[15] = this.comboBoxEventType16;
			ComboBoxEVENTS[16] = this.comboBoxEventType17;
			ComboBoxEVENTS[17] = this.comboBoxEventType18;
			ComboBoxEVENTS[18] = this.comboBoxEventType19;
			ComboBoxEVENTS[19] = this.comboBoxEventType20;
			ComboBoxEVENTS[20] = this.comboBoxEventType21;
			ComboBoxEVENTS[21] = this.comboBoxEventType22;
			ComboBoxEVENTS[22] = this.comboBoxEventType23;
			ComboBoxEVENTS[23] = this.comboBoxEventType24;
			ComboBoxEVENTS[24] = this.comboBoxEventType25;
			ComboBoxEVENTS[25] = this.comboBoxEventType26;
			ComboBoxEVENTS[26] = this.comboBoxEventType27;
			ComboBoxEVENTS[27] = this.comboBoxEventType28;
			ComboBoxEVENTS[28] = this.comboBoxEventType29;
			ComboBoxEVENTS[29] = this.comboBoxEventType30;

			ButtonAddEVENTS[0] = this.buttonAddEvent01;
			ButtonAddEVENTS[1] = this.buttonAddEvent02;
			ButtonAddEVENTS[2] = this.buttonAddEvent03;
			ButtonAddEVENTS[3] = this.buttonAddEvent04;
			ButtonAddEVENTS[4] = this.buttonAddEvent05;
			ButtonAddEVENTS[5] = this.buttonAddEvent06;
			ButtonAddEVENTS[6] = this.buttonAddEvent07;
			ButtonAddEVENTS[7] = this.buttonAddEvent08;
			ButtonAddEVENTS[8] = this.buttonAddEvent09;
			ButtonAddEVENTS[9] = this.buttonAddEvent10;
			ButtonAddEVENTS[10] = this.buttonAddEvent11;
			ButtonAddEVENTS[11] = this.buttonAddEvent12;
			ButtonAddEVENTS[12] = this.buttonAddEvent13;
			ButtonAddEVENTS[13] = this.buttonAddEvent14;
			ButtonAddEVENTS[14] = this.buttonAddEvent15;
			ButtonAddEVENTS[15] = this.buttonAddEvent16;
			ButtonAddEVENTS[16] = this.buttonAddEvent17;
			ButtonAddEVENTS[17] = this.buttonAddEvent18;
			ButtonAddEVENTS[18] = this.buttonAddEvent19;
			ButtonAddEVENTS[19] = this.buttonAddEvent20;
			ButtonAddEVENTS[20] = this.buttonAddEvent21;
			ButtonAddEVENTS[21] = this.buttonAddEvent22;
			ButtonAddEVENTS[22] = this.buttonAddEvent23;
			ButtonAddEVENTS[23] = this.buttonAddEvent24;
			ButtonAddEVENTS[24] = this.buttonAddEvent25;
			ButtonAddEVENTS[25] = this.buttonAddEvent26;
			ButtonAddEVENTS[26] = this.buttonAddEvent27;
			ButtonAddEVENTS[27] = this.buttonAddEvent28;
			ButtonAddEVENTS[28] = this.buttonAddEvent29;
			ButtonAddEVENTS[29] = this.buttonAddEvent30;

			ButtonDeleteEVENTS[0] = this.buttonDeleteEvent01;
			ButtonDeleteEVENTS[1] = this.buttonDeleteEvent02;
			ButtonDeleteEVENTS[2] = this.buttonDeleteEvent03;
			ButtonDeleteEVENTS[3] = this.buttonDeleteEvent04;
			ButtonDeleteEVENTS[4] = this.buttonDeleteEvent05;
			ButtonDeleteEVENTS[5] = this.buttonDeleteEvent06;
			ButtonDeleteEVENTS[6] = this.buttonDeleteEvent07;
			ButtonDeleteEVENTS[7] = this.buttonDeleteEvent08;
			ButtonDeleteEVENTS[8] = this.buttonDeleteEvent09;
			ButtonDeleteEVENTS[9] = this.buttonDeleteEvent10;
			ButtonDeleteEVENTS[10] = this.buttonDeleteEvent11;
			ButtonDeleteEVENTS[11] = this.buttonDeleteEvent12;
			ButtonDeleteEVENTS[12] = this.buttonDeleteEvent13;
			ButtonDeleteEVENTS[13] = this.buttonDeleteEvent14;
			ButtonDeleteEVENTS[14] = this.buttonDeleteEvent15;
			ButtonDeleteEVENTS[15] = this.buttonDeleteEvent16;
			ButtonDeleteEVENTS[16] = this.buttonDeleteEvent17;
			ButtonDeleteEVENTS[17] = this.buttonDeleteEvent18;
			ButtonDeleteEVENTS[18] = this.buttonDeleteEvent19;
			ButtonDeleteEVENTS[19] = this.buttonDeleteEvent20;
			ButtonDeleteEVENTS[20] = this.buttonDeleteEvent21;
			ButtonDeleteEVENTS[21] = this.buttonDeleteEvent22;
			ButtonDeleteEVENTS[22] = this.buttonDeleteEvent23;
			ButtonDeleteEVENTS[23] = this.buttonDeleteEvent24;
			ButtonDeleteEVENTS[24] = this.buttonDeleteEvent25;
			ButtonDeleteEVENTS[25] = this.buttonDeleteEvent26;
			ButtonDeleteEVENTS[26] = this.buttonDeleteEvent27;
			ButtonDeleteEVENTS[27] = this.buttonDeleteEvent28;
			ButtonDeleteEVENTS[28] = this.buttonDeleteEvent29;
			ButtonDeleteEVENTS[29] = this.buttonDeleteEvent30;

			// Rows are stacked 28 pixels apart from a top of 6, so row i sits at 6 + 28*i; for
			// example, the last row (i = 29) lands at 818. The combo box and both buttons sit one
			// pixel higher than the date picker, at fixed x positions 78, 205 and 231.
			int EVENTTOP = 6;

			for (int i = 0; i < EVENTSCOUNT; i++)
			{
				ComboBoxEVENTS[i].Items.Clear();
				// Item order fixes the index meaning (0 rest, 1 availability, 2 work, 3 driving),
				// and index 1 is preselected in every row.
				ComboBoxEVENTS[i].Items.Add(RES.GetString(RES.EVENT_REST));
				ComboBoxEVENTS[i].Items.Add(RES.GetString(RES.EVENT_AVAILABILITY));
				ComboBoxEVENTS[i].Items.Add(RES.GetString(RES.EVENT_WORK));
				ComboBoxEVENTS[i].Items.Add(RES.GetString(RES.EVENT_DRIVING));
				ComboBoxEVENTS[i].SelectedIndex = 1;

				DateTimePickerEVENTS[i].Location = new Point(12, EVENTTOP);
				ComboBoxEVENTS[i].Location = new Point(78, EVENTTOP - 1);

				ButtonAddEVENTS[i].Location = new Point(205, EVENTTOP - 1);
				ButtonDeleteEVENTS[i].Location = new Point(231, EVENTTOP - 1);

				EVENTTOP += 28;
			}

			// No template is loaded at start, so the name is blank and delete is disabled.
			toolStripLabelTemplateName.Text = "";
			toolStripButtonDeleteTemplate.Enabled = false;

			// Filter checkboxes restore their last state from the CHECKBOX section of IC; a
			// missing key means checked.
			checkBoxNormalJoin.Checked      = IC.GetValue("CHECKBOX", "NormalJoin", true);
			checkBoxExitedJoin.Checked      = IC.GetValue("CHECKBOX", "ExitedJoin", true);
			checkBoxOutsiderJoin.Checked    = IC.GetValue("CHECKBOX", "OutsiderJoin", true);
			checkBoxNoEntryDataJoin.Checked = IC.GetValue("CHECKBOX", "NoEntryDataJoin", true);

			checkBoxExitedHoliday.Checked      = IC.GetValue("CHECKBOX", "ExitedHoliday", true);
			checkBoxNoEntryDataHoliday.Checked = IC.GetValue("CHECKBOX", "NoEntryDataHoliday", true);

			checkBoxExitedDataEntry.Checked      = IC.GetValue("CHECKBOX", "ExitedDataEntry", true);
			checkBoxNoEntryDataDataEntry.Checked = IC.GetValue("CHECKBOX", "NoEntryDataDataEntry", true);

			checkBoxExitedDelegacy.Checked      = IC.GetValue("CHECKBOX", "ExitedDelegacy", true);
			checkBoxNoEntryDataDelegacy.Checked = IC.GetValue("CHECKBOX", "NoEntryDataDelegacy", true);

			checkBoxExitedDeutschland.Checked      = IC.GetValue("CHECKBOX", "ExitedDeutschland", true);
			checkBoxNoEntryDataDeutschland.Checked = IC.GetValue("CHECKBOX", "NoEntryDataDeutschland", true);

			toolStripSplitButtonGroups.Visible = false;

			// This order is the index contract with comboBoxHolidayType: combo item i shows the
			// translated text of listHolidayType[i]. Inserting or reordering codes here shifts
			// which code each item selects.
			listHolidayType.Add("NORMAL");
			listHolidayType.Add("POT");
			listHolidayType.Add("BETEG");
			listHolidayType.Add("SZUL");
			listHolidayType.Add("MUNKAIDO_KEDV_TELJ");
			listHolidayType.Add("MUNKAIDO_KEDV_SZAKSZ");
			listHolidayType.Add("FIZ_NELKUL");
			listHolidayType.Add("GYERMEK_GOND");
			listHolidayType.Add("CSUSZTATAS");
			listHolidayType.Add("ALLASIDO");
			listHolidayType.Add("PIHENONAP");
			listHolidayType.Add("SZABADNAP");
			listHolidayType.Add("IGAZOLATLAN");
			listHolidayType.Add("HIANYZO_KORONG");
			listHolidayType.Add("KULFOLD");
			listHolidayType.Add("MUNKA_MASHOL");
			listHolidayType.Add("RENDKIVULI");
			listHolidayType.Add("APANAP");
			listHolidayType.Add("IGAZOLT_TAVOLLET");
			listHolidayType.Add("EGYEB");

			// Fills the combo in list order; a code TranslateHolidayType does not recognize would
			// appear as "-".
			for (int i = 0; i < listHolidayType.Count; i++) comboBoxHolidayType.Items.Add(TranslateHolidayType((string)(listHolidayType[i])));

			// Runs only after the four event arrays are filled and laid out.
			ShowFirstEvent();

			// Each delegacy and country value is read from IC with a default and pushed into its
			// control. NumericUpDown.Value throws ArgumentOutOfRangeException when an INI value
			// lies outside the control's Minimum..Maximum range.
			DAYCHARGE = IC.GetValue("DELEGACY", "DAYCHARGE", 40);
			this.numericUpDownDailyCharge.Value = DAYCHARGE;

			HOUR8 = IC.GetValue("DELEGACY", "HOUR8", true);
			this.checkBox8Hour.Checked = HOUR8;

			XLIMIT = IC.GetValue("DELEGACY", "XLIMIT", 72);
			this.numericUpDownLimitInX.Value = XLIMIT;

			CARDOUTLIMIT = IC.GetValue("DELEGACY", "CARDOUTLIMIT", 72);
			this.numericUpDownLimitInCardOut.Value = CARDOUTLIMIT;

			// The default is the field's current value, so a missing key leaves the field
			// unchanged.
			AUTOMATICLOADINGDETECTION = IC.GetValue("COUNTRY", "AutomaticLoadingDetection", AUTOMATICLOADINGDETECTION);
			this.checkBoxAutomaticLoadingDetection.Checked = AUTOMATICLOADINGDETECTION;

			MINLONGWORK = IC.GetValue("COUNTRY", "MinLongWork", MINLONGWORK);
			this.numericUpDownMinLongWork.Value = MINLONGWORK;

			// Selecting index 0 needs at least one existing item. The summary entry is appended
			// afterwards, so it ends up last and index 0 stays selected.
			comboBoxCountry.SelectedIndex = 0;
			comboBoxCountry.Items.Add("--- ∑ ---");

			// Ezeket az országokat töltöttük fel a template-be

			dictBeginEndPosToIniTag.Add("D", "COUNTRY0");
			// Each code maps to one COUNTRYn tag. Dictionary.Add throws on a repeated key, so
			// every code must be unique, and lookups with the default comparer are case-sensitive.
			dictBeginEndPosToIniTag.Add("F", "COUNTRY1");
			dictBeginEndPosToIniTag.Add("I", "COUNTRY2");
			dictBeginEndPosToIniTag.Add("A", "COUNTRY3");
			dictBeginEndPosToIniTag.Add("K", "COUNTRY4");
			dictBeginEndPosToIniTag.Add("N", "COUNTRY5");
			dictBeginEndPosToIniTag.Add("SK", "COUNTRY27");
			dictBeginEndPosToIniTag.Add("CZ", "COUNTRY8");
			dictBeginEndPosToIniTag.Add("GB", "COUNTRY20");
			dictBeginEndPosToIniTag.Add("B", "COUNTRY6");
			dictBeginEndPosToIniTag.Add("SL", "COUNTRY28");
			dictBeginEndPosToIniTag.Add("E", "COUNTRY24");
			dictBeginEndPosToIniTag.Add("PL", "COUNTRY14");
			dictBeginEndPosToIniTag.Add("S", "COUNTRY26");
			dictBeginEndPosToIniTag.Add("CH", "COUNTRY25");
			dictBeginEndPosToIniTag.Add("NO", "COUNTRY21");
			dictBeginEndPosToIniTag.Add("HR", "COUNTRY12");
			dictBeginEndPosToIniTag.Add("L", "COUNTRY18");
			dictBeginEndPosToIniTag.Add("RO", "COUNTRY23");
			dictBeginEndPosToIniTag.Add("P", "COUNTRY22");
			dictBeginEndPosToIniTag.Add("GR", "COUNTRY11");
			dictBeginEndPosToIniTag.Add("LT", "COUNTRY17");
			dictBeginEndPosToIniTag.Add("LV", "COUNTRY15");
			dictBeginEndPosToIniTag.Add("BG", "COUNTRY7");
			dictBeginEndPosToIniTag.Add("M", "COUNTRY19");
			dictBeginEndPosToIniTag.Add("IR", "COUNTRY13");
			dictBeginEndPosToIniTag.Add("FL", "COUNTRY16");
			dictBeginEndPosToIniTag.Add("ET", "COUNTRY9");
			dictBeginEndPosToIniTag.Add("FI", "COUNTRY10");

			// ---------------------------------------------------------------------

			brushActiveSelection = new SolidBrush(Color.FromArgb(128, Color.Black));
			// Half-transparent (alpha 128) brushes for selection overlays: black when active, gray
			// when inactive.
			brushInactiveSelection = new SolidBrush(Color.FromArgb(128, Color.Gray));

			// All three formats center text vertically and differ only horizontally: center, near
			// and far.
			formatCenter = new StringFormat();
			formatLeft = new StringFormat();
			formatRight = new StringFormat();

			formatCenter.LineAlignment = StringAlignment.Center;
			formatCenter.Alignment = StringAlignment.Center;
			formatLeft.LineAlignment = StringAlignment.Center;
			formatLeft.Alignment = StringAlignment.Near;
			formatRight.LineAlignment = StringAlignment.Center;
			formatRight.Alignment = StringAlignment.Far;
		}

		/// <summary>
		/// Maps a holiday code to its localized text by exact, case-sensitive comparison; any other
		/// value, null included, returns "-".
		/// </summary>
		private string TranslateHolidayType(string HolidayType)
		{
			if (HolidayType == "NORMAL") return RES.GetString(RES.HOLIDAYTYPE_NORMAL);
			if (HolidayType == "POT") return RES.GetString(RES.HOLIDAYTYPE_POT);
			if (HolidayType == "BETEG") return RES.GetString(RES.HOLIDAYTYPE_BETEG);
			if (HolidayType == "SZUL") return RES.GetString(RES.HOLIDAYTYPE_SZUL);
			if (HolidayType == "MUNKAIDO_KEDV_TELJ") return RES.GetString(RES.HOLIDAYTYPE_MUNKAIDO_KEDV_TELJ);
			if (HolidayType == "MUNKAIDO_KEDV_SZAKSZ") return RES.GetString(RES.HOLIDAYTYPE_MUNKAIDO_KEDV_SZAKSZ);
			if (HolidayType == "FIZ_NELKUL") return RES.GetString(RES.HOLIDAYTYPE_FIZ_NELKUL);
			if (HolidayType == "GYERMEK_GOND") return RES.GetString(RES.HOLIDAYTYPE_GYERMEK_GOND);
			if (HolidayType == "CSUSZTATAS") return RES.GetString(RES.HOLIDAYTYPE_CSUSZTATAS);
			if (HolidayType == "ALLASIDO") return RES.GetString(RES.HOLIDAYTYPE_ALLASIDO);
			if (HolidayType == "PIHENONAP") return RES.GetString(RES.HOLIDAYTYPE_PIHENONAP);
			if (HolidayType == "IGAZOLATLAN") return RES.GetString(RES.HOLIDAYTYPE_IGAZOLATLAN);
			if (HolidayType == "HIANYZO_KORONG") return RES.GetString(RES.HOLIDAYTYPE_HIANYZO_KORONG);
			if (HolidayType == "KULFOLD") return RES.GetString(RES.HOLIDAYTYPE_KULFOLD);
			if (HolidayType == "MUNKA_MASHOL") return RES.GetString(RES.HOLIDAYTYPE_MUNKA_MASHOL);
			if (HolidayType == "RENDKIVULI") return RES.GetString(RES.HOLIDAYTYPE_RENDKIVULI);
			if (HolidayType == "APANAP") return RES.GetString(RES.HOLIDAYTYPE_APANAP);
			if (HolidayType == "SZABADNAP") return RES.GetString(RES.HOLIDAYTYPE_SZABADNAP);
			if (HolidayType == "IGAZOLT_TAVOLLET") return RES.GetString(RES.HOLIDAYTYPE_IGAZOLT_TAVOLLET);
			if (HolidayType == "EGYEB") return RES.GetString(RES.HOLIDAYTYPE_EGYEB);
			return "-";
		}

		/// <summary>
		/// Runs once the form is created, after the constructor has filled every control.
		/// </summary>
		private void FormMain_Load(object sender, EventArgs e)
		{
			RawLog("Program started");

			tabControl.SelectedTab = tabPageJoinExit;

			// listViewJoinExit uses this comparer for sorting from now on.
			listViewJoinExit.ListViewItemSorter = new ListViewItemComparer();

			// Simulates a click so the first row's add handler runs as if the user had pressed it.
			buttonAddEvent01.PerformClick();

			// BeginInvoke posts OnStartApplication to the message queue, so it runs after this
			// handler returns rather than inside Load.
			this.BeginInvoke(new StartApplicationCallback(this.OnStartApplication));
		}
	}
}
