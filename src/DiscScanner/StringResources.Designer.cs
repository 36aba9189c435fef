namespace DiscScanner {
    
    
    /// <summary>
    ///   Egy olyan erősen típusos erőforrás-osztály, amely lokalizált karakterláncok lekérdezésére stb. használható.
    /// </summary>
    // Ezt az osztályt az oszt.drv. StronglyTypedResourceBuilder hozta létre
    // egy eszközzel, például az ResGen vagy a Visual Studio segítségével.
    // A tagok hozzáadásához vagy eltávolításához szerkessze a .ResX fájlt, majd futtassa újból az oszt.drv.
    // az ResGen parancsot a /str opció nélkül, vagy hozzon létre újra
    // egy Visual Studio-projektet.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Visszaadja az ehhez az osztályhoz használt gyorsítótárazott ResourceManager példányt.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DiscScanner.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Felülbírálja a geçerli szál CurrentUICulture tulajdonságát az összes
        ///   erőforrás-keresési művelet használatához.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BUTTON_ABORT {
            get {
                return ResourceManager.GetString("BUTTON_ABORT", resourceCulture);
            }
        }
        
        internal static string BUTTON_CANCEL {
            get {
                return ResourceManager.GetString("BUTTON_CANCEL", resourceCulture);
            }
        }
        
        internal static string BUTTON_IGNORE {
            get {
                return ResourceManager.GetString("BUTTON_IGNORE", resourceCulture);
            }
        }
        
        internal static string BUTTON_NO {
            get {
                return ResourceManager.GetString("BUTTON_NO", resourceCulture);
            }
        }
        
        internal static string BUTTON_OK {
            get {
                return ResourceManager.GetString("BUTTON_OK", resourceCulture);
            }
        }
        
        internal static string BUTTON_RETRY {
            get {
                return ResourceManager.GetString("BUTTON_RETRY", resourceCulture);
            }
        }
        
        internal static string BUTTON_YES {
            get {
                return ResourceManager.GetString("BUTTON_YES", resourceCulture);
            }
        }
        
        internal static string ERROR_300DPI {
            get {
                return ResourceManager.GetString("ERROR_300DPI", resourceCulture);
            }
        }
        
        internal static string ERROR_CALIBRATION {
            get {
                return ResourceManager.GetString("ERROR_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string ERROR_COMMUNICATION {
            get {
                return ResourceManager.GetString("ERROR_COMMUNICATION", resourceCulture);
            }
        }
        
        internal static string ERROR_DONT_FIND_DISC {
            get {
                return ResourceManager.GetString("ERROR_DONT_FIND_DISC", resourceCulture);
            }
        }
        
        internal static string ERROR_MAXDISC {
            get {
                return ResourceManager.GetString("ERROR_MAXDISC", resourceCulture);
            }
        }
        
        internal static string ERROR_NOSCANNER {
            get {
                return ResourceManager.GetString("ERROR_NOSCANNER", resourceCulture);
            }
        }
        
        internal static string EVENT_AVAILABILITY {
            get {
                return ResourceManager.GetString("EVENT_AVAILABILITY", resourceCulture);
            }
        }
        
        internal static string EVENT_DRIVING {
            get {
                return ResourceManager.GetString("EVENT_DRIVING", resourceCulture);
            }
        }
        
        internal static string EVENT_REST {
            get {
                return ResourceManager.GetString("EVENT_REST", resourceCulture);
            }
        }
        
        internal static string EVENT_WORK {
            get {
                return ResourceManager.GetString("EVENT_WORK", resourceCulture);
            }
        }
        
        internal static string EVERYBODY {
            get {
                return ResourceManager.GetString("EVERYBODY", resourceCulture);
            }
        }
        
        internal static string GROUPS {
            get {
                return ResourceManager.GetString("GROUPS", resourceCulture);
            }
        }
        
        internal static string HEADER_ADD_DELEGACY {
            get {
                return ResourceManager.GetString("HEADER_ADD_DELEGACY", resourceCulture);
            }
        }
        
        internal static string HEADER_ADD_DEUTSCHLAND {
            get {
                return ResourceManager.GetString("HEADER_ADD_DEUTSCHLAND", resourceCulture);
            }
        }
        
        internal static string HEADER_ADD_EVENT_FROM_CSV {
            get {
                return ResourceManager.GetString("HEADER_ADD_EVENT_FROM_CSV", resourceCulture);
            }
        }
        
        internal static string HEADER_ADD_NEW_DRIVER {
            get {
                return ResourceManager.GetString("HEADER_ADD_NEW_DRIVER", resourceCulture);
            }
        }
        
        internal static string HEADER_ADD_NEW_VEHICLE {
            get {
                return ResourceManager.GetString("HEADER_ADD_NEW_VEHICLE", resourceCulture);
            }
        }
        
        internal static string HEADER_CALIBRATION {
            get {
                return ResourceManager.GetString("HEADER_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string HEADER_CARDSTATUS {
            get {
                return ResourceManager.GetString("HEADER_CARDSTATUS", resourceCulture);
            }
        }
        
        internal static string HEADER_DEL_DELEGACY {
            get {
                return ResourceManager.GetString("HEADER_DEL_DELEGACY", resourceCulture);
            }
        }
        
        internal static string HEADER_DEL_DEUTSCHLAND {
            get {
                return ResourceManager.GetString("HEADER_DEL_DEUTSCHLAND", resourceCulture);
            }
        }
        
        internal static string HEADER_DELETE_CHART {
            get {
                return ResourceManager.GetString("HEADER_DELETE_CHART", resourceCulture);
            }
        }
        
        internal static string HEADER_DELETE_TERMID {
            get {
                return ResourceManager.GetString("HEADER_DELETE_TERMID", resourceCulture);
            }
        }
        
        internal static string HEADER_DELETEALL_CHART {
            get {
                return ResourceManager.GetString("HEADER_DELETEALL_CHART", resourceCulture);
            }
        }
        
        internal static string HEADER_EMPTYDISC {
            get {
                return ResourceManager.GetString("HEADER_EMPTYDISC", resourceCulture);
            }
        }
        
        internal static string HEADER_GET_CHANGEDAYS {
            get {
                return ResourceManager.GetString("HEADER_GET_CHANGEDAYS", resourceCulture);
            }
        }
        
        internal static string HEADER_GET_DELEGACY {
            get {
                return ResourceManager.GetString("HEADER_GET_DELEGACY", resourceCulture);
            }
        }
        
        internal static string HEADER_GET_DEUTSCHLAND {
            get {
                return ResourceManager.GetString("HEADER_GET_DEUTSCHLAND", resourceCulture);
            }
        }
        
        internal static string HEADER_GET_DRIVER_LIST {
            get {
                return ResourceManager.GetString("HEADER_GET_DRIVER_LIST", resourceCulture);
            }
        }
        
        internal static string HEADER_GET_VEHICLE_LIST {
            get {
                return ResourceManager.GetString("HEADER_GET_VEHICLE_LIST", resourceCulture);
            }
        }
        
        internal static string HEADER_IMAGE_PROCESSING {
            get {
                return ResourceManager.GetString("HEADER_IMAGE_PROCESSING", resourceCulture);
            }
        }
        
        internal static string HEADER_MODIFY_DATA {
            get {
                return ResourceManager.GetString("HEADER_MODIFY_DATA", resourceCulture);
            }
        }
        
        internal static string HEADER_ORIGINAL_CHART {
            get {
                return ResourceManager.GetString("HEADER_ORIGINAL_CHART", resourceCulture);
            }
        }
        
        internal static string HEADER_SCAN {
            get {
                return ResourceManager.GetString("HEADER_SCAN", resourceCulture);
            }
        }
        
        internal static string HEADER_SENDBACK_CHART {
            get {
                return ResourceManager.GetString("HEADER_SENDBACK_CHART", resourceCulture);
            }
        }
        
        internal static string HEADER_START_GETRAW {
            get {
                return ResourceManager.GetString("HEADER_START_GETRAW", resourceCulture);
            }
        }
        
        internal static string HEADER_START_PROCESSING {
            get {
                return ResourceManager.GetString("HEADER_START_PROCESSING", resourceCulture);
            }
        }
        
        internal static string HEADER_UPLOAD_CHART {
            get {
                return ResourceManager.GetString("HEADER_UPLOAD_CHART", resourceCulture);
            }
        }
        
        internal static string HEADER_UPLOAD_DATA {
            get {
                return ResourceManager.GetString("HEADER_UPLOAD_DATA", resourceCulture);
            }
        }
        
        internal static string HEADER_UPLOADALL_CHART {
            get {
                return ResourceManager.GetString("HEADER_UPLOADALL_CHART", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_ALLASIDO {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_ALLASIDO", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_APANAP {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_APANAP", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_BETEG {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_BETEG", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_CSUSZTATAS {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_CSUSZTATAS", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_EGYEB {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_EGYEB", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_FIZ_NELKUL {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_FIZ_NELKUL", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_GYERMEK_GOND {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_GYERMEK_GOND", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_HIANYZO_KORONG {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_HIANYZO_KORONG", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_IGAZOLATLAN {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_IGAZOLATLAN", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_IGAZOLT_TAVOLLET {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_IGAZOLT_TAVOLLET", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_KULFOLD {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_KULFOLD", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_MUNKA_MASHOL {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_MUNKA_MASHOL", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_MUNKAIDO_KEDV_SZAKSZ {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_MUNKAIDO_KEDV_SZAKSZ", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_MUNKAIDO_KEDV_TELJ {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_MUNKAIDO_KEDV_TELJ", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_NORMAL {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_NORMAL", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_PIHENONAP {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_PIHENONAP", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_POT {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_POT", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_RENDKIVULI {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_RENDKIVULI", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_SZABADNAP {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_SZABADNAP", resourceCulture);
            }
        }
        
        internal static string HOLIDAYTYPE_SZUL {
            get {
                return ResourceManager.GetString("HOLIDAYTYPE_SZUL", resourceCulture);
            }
        }
        
        internal static string INFO_ADD_NEW_DRIVER {
            get {
                return ResourceManager.GetString("INFO_ADD_NEW_DRIVER", resourceCulture);
            }
        }
        
        internal static string INFO_ADD_NEW_VEHICLE {
            get {
                return ResourceManager.GetString("INFO_ADD_NEW_VEHICLE", resourceCulture);
            }
        }
        
        internal static string INFO_AUTOMATIC_STORING {
            get {
                return ResourceManager.GetString("INFO_AUTOMATIC_STORING", resourceCulture);
            }
        }
        
        internal static string INFO_FASTINPUTMODE {
            get {
                return ResourceManager.GetString("INFO_FASTINPUTMODE", resourceCulture);
            }
        }
        
        internal static string INFO_MODIFY_DRIVER_DATA {
            get {
                return ResourceManager.GetString("INFO_MODIFY_DRIVER_DATA", resourceCulture);
            }
        }
        
        internal static string INFO_MODIFY_VEHICLE_DATA {
            get {
                return ResourceManager.GetString("INFO_MODIFY_VEHICLE_DATA", resourceCulture);
            }
        }
        
        internal static string INFO_NO_NEW_VERSION {
            get {
                return ResourceManager.GetString("INFO_NO_NEW_VERSION", resourceCulture);
            }
        }
        
        internal static string INFO_NODISC_PROCESSING {
            get {
                return ResourceManager.GetString("INFO_NODISC_PROCESSING", resourceCulture);
            }
        }
        
        internal static string INFO_PAPER_DETECT {
            get {
                return ResourceManager.GetString("INFO_PAPER_DETECT", resourceCulture);
            }
        }
        
        internal static string INFO_RESTART_PROGRAM {
            get {
                return ResourceManager.GetString("INFO_RESTART_PROGRAM", resourceCulture);
            }
        }
        
        internal static string INFO_SCANNERMODE {
            get {
                return ResourceManager.GetString("INFO_SCANNERMODE", resourceCulture);
            }
        }
        
        internal static string INFO_SCANNERMODE_LOCALSTORING {
            get {
                return ResourceManager.GetString("INFO_SCANNERMODE_LOCALSTORING", resourceCulture);
            }
        }
        
        internal static string INFO_SCANNERMODE_SERVERSTORING {
            get {
                return ResourceManager.GetString("INFO_SCANNERMODE_SERVERSTORING", resourceCulture);
            }
        }
        
        internal static string INFO_START_PROCESSING {
            get {
                return ResourceManager.GetString("INFO_START_PROCESSING", resourceCulture);
            }
        }
        
        internal static string INFO_UPLOAD_DATA {
            get {
                return ResourceManager.GetString("INFO_UPLOAD_DATA", resourceCulture);
            }
        }
        
        internal static string INFO_UPLOAD_FAIL {
            get {
                return ResourceManager.GetString("INFO_UPLOAD_FAIL", resourceCulture);
            }
        }
        
        internal static string INFO_UPLOADED {
            get {
                return ResourceManager.GetString("INFO_UPLOADED", resourceCulture);
            }
        }
        
        internal static string MODE_ALONE {
            get {
                return ResourceManager.GetString("MODE_ALONE", resourceCulture);
            }
        }
        
        internal static string MODE_CREW {
            get {
                return ResourceManager.GetString("MODE_CREW", resourceCulture);
            }
        }
        
        internal static string QUEASTION_SUSPICIOUS_DRIVERNAME_IN_CSV {
            get {
                return ResourceManager.GetString("QUEASTION_SUSPICIOUS_DRIVERNAME_IN_CSV", resourceCulture);
            }
        }
        
        internal static string QUESTION_BAD_CSV_LINE {
            get {
                return ResourceManager.GetString("QUESTION_BAD_CSV_LINE", resourceCulture);
            }
        }
        
        internal static string QUESTION_DEL_DELEGACY {
            get {
                return ResourceManager.GetString("QUESTION_DEL_DELEGACY", resourceCulture);
            }
        }
        
        internal static string QUESTION_DEL_DEUTSCHLAND {
            get {
                return ResourceManager.GetString("QUESTION_DEL_DEUTSCHLAND", resourceCulture);
            }
        }
        
        internal static string QUESTION_DELETE_CHART {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_CHART", resourceCulture);
            }
        }
        
        internal static string QUESTION_DELETE_CHART_YET {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_CHART_YET", resourceCulture);
            }
        }
        
        internal static string QUESTION_DELETE_COMMENT {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_COMMENT", resourceCulture);
            }
        }
        
        internal static string QUESTION_DELETE_LOCATION {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_LOCATION", resourceCulture);
            }
        }
        
        internal static string QUESTION_DELETE_TERMID {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_TERMID", resourceCulture);
            }
        }
        
        internal static string QUESTION_DELETE_TRAILER {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_TRAILER", resourceCulture);
            }
        }
        
        internal static string QUESTION_DELETEALL_CHART {
            get {
                return ResourceManager.GetString("QUESTION_DELETEALL_CHART", resourceCulture);
            }
        }
        
        internal static string QUESTION_EMPTYDISC {
            get {
                return ResourceManager.GetString("QUESTION_EMPTYDISC", resourceCulture);
            }
        }
        
        internal static string QUESTION_EXIT {
            get {
                return ResourceManager.GetString("QUESTION_EXIT", resourceCulture);
            }
        }
        
        internal static string QUESTION_LOAD_ORIGINAL_CHART {
            get {
                return ResourceManager.GetString("QUESTION_LOAD_ORIGINAL_CHART", resourceCulture);
            }
        }
        
        internal static string QUESTION_MARKAS12HOUR {
            get {
                return ResourceManager.GetString("QUESTION_MARKAS12HOUR", resourceCulture);
            }
        }
        
        internal static string QUESTION_NEW_VERSION {
            get {
                return ResourceManager.GetString("QUESTION_NEW_VERSION", resourceCulture);
            }
        }
        
        internal static string QUESTION_NOT_FILLED {
            get {
                return ResourceManager.GetString("QUESTION_NOT_FILLED", resourceCulture);
            }
        }
        
        internal static string QUESTION_SENDBACK_CHART {
            get {
                return ResourceManager.GetString("QUESTION_SENDBACK_CHART", resourceCulture);
            }
        }
        
        internal static string QUESTION_SENDBACK_CHART_YET {
            get {
                return ResourceManager.GetString("QUESTION_SENDBACK_CHART_YET", resourceCulture);
            }
        }
        
        internal static string QUESTION_START_GETRAW {
            get {
                return ResourceManager.GetString("QUESTION_START_GETRAW", resourceCulture);
            }
        }
        
        internal static string QUESTION_START_PROCESSING {
            get {
                return ResourceManager.GetString("QUESTION_START_PROCESSING", resourceCulture);
            }
        }
        
        internal static string QUESTION_UPLOAD_CHART {
            get {
                return ResourceManager.GetString("QUESTION_UPLOAD_CHART", resourceCulture);
            }
        }
        
        internal static string QUESTION_UPLOADALL_CHART {
            get {
                return ResourceManager.GetString("QUESTION_UPLOADALL_CHART", resourceCulture);
            }
        }
        
        internal static string REQUEST_CALIBRATION {
            get {
                return ResourceManager.GetString("REQUEST_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string SHORTNAME_FRIDAY {
            get {
                return ResourceManager.GetString("SHORTNAME_FRIDAY", resourceCulture);
            }
        }
        
        internal static string SHORTNAME_MONDAY {
            get {
                return ResourceManager.GetString("SHORTNAME_MONDAY", resourceCulture);
            }
        }
        
        internal static string SHORTNAME_SATURDAY {
            get {
                return ResourceManager.GetString("SHORTNAME_SATURDAY", resourceCulture);
            }
        }
        
        internal static string SHORTNAME_SUNDAY {
            get {
                return ResourceManager.GetString("SHORTNAME_SUNDAY", resourceCulture);
            }
        }
        
        internal static string SHORTNAME_THURSDAY {
            get {
                return ResourceManager.GetString("SHORTNAME_THURSDAY", resourceCulture);
            }
        }
        
        internal static string SHORTNAME_TUESDAY {
            get {
                return ResourceManager.GetString("SHORTNAME_TUESDAY", resourceCulture);
            }
        }
        
        internal static string SHORTNAME_WEDNESDAY {
            get {
                return ResourceManager.GetString("SHORTNAME_WEDNESDAY", resourceCulture);
            }
        }
        
        internal static string STATUS_APPLICATION_INITIALISATION {
            get {
                return ResourceManager.GetString("STATUS_APPLICATION_INITIALISATION", resourceCulture);
            }
        }
        
        internal static string STATUS_CALIBRATION {
            get {
                return ResourceManager.GetString("STATUS_CALIBRATION", resourceCulture);
            }
        }
        
        internal static string STATUS_CONVERTING_SCANNED_DATA {
            get {
                return ResourceManager.GetString("STATUS_CONVERTING_SCANNED_DATA", resourceCulture);
            }
        }
        
        internal static string STATUS_GETRAW {
            get {
                return ResourceManager.GetString("STATUS_GETRAW", resourceCulture);
            }
        }
        
        internal static string STATUS_GETRAW_FAIL {
            get {
                return ResourceManager.GetString("STATUS_GETRAW_FAIL", resourceCulture);
            }
        }
        
        internal static string STATUS_GETRAW_FINISHED {
            get {
                return ResourceManager.GetString("STATUS_GETRAW_FINISHED", resourceCulture);
            }
        }
        
        internal static string STATUS_LOADING_CALIBRATION_IMAGE {
            get {
                return ResourceManager.GetString("STATUS_LOADING_CALIBRATION_IMAGE", resourceCulture);
            }
        }
        
        internal static string STATUS_READING_TEST_DATA {
            get {
                return ResourceManager.GetString("STATUS_READING_TEST_DATA", resourceCulture);
            }
        }
        
        internal static string STATUS_RESAVE_DISC {
            get {
                return ResourceManager.GetString("STATUS_RESAVE_DISC", resourceCulture);
            }
        }
        
        internal static string STATUS_RESEARCH_EVENTS_ON_DISC {
            get {
                return ResourceManager.GetString("STATUS_RESEARCH_EVENTS_ON_DISC", resourceCulture);
            }
        }
        
        internal static string STATUS_SAVE_DISC {
            get {
                return ResourceManager.GetString("STATUS_SAVE_DISC", resourceCulture);
            }
        }
        
        internal static string STATUS_SCANNING {
            get {
                return ResourceManager.GetString("STATUS_SCANNING", resourceCulture);
            }
        }
        
        internal static string STATUS_SEARCH_DISCS {
            get {
                return ResourceManager.GetString("STATUS_SEARCH_DISCS", resourceCulture);
            }
        }
        
        internal static string STATUS_SEARCH_EVENTS_ON_DISC {
            get {
                return ResourceManager.GetString("STATUS_SEARCH_EVENTS_ON_DISC", resourceCulture);
            }
        }
        
        internal static string STATUS_WAITING_APPLICATION_INITIALISATION {
            get {
                return ResourceManager.GetString("STATUS_WAITING_APPLICATION_INITIALISATION", resourceCulture);
            }
        }
        
        internal static string TEMPLATE_CREATE {
            get {
                return ResourceManager.GetString("TEMPLATE_CREATE", resourceCulture);
            }
        }
        
        internal static string TEMPLATE_NAME {
            get {
                return ResourceManager.GetString("TEMPLATE_NAME", resourceCulture);
            }
        }
        
        internal static string TEST_STRING_RESOURCES {
            get {
                return ResourceManager.GetString("TEST_STRING_RESOURCES", resourceCulture);
            }
        }
        
        internal static string WARNING_BAD_CSV {
            get {
                return ResourceManager.GetString("WARNING_BAD_CSV", resourceCulture);
            }
        }
        
        internal static string WARNING_BAD_CSV_LINE {
            get {
                return ResourceManager.GetString("WARNING_BAD_CSV_LINE", resourceCulture);
            }
        }
        
        internal static string WARNING_CANNOT_DELETE_WHILE_UPLOADING {
            get {
                return ResourceManager.GetString("WARNING_CANNOT_DELETE_WHILE_UPLOADING", resourceCulture);
            }
        }
        
        internal static string WARNING_DAYLIGHT {
            get {
                return ResourceManager.GetString("WARNING_DAYLIGHT", resourceCulture);
            }
        }
        
        internal static string WARNING_DUPLICATE_NAME {
            get {
                return ResourceManager.GetString("WARNING_DUPLICATE_NAME", resourceCulture);
            }
        }
        
        internal static string WARNING_DUPLICATE_VEHICLE {
            get {
                return ResourceManager.GetString("WARNING_DUPLICATE_VEHICLE", resourceCulture);
            }
        }
        
        internal static string WARNING_DUPLICATED_DAYS {
            get {
                return ResourceManager.GetString("WARNING_DUPLICATED_DAYS", resourceCulture);
            }
        }
        
        internal static string WARNING_FUNCTION_NOTAVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_FUNCTION_NOTAVAILABLE", resourceCulture);
            }
        }
        
        internal static string WARNING_FUTURE_DATE {
            get {
                return ResourceManager.GetString("WARNING_FUTURE_DATE", resourceCulture);
            }
        }
        
        internal static string WARNING_INCONSISTENTKM {
            get {
                return ResourceManager.GetString("WARNING_INCONSISTENTKM", resourceCulture);
            }
        }
        
        internal static string WARNING_INCORRECT_DATA {
            get {
                return ResourceManager.GetString("WARNING_INCORRECT_DATA", resourceCulture);
            }
        }
        
        internal static string WARNING_INVALID_DRIVER_ID {
            get {
                return ResourceManager.GetString("WARNING_INVALID_DRIVER_ID", resourceCulture);
            }
        }
        
        internal static string WARNING_INVALID_DRIVERID {
            get {
                return ResourceManager.GetString("WARNING_INVALID_DRIVERID", resourceCulture);
            }
        }
        
        internal static string WARNING_INVALID_TERMINAL_ID {
            get {
                return ResourceManager.GetString("WARNING_INVALID_TERMINAL_ID", resourceCulture);
            }
        }
        
        internal static string WARNING_LIST_EVENTS_ATLEAST_TWO {
            get {
                return ResourceManager.GetString("WARNING_LIST_EVENTS_ATLEAST_TWO", resourceCulture);
            }
        }
        
        internal static string WARNING_LIST_EVENTS_INC_TIME {
            get {
                return ResourceManager.GetString("WARNING_LIST_EVENTS_INC_TIME", resourceCulture);
            }
        }
        
        internal static string WARNING_LIST_EVENTS_LONG_WORK {
            get {
                return ResourceManager.GetString("WARNING_LIST_EVENTS_LONG_WORK", resourceCulture);
            }
        }
        
        internal static string WARNING_LIST_EVENTS_MISSING_TYPE {
            get {
                return ResourceManager.GetString("WARNING_LIST_EVENTS_MISSING_TYPE", resourceCulture);
            }
        }
        
        internal static string WARNING_LIST_EVENTS_NEED_BREAK {
            get {
                return ResourceManager.GetString("WARNING_LIST_EVENTS_NEED_BREAK", resourceCulture);
            }
        }
        
        internal static string WARNING_NO_BEGINWORK {
            get {
                return ResourceManager.GetString("WARNING_NO_BEGINWORK", resourceCulture);
            }
        }
        
        internal static string WARNING_NO_ENDWORK {
            get {
                return ResourceManager.GetString("WARNING_NO_ENDWORK", resourceCulture);
            }
        }
        
        internal static string WARNING_NO_EVENT {
            get {
                return ResourceManager.GetString("WARNING_NO_EVENT", resourceCulture);
            }
        }
        
        internal static string WARNING_NO_REST {
            get {
                return ResourceManager.GetString("WARNING_NO_REST", resourceCulture);
            }
        }
        
        internal static string WARNING_NOPGPSDATA {
            get {
                return ResourceManager.GetString("WARNING_NOPGPSDATA", resourceCulture);
            }
        }
        
        internal static string WARNING_NOPGPSEVENT {
            get {
                return ResourceManager.GetString("WARNING_NOPGPSEVENT", resourceCulture);
            }
        }
        
        internal static string WARNING_NOT_FILLED {
            get {
                return ResourceManager.GetString("WARNING_NOT_FILLED", resourceCulture);
            }
        }
        
        internal static string WARNING_OVERLAP {
            get {
                return ResourceManager.GetString("WARNING_OVERLAP", resourceCulture);
            }
        }
        
        internal static string WARNING_OVERLAPKM {
            get {
                return ResourceManager.GetString("WARNING_OVERLAPKM", resourceCulture);
            }
        }
        
        internal static string WARNING_OVERLAPONDISK {
            get {
                return ResourceManager.GetString("WARNING_OVERLAPONDISK", resourceCulture);
            }
        }
        
        internal static string WARNING_SELECTED_DAYONE {
            get {
                return ResourceManager.GetString("WARNING_SELECTED_DAYONE", resourceCulture);
            }
        }
        
        internal static string WARNING_SELECTED_DAYS {
            get {
                return ResourceManager.GetString("WARNING_SELECTED_DAYS", resourceCulture);
            }
        }
        
        internal static string WARNING_SELECTED_DRIVER {
            get {
                return ResourceManager.GetString("WARNING_SELECTED_DRIVER", resourceCulture);
            }
        }
        
        internal static string WARNING_SIMILAR_VEHICLE {
            get {
                return ResourceManager.GetString("WARNING_SIMILAR_VEHICLE", resourceCulture);
            }
        }
        
        internal static string WARNING_SUSPICIOUS_DRIVERNAME_IN_CSV {
            get {
                return ResourceManager.GetString("WARNING_SUSPICIOUS_DRIVERNAME_IN_CSV", resourceCulture);
            }
        }
        
        internal static string WARNING_TOO_MANY_SELECTION {
            get {
                return ResourceManager.GetString("WARNING_TOO_MANY_SELECTION", resourceCulture);
            }
        }
        
        internal static string WARNING_TOOLONG_CONTINUOUSLYDRIVING {
            get {
                return ResourceManager.GetString("WARNING_TOOLONG_CONTINUOUSLYDRIVING", resourceCulture);
            }
        }
        
        internal static string WARNING_TOOLONG_DAILYDRIVING {
            get {
                return ResourceManager.GetString("WARNING_TOOLONG_DAILYDRIVING", resourceCulture);
            }
        }
        
        internal static string WARNING_TOOLONG_WORKDAY {
            get {
                return ResourceManager.GetString("WARNING_TOOLONG_WORKDAY", resourceCulture);
            }
        }
        
        internal static string WARNING_TOOMANY_AVAILABILITY {
            get {
                return ResourceManager.GetString("WARNING_TOOMANY_AVAILABILITY", resourceCulture);
            }
        }
        
        internal static string WARNING_TOOSHORT_REST_AFTER {
            get {
                return ResourceManager.GetString("WARNING_TOOSHORT_REST_AFTER", resourceCulture);
            }
        }
        
        internal static string WARNING_TOOSHORT_REST_BEFORE {
            get {
                return ResourceManager.GetString("WARNING_TOOSHORT_REST_BEFORE", resourceCulture);
            }
        }
        
        internal static string WARNING_UPLOADALL_CHART {
            get {
                return ResourceManager.GetString("WARNING_UPLOADALL_CHART", resourceCulture);
            }
        }
    }
}
