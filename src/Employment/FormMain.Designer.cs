namespace Employment
{
	partial class FormMain
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls of the main window and wires their events.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerCalendarHoliday = new System.Windows.Forms.Timer(this.components);
			this.timerCalendarDataEntry = new System.Windows.Forms.Timer(this.components);
			this.timerCalendarDelegacy = new System.Windows.Forms.Timer(this.components);
			this.timerCalendarDeutschland = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialogCsv = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialogCsv = new System.Windows.Forms.OpenFileDialog();
			this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addDriverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSimilarName = new System.Windows.Forms.ToolStripMenuItem();
			this.sendLogFilesByMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addEventsFromCsvFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addEventsFromCsvFile30minWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addEventFromDailySummaryExcelFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItemModifyJoinDate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemModifyJoinDateAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemExitDriver = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemExitDriverAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemRevokeDriverExit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSetOutsider = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemRevokeOutsider = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripJoinExit = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuStripGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.createDelegacyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.modifyDelegacyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripDelegacy = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.checkMissingDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportCsvDriversWithStaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportCsvDriversWithStaysEveryLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pdfSelectedDriverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pdfSelectedDriverEveryLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pdfEveryDriverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pdfDriversWithStaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pdfDriversWithStaysEveryLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pdfEveryDriverFileEachToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pdfDriversWithStaysFileEachToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pdfDriversWithStaysEveryLineFileEachToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripExportDeutschlandToCsv = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripLabelTemplateName = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButtonDeleteTemplate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSplitButtonGroups = new System.Windows.Forms.ToolStripSplitButton();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageJoinExit = new System.Windows.Forms.TabPage();
			this.tabPageHoliday = new System.Windows.Forms.TabPage();
			this.tabPageDataEntry = new System.Windows.Forms.TabPage();
			this.tabPageDelegacy = new System.Windows.Forms.TabPage();
			this.tabPageDeutschland = new System.Windows.Forms.TabPage();
			this.listViewJoinExit = new System.Windows.Forms.ListView();
			this.checkBoxNormalJoin = new System.Windows.Forms.CheckBox();
			this.checkBoxExitedJoin = new System.Windows.Forms.CheckBox();
			this.checkBoxOutsiderJoin = new System.Windows.Forms.CheckBox();
			this.checkBoxNoEntryDataJoin = new System.Windows.Forms.CheckBox();
			this.listViewHoliday = new System.Windows.Forms.ListView();
			this.checkBoxExitedHoliday = new System.Windows.Forms.CheckBox();
			this.checkBoxNoEntryDataHoliday = new System.Windows.Forms.CheckBox();
			this.formcalendar_holiday = new Employment.FormCalendar();
			this.listViewDataEntry = new System.Windows.Forms.ListView();
			this.checkBoxExitedDataEntry = new System.Windows.Forms.CheckBox();
			this.checkBoxNoEntryDataDataEntry = new System.Windows.Forms.CheckBox();
			this.formcalendar_dataentry = new Employment.FormCalendar();
			this.listViewDelegacy = new System.Windows.Forms.ListView();
			this.checkBoxExitedDelegacy = new System.Windows.Forms.CheckBox();
			this.checkBoxNoEntryDataDelegacy = new System.Windows.Forms.CheckBox();
			this.formcalendar_delegacy = new Employment.FormCalendar();
			this.listViewDeutschland = new System.Windows.Forms.ListView();
			this.checkBoxExitedDeutschland = new System.Windows.Forms.CheckBox();
			this.checkBoxNoEntryDataDeutschland = new System.Windows.Forms.CheckBox();
			this.formcalendar_deutschland = new Employment.FormCalendar();
			this.comboBoxHolidayType = new System.Windows.Forms.ComboBox();
			this.panelEventsDataEntry = new System.Windows.Forms.Panel();
			this.dateTimePickerEvent01 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType01 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent01 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent01 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent02 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType02 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent02 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent02 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent03 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType03 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent03 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent03 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent04 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType04 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent04 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent04 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent05 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType05 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent05 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent05 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent06 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType06 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent06 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent06 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent07 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType07 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent07 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent07 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent08 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType08 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent08 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent08 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent09 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType09 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent09 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent09 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent10 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType10 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent10 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent10 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent11 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType11 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent11 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent11 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent12 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType12 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent12 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent12 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent13 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType13 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent13 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent13 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent14 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType14 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent14 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent14 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent15 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType15 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent15 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent15 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent16 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType16 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent16 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent16 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent17 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType17 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent17 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent17 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent18 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType18 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent18 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent18 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent19 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType19 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent19 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent19 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent20 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType20 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent20 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent20 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent21 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType21 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent21 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent21 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent22 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType22 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent22 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent22 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent23 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType23 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent23 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent23 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent24 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType24 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent24 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent24 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent25 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType25 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent25 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent25 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent26 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType26 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent26 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent26 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent27 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType27 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent27 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent27 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent28 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType28 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent28 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent28 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent29 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType29 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent29 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent29 = new System.Windows.Forms.Button();
			this.dateTimePickerEvent30 = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEventType30 = new System.Windows.Forms.ComboBox();
			this.buttonAddEvent30 = new System.Windows.Forms.Button();
			this.buttonDeleteEvent30 = new System.Windows.Forms.Button();
			this.buttonUploadEvents = new System.Windows.Forms.Button();
			this.labelFillEventsFromGps = new System.Windows.Forms.Label();
			this.listViewDelegacyItems = new System.Windows.Forms.ListView();
			this.listViewDelegacyItemDetail = new System.Windows.Forms.ListView();
			this.labelDailyCharge = new System.Windows.Forms.Label();
			this.numericUpDownDailyCharge = new System.Windows.Forms.NumericUpDown();
			this.checkBox8Hour = new System.Windows.Forms.CheckBox();
			this.labelLimitInX = new System.Windows.Forms.Label();
			this.numericUpDownLimitInX = new System.Windows.Forms.NumericUpDown();
			this.comboBoxCountry = new System.Windows.Forms.ComboBox();
			this.labelLimitInCardOut = new System.Windows.Forms.Label();
			this.numericUpDownLimitInCardOut = new System.Windows.Forms.NumericUpDown();
			this.labelMinLongWork = new System.Windows.Forms.Label();
			this.numericUpDownMinLongWork = new System.Windows.Forms.NumericUpDown();
			this.checkBoxAutomaticLoadingDetection = new System.Windows.Forms.CheckBox();
			this.labelLoadingsCsv = new System.Windows.Forms.Label();
			this.textBoxLoadingsCsv = new System.Windows.Forms.TextBox();
			this.buttonOpenLoadingsCsv = new System.Windows.Forms.Button();
			this.buttonClearLoadingsCsv = new System.Windows.Forms.Button();
			this.listViewDeutschlandItems = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// timerCalendarHoliday
			// 
			this.timerCalendarHoliday.Interval = 500;
			this.timerCalendarHoliday.Tick += new System.EventHandler(this.timerCalendarHoliday_Tick);
			// 
			// timerCalendarDataEntry
			// 
			this.timerCalendarDataEntry.Interval = 500;
			this.timerCalendarDataEntry.Tick += new System.EventHandler(this.timerCalendarDataEntry_Tick);
			// 
			// timerCalendarDelegacy
			// 
			this.timerCalendarDelegacy.Interval = 500;
			this.timerCalendarDelegacy.Tick += new System.EventHandler(this.timerCalendarDelegacy_Tick);
			// 
			// timerCalendarDeutschland
			// 
			this.timerCalendarDeutschland.Interval = 500;
			this.timerCalendarDeutschland.Tick += new System.EventHandler(this.timerCalendarDeutschland_Tick);
			// 
			// saveFileDialogCsv
			// 
			this.saveFileDialogCsv.DefaultExt = "csv";
			this.saveFileDialogCsv.Filter = "CSV (*.csv)|*.csv|All files (*.*)|*.*";
			// 
			// openFileDialogCsv
			// 
			this.openFileDialogCsv.Filter = "CSV (*.csv)|*.csv|All files (*.*)|*.*";
			// 
			// programToolStripMenuItem
			// 
			this.programToolStripMenuItem.Name = "programToolStripMenuItem";
			this.programToolStripMenuItem.Text = "&Program";
			// 
			// addDriverToolStripMenuItem
			// 
			this.addDriverToolStripMenuItem.Name = "addDriverToolStripMenuItem";
			this.addDriverToolStripMenuItem.Text = "&Add driver...";
			this.addDriverToolStripMenuItem.Click += new System.EventHandler(this.addDriverToolStripMenuItem_Click);
			// 
			// ToolStripMenuItemSimilarName
			// 
			this.ToolStripMenuItemSimilarName.Name = "ToolStripMenuItemSimilarName";
			this.ToolStripMenuItemSimilarName.Text = "&Mark similar names";
			this.ToolStripMenuItemSimilarName.CheckOnClick = true;
			this.ToolStripMenuItemSimilarName.Click += new System.EventHandler(this.ToolStripMenuItemSimilarName_Click);
			// 
			// sendLogFilesByMailToolStripMenuItem
			// 
			this.sendLogFilesByMailToolStripMenuItem.Name = "sendLogFilesByMailToolStripMenuItem";
			this.sendLogFilesByMailToolStripMenuItem.Text = "&Send log files by mail";
			this.sendLogFilesByMailToolStripMenuItem.Click += new System.EventHandler(this.sendLogFilesByMailToolStripMenuItem_Click);
			// 
			// addEventsToolStripMenuItem
			// 
			this.addEventsToolStripMenuItem.Name = "addEventsToolStripMenuItem";
			this.addEventsToolStripMenuItem.Text = "Add &events";
			// 
			// addEventsFromCsvFileToolStripMenuItem
			// 
			this.addEventsFromCsvFileToolStripMenuItem.Name = "addEventsFromCsvFileToolStripMenuItem";
			this.addEventsFromCsvFileToolStripMenuItem.Text = "From &CSV file...";
			this.addEventsFromCsvFileToolStripMenuItem.Click += new System.EventHandler(this.addEventsFromCsvFileToolStripMenuItem_Click);
			// 
			// addEventsFromCsvFile30minWorkToolStripMenuItem
			// 
			this.addEventsFromCsvFile30minWorkToolStripMenuItem.Name = "addEventsFromCsvFile30minWorkToolStripMenuItem";
			this.addEventsFromCsvFile30minWorkToolStripMenuItem.Text = "From CSV file, &30 min work...";
			this.addEventsFromCsvFile30minWorkToolStripMenuItem.Click += new System.EventHandler(this.addEventsFromCsvFile30minWorkToolStripMenuItem_Click);
			// 
			// addEventFromDailySummaryExcelFileToolStripMenuItem
			// 
			this.addEventFromDailySummaryExcelFileToolStripMenuItem.Name = "addEventFromDailySummaryExcelFileToolStripMenuItem";
			this.addEventFromDailySummaryExcelFileToolStripMenuItem.Text = "From daily summary &Excel file...";
			this.addEventFromDailySummaryExcelFileToolStripMenuItem.Click += new System.EventHandler(this.addEventFromDailySummaryExcelFileToolStripMenuItem_Click);
			this.programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addDriverToolStripMenuItem, this.ToolStripMenuItemSimilarName, this.sendLogFilesByMailToolStripMenuItem});
			this.addEventsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addEventsFromCsvFileToolStripMenuItem, this.addEventsFromCsvFile30minWorkToolStripMenuItem, this.addEventFromDailySummaryExcelFileToolStripMenuItem});
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.programToolStripMenuItem, this.addEventsToolStripMenuItem});
			this.menuStrip.Name = "menuStrip";
			// 
			// toolStripMenuItemModifyJoinDate
			// 
			this.toolStripMenuItemModifyJoinDate.Name = "toolStripMenuItemModifyJoinDate";
			this.toolStripMenuItemModifyJoinDate.Text = "Modify join date...";
			// 
			// toolStripMenuItemModifyJoinDateAll
			// 
			this.toolStripMenuItemModifyJoinDateAll.Name = "toolStripMenuItemModifyJoinDateAll";
			this.toolStripMenuItemModifyJoinDateAll.Text = "Modify join date of all selected...";
			// 
			// toolStripMenuItemExitDriver
			// 
			this.toolStripMenuItemExitDriver.Name = "toolStripMenuItemExitDriver";
			this.toolStripMenuItemExitDriver.Text = "Exit driver...";
			// 
			// toolStripMenuItemExitDriverAll
			// 
			this.toolStripMenuItemExitDriverAll.Name = "toolStripMenuItemExitDriverAll";
			this.toolStripMenuItemExitDriverAll.Text = "Exit all selected drivers...";
			// 
			// toolStripMenuItemRevokeDriverExit
			// 
			this.toolStripMenuItemRevokeDriverExit.Name = "toolStripMenuItemRevokeDriverExit";
			this.toolStripMenuItemRevokeDriverExit.Text = "Revoke exit";
			// 
			// toolStripMenuItemSetOutsider
			// 
			this.toolStripMenuItemSetOutsider.Name = "toolStripMenuItemSetOutsider";
			this.toolStripMenuItemSetOutsider.Text = "Set outsider";
			// 
			// toolStripMenuItemRevokeOutsider
			// 
			this.toolStripMenuItemRevokeOutsider.Name = "toolStripMenuItemRevokeOutsider";
			this.toolStripMenuItemRevokeOutsider.Text = "Revoke outsider";
			// 
			// contextMenuStripJoinExit
			// 
			this.contextMenuStripJoinExit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItemModifyJoinDate, this.toolStripMenuItemModifyJoinDateAll, this.toolStripMenuItemExitDriver, this.toolStripMenuItemExitDriverAll, this.toolStripMenuItemRevokeDriverExit, this.toolStripMenuItemSetOutsider, this.toolStripMenuItemRevokeOutsider});
			this.contextMenuStripJoinExit.Name = "contextMenuStripJoinExit";
			this.contextMenuStripJoinExit.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripJoinExit_Opening);
			// 
			// contextMenuStripGroups
			// 
			this.contextMenuStripGroups.Name = "contextMenuStripGroups";
			this.contextMenuStripGroups.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripGroups_ItemClicked);
			// 
			// createDelegacyToolStripMenuItem
			// 
			this.createDelegacyToolStripMenuItem.Name = "createDelegacyToolStripMenuItem";
			this.createDelegacyToolStripMenuItem.Text = "&Create posting...";
			this.createDelegacyToolStripMenuItem.Click += new System.EventHandler(this.createDelegacyToolStripMenuItem_Click);
			// 
			// modifyDelegacyToolStripMenuItem
			// 
			this.modifyDelegacyToolStripMenuItem.Name = "modifyDelegacyToolStripMenuItem";
			this.modifyDelegacyToolStripMenuItem.Text = "Complete &missing begin or end...";
			this.modifyDelegacyToolStripMenuItem.Click += new System.EventHandler(this.modifyDelegacyToolStripMenuItem_Click);
			// 
			// contextMenuStripDelegacy
			// 
			this.contextMenuStripDelegacy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.createDelegacyToolStripMenuItem, this.modifyDelegacyToolStripMenuItem});
			this.contextMenuStripDelegacy.Name = "contextMenuStripDelegacy";
			// 
			// checkMissingDataToolStripMenuItem
			// 
			this.checkMissingDataToolStripMenuItem.Name = "checkMissingDataToolStripMenuItem";
			this.checkMissingDataToolStripMenuItem.Text = "Check &missing data of every driver";
			this.checkMissingDataToolStripMenuItem.Click += new System.EventHandler(this.checkMissingDataToolStripMenuItem_Click);
			// 
			// exportCsvDriversWithStaysToolStripMenuItem
			// 
			this.exportCsvDriversWithStaysToolStripMenuItem.Name = "exportCsvDriversWithStaysToolStripMenuItem";
			this.exportCsvDriversWithStaysToolStripMenuItem.Text = "Export to CSV: drivers with stays";
			this.exportCsvDriversWithStaysToolStripMenuItem.Click += new System.EventHandler(this.exportCsvDriversWithStaysToolStripMenuItem_Click);
			// 
			// exportCsvDriversWithStaysEveryLineToolStripMenuItem
			// 
			this.exportCsvDriversWithStaysEveryLineToolStripMenuItem.Name = "exportCsvDriversWithStaysEveryLineToolStripMenuItem";
			this.exportCsvDriversWithStaysEveryLineToolStripMenuItem.Text = "Export to CSV: drivers with stays, every line";
			this.exportCsvDriversWithStaysEveryLineToolStripMenuItem.Click += new System.EventHandler(this.exportCsvDriversWithStaysEveryLineToolStripMenuItem_Click);
			// 
			// pdfSelectedDriverToolStripMenuItem
			// 
			this.pdfSelectedDriverToolStripMenuItem.Name = "pdfSelectedDriverToolStripMenuItem";
			this.pdfSelectedDriverToolStripMenuItem.Text = "PDF: selected driver";
			this.pdfSelectedDriverToolStripMenuItem.Click += new System.EventHandler(this.pdfSelectedDriverToolStripMenuItem_Click);
			// 
			// pdfSelectedDriverEveryLineToolStripMenuItem
			// 
			this.pdfSelectedDriverEveryLineToolStripMenuItem.Name = "pdfSelectedDriverEveryLineToolStripMenuItem";
			this.pdfSelectedDriverEveryLineToolStripMenuItem.Text = "PDF: selected driver, every line";
			this.pdfSelectedDriverEveryLineToolStripMenuItem.Click += new System.EventHandler(this.pdfSelectedDriverEveryLineToolStripMenuItem_Click);
			// 
			// pdfEveryDriverToolStripMenuItem
			// 
			this.pdfEveryDriverToolStripMenuItem.Name = "pdfEveryDriverToolStripMenuItem";
			this.pdfEveryDriverToolStripMenuItem.Text = "PDF: every driver";
			this.pdfEveryDriverToolStripMenuItem.Click += new System.EventHandler(this.pdfEveryDriverToolStripMenuItem_Click);
			// 
			// pdfDriversWithStaysToolStripMenuItem
			// 
			this.pdfDriversWithStaysToolStripMenuItem.Name = "pdfDriversWithStaysToolStripMenuItem";
			this.pdfDriversWithStaysToolStripMenuItem.Text = "PDF: drivers with stays";
			this.pdfDriversWithStaysToolStripMenuItem.Click += new System.EventHandler(this.pdfDriversWithStaysToolStripMenuItem_Click);
			// 
			// pdfDriversWithStaysEveryLineToolStripMenuItem
			// 
			this.pdfDriversWithStaysEveryLineToolStripMenuItem.Name = "pdfDriversWithStaysEveryLineToolStripMenuItem";
			this.pdfDriversWithStaysEveryLineToolStripMenuItem.Text = "PDF: drivers with stays, every line";
			this.pdfDriversWithStaysEveryLineToolStripMenuItem.Click += new System.EventHandler(this.pdfDriversWithStaysEveryLineToolStripMenuItem_Click);
			// 
			// pdfEveryDriverFileEachToolStripMenuItem
			// 
			this.pdfEveryDriverFileEachToolStripMenuItem.Name = "pdfEveryDriverFileEachToolStripMenuItem";
			this.pdfEveryDriverFileEachToolStripMenuItem.Text = "PDF: every driver, a file each";
			this.pdfEveryDriverFileEachToolStripMenuItem.Click += new System.EventHandler(this.pdfEveryDriverFileEachToolStripMenuItem_Click);
			// 
			// pdfDriversWithStaysFileEachToolStripMenuItem
			// 
			this.pdfDriversWithStaysFileEachToolStripMenuItem.Name = "pdfDriversWithStaysFileEachToolStripMenuItem";
			this.pdfDriversWithStaysFileEachToolStripMenuItem.Text = "PDF: drivers with stays, a file each";
			this.pdfDriversWithStaysFileEachToolStripMenuItem.Click += new System.EventHandler(this.pdfDriversWithStaysFileEachToolStripMenuItem_Click);
			// 
			// pdfDriversWithStaysEveryLineFileEachToolStripMenuItem
			// 
			this.pdfDriversWithStaysEveryLineFileEachToolStripMenuItem.Name = "pdfDriversWithStaysEveryLineFileEachToolStripMenuItem";
			this.pdfDriversWithStaysEveryLineFileEachToolStripMenuItem.Text = "PDF: drivers with stays, every line, a file each";
			this.pdfDriversWithStaysEveryLineFileEachToolStripMenuItem.Click += new System.EventHandler(this.pdfDriversWithStaysEveryLineFileEachToolStripMenuItem_Click);
			// 
			// contextMenuStripExportDeutschlandToCsv
			// 
			this.contextMenuStripExportDeutschlandToCsv.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.checkMissingDataToolStripMenuItem, this.exportCsvDriversWithStaysToolStripMenuItem, this.exportCsvDriversWithStaysEveryLineToolStripMenuItem, this.pdfSelectedDriverToolStripMenuItem, this.pdfSelectedDriverEveryLineToolStripMenuItem, this.pdfEveryDriverToolStripMenuItem, this.pdfDriversWithStaysToolStripMenuItem, this.pdfDriversWithStaysEveryLineToolStripMenuItem, this.pdfEveryDriverFileEachToolStripMenuItem, this.pdfDriversWithStaysFileEachToolStripMenuItem, this.pdfDriversWithStaysEveryLineFileEachToolStripMenuItem});
			this.contextMenuStripExportDeutschlandToCsv.Name = "contextMenuStripExportDeutschlandToCsv";
			this.contextMenuStripExportDeutschlandToCsv.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripExportDeutschlandToCsv_Opening);
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSplitButtonGroups, this.toolStripLabelTemplateName, this.toolStripButtonDeleteTemplate});
			this.toolStrip.Name = "toolStrip";
			this.toolStripLabelTemplateName.Name = "toolStripLabelTemplateName";
			this.toolStripButtonDeleteTemplate.Name = "toolStripButtonDeleteTemplate";
			this.toolStripButtonDeleteTemplate.Text = "Delete template";
			this.toolStripSplitButtonGroups.DropDown = this.contextMenuStripGroups;
			this.toolStripSplitButtonGroups.Name = "toolStripSplitButtonGroups";
			this.toolStripSplitButtonGroups.Text = "Groups";
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.toolStripStatusLabel});
			this.statusStrip.Name = "statusStrip";
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			// 
			// tabControl
			// 
			this.tabControl.Location = new System.Drawing.Point(0, 49);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(1184, 690);
			this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			// 
			// tabPageJoinExit
			// 
			this.tabPageJoinExit.Location = new System.Drawing.Point(4, 22);
			this.tabPageJoinExit.Name = "tabPageJoinExit";
			this.tabPageJoinExit.Size = new System.Drawing.Size(1176, 664);
			this.tabPageJoinExit.Text = "Join and exit";
			// 
			// tabPageHoliday
			// 
			this.tabPageHoliday.Location = new System.Drawing.Point(4, 22);
			this.tabPageHoliday.Name = "tabPageHoliday";
			this.tabPageHoliday.Size = new System.Drawing.Size(1176, 664);
			this.tabPageHoliday.Text = "Holiday";
			// 
			// tabPageDataEntry
			// 
			this.tabPageDataEntry.Location = new System.Drawing.Point(4, 22);
			this.tabPageDataEntry.Name = "tabPageDataEntry";
			this.tabPageDataEntry.Size = new System.Drawing.Size(1176, 664);
			this.tabPageDataEntry.Text = "Data entry";
			// 
			// tabPageDelegacy
			// 
			this.tabPageDelegacy.Location = new System.Drawing.Point(4, 22);
			this.tabPageDelegacy.Name = "tabPageDelegacy";
			this.tabPageDelegacy.Size = new System.Drawing.Size(1176, 664);
			this.tabPageDelegacy.Text = "Postings";
			// 
			// tabPageDeutschland
			// 
			this.tabPageDeutschland.Location = new System.Drawing.Point(4, 22);
			this.tabPageDeutschland.Name = "tabPageDeutschland";
			this.tabPageDeutschland.Size = new System.Drawing.Size(1176, 664);
			this.tabPageDeutschland.Text = "Work time by country";
			// 
			// listViewJoinExit
			// 
			this.listViewJoinExit.Location = new System.Drawing.Point(6, 36);
			this.listViewJoinExit.Name = "listViewJoinExit";
			this.listViewJoinExit.Size = new System.Drawing.Size(800, 620);
			this.listViewJoinExit.View = System.Windows.Forms.View.Details;
			this.listViewJoinExit.FullRowSelect = true;
			this.listViewJoinExit.HideSelection = false;
			this.listViewJoinExit.OwnerDraw = true;
			this.listViewJoinExit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.listViewJoinExit.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
			this.listViewJoinExit.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_DrawSubItem);
			this.listViewJoinExit.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewJoinExit_ColumnClick);
			this.listViewJoinExit.ContextMenuStrip = this.contextMenuStripJoinExit;
			this.listViewJoinExit.Columns.Add("Name", 220);
			this.listViewJoinExit.Columns.Add("Card", 140);
			this.listViewJoinExit.Columns.Add("Joined", 100);
			this.listViewJoinExit.Columns.Add("Exited", 100);
			this.listViewJoinExit.Columns.Add("Outsider", 70);
			this.listViewJoinExit.Columns.Add("Groups", 150);
			// 
			// checkBoxNormalJoin
			// 
			this.checkBoxNormalJoin.Location = new System.Drawing.Point(6, 8);
			this.checkBoxNormalJoin.Name = "checkBoxNormalJoin";
			this.checkBoxNormalJoin.Size = new System.Drawing.Size(150, 22);
			this.checkBoxNormalJoin.Text = "Normal";
			this.checkBoxNormalJoin.CheckedChanged += new System.EventHandler(this.checkBoxExitedJoin_CheckedChanged);
			// 
			// checkBoxExitedJoin
			// 
			this.checkBoxExitedJoin.Location = new System.Drawing.Point(166, 8);
			this.checkBoxExitedJoin.Name = "checkBoxExitedJoin";
			this.checkBoxExitedJoin.Size = new System.Drawing.Size(150, 22);
			this.checkBoxExitedJoin.Text = "Exited";
			this.checkBoxExitedJoin.CheckedChanged += new System.EventHandler(this.checkBoxExitedJoin_CheckedChanged);
			// 
			// checkBoxOutsiderJoin
			// 
			this.checkBoxOutsiderJoin.Location = new System.Drawing.Point(326, 8);
			this.checkBoxOutsiderJoin.Name = "checkBoxOutsiderJoin";
			this.checkBoxOutsiderJoin.Size = new System.Drawing.Size(150, 22);
			this.checkBoxOutsiderJoin.Text = "Outsiders";
			this.checkBoxOutsiderJoin.CheckedChanged += new System.EventHandler(this.checkBoxExitedJoin_CheckedChanged);
			// 
			// checkBoxNoEntryDataJoin
			// 
			this.checkBoxNoEntryDataJoin.Location = new System.Drawing.Point(486, 8);
			this.checkBoxNoEntryDataJoin.Name = "checkBoxNoEntryDataJoin";
			this.checkBoxNoEntryDataJoin.Size = new System.Drawing.Size(150, 22);
			this.checkBoxNoEntryDataJoin.Text = "No entry data";
			this.checkBoxNoEntryDataJoin.CheckedChanged += new System.EventHandler(this.checkBoxExitedJoin_CheckedChanged);
			// 
			// listViewHoliday
			// 
			this.listViewHoliday.Location = new System.Drawing.Point(6, 36);
			this.listViewHoliday.Name = "listViewHoliday";
			this.listViewHoliday.Size = new System.Drawing.Size(330, 620);
			this.listViewHoliday.View = System.Windows.Forms.View.Details;
			this.listViewHoliday.FullRowSelect = true;
			this.listViewHoliday.HideSelection = false;
			this.listViewHoliday.OwnerDraw = true;
			this.listViewHoliday.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.listViewHoliday.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
			this.listViewHoliday.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_DrawSubItem);
			this.listViewHoliday.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewHoliday_ColumnClick);
			this.listViewHoliday.SelectedIndexChanged += new System.EventHandler(this.listViewHoliday_SelectedIndexChanged);
			this.listViewHoliday.Columns.Add("Name", 200);
			this.listViewHoliday.Columns.Add("Card", 110);
			this.listViewHoliday.MultiSelect = false;
			// 
			// checkBoxExitedHoliday
			// 
			this.checkBoxExitedHoliday.Location = new System.Drawing.Point(6, 8);
			this.checkBoxExitedHoliday.Name = "checkBoxExitedHoliday";
			this.checkBoxExitedHoliday.Size = new System.Drawing.Size(150, 22);
			this.checkBoxExitedHoliday.Text = "Exited";
			this.checkBoxExitedHoliday.CheckedChanged += new System.EventHandler(this.checkBoxExitedHoliday_CheckedChanged);
			// 
			// checkBoxNoEntryDataHoliday
			// 
			this.checkBoxNoEntryDataHoliday.Location = new System.Drawing.Point(166, 8);
			this.checkBoxNoEntryDataHoliday.Name = "checkBoxNoEntryDataHoliday";
			this.checkBoxNoEntryDataHoliday.Size = new System.Drawing.Size(150, 22);
			this.checkBoxNoEntryDataHoliday.Text = "No entry data";
			this.checkBoxNoEntryDataHoliday.CheckedChanged += new System.EventHandler(this.checkBoxExitedHoliday_CheckedChanged);
			// 
			// formcalendar_holiday
			// 
			this.formcalendar_holiday.Location = new System.Drawing.Point(345, 36);
			this.formcalendar_holiday.Name = "formcalendar_holiday";
			this.formcalendar_holiday.Size = new System.Drawing.Size(260, 220);
			// 
			// listViewDataEntry
			// 
			this.listViewDataEntry.Location = new System.Drawing.Point(6, 36);
			this.listViewDataEntry.Name = "listViewDataEntry";
			this.listViewDataEntry.Size = new System.Drawing.Size(330, 620);
			this.listViewDataEntry.View = System.Windows.Forms.View.Details;
			this.listViewDataEntry.FullRowSelect = true;
			this.listViewDataEntry.HideSelection = false;
			this.listViewDataEntry.OwnerDraw = true;
			this.listViewDataEntry.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.listViewDataEntry.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
			this.listViewDataEntry.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_DrawSubItem);
			this.listViewDataEntry.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDataEntry_ColumnClick);
			this.listViewDataEntry.SelectedIndexChanged += new System.EventHandler(this.listViewDataEntry_SelectedIndexChanged);
			this.listViewDataEntry.Columns.Add("Name", 200);
			this.listViewDataEntry.Columns.Add("Card", 110);
			this.listViewDataEntry.MultiSelect = false;
			// 
			// checkBoxExitedDataEntry
			// 
			this.checkBoxExitedDataEntry.Location = new System.Drawing.Point(6, 8);
			this.checkBoxExitedDataEntry.Name = "checkBoxExitedDataEntry";
			this.checkBoxExitedDataEntry.Size = new System.Drawing.Size(150, 22);
			this.checkBoxExitedDataEntry.Text = "Exited";
			this.checkBoxExitedDataEntry.CheckedChanged += new System.EventHandler(this.checkBoxExitedDataEntry_CheckedChanged);
			// 
			// checkBoxNoEntryDataDataEntry
			// 
			this.checkBoxNoEntryDataDataEntry.Location = new System.Drawing.Point(166, 8);
			this.checkBoxNoEntryDataDataEntry.Name = "checkBoxNoEntryDataDataEntry";
			this.checkBoxNoEntryDataDataEntry.Size = new System.Drawing.Size(150, 22);
			this.checkBoxNoEntryDataDataEntry.Text = "No entry data";
			this.checkBoxNoEntryDataDataEntry.CheckedChanged += new System.EventHandler(this.checkBoxExitedDataEntry_CheckedChanged);
			// 
			// formcalendar_dataentry
			// 
			this.formcalendar_dataentry.Location = new System.Drawing.Point(345, 36);
			this.formcalendar_dataentry.Name = "formcalendar_dataentry";
			this.formcalendar_dataentry.Size = new System.Drawing.Size(260, 220);
			// 
			// listViewDelegacy
			// 
			this.listViewDelegacy.Location = new System.Drawing.Point(6, 36);
			this.listViewDelegacy.Name = "listViewDelegacy";
			this.listViewDelegacy.Size = new System.Drawing.Size(330, 620);
			this.listViewDelegacy.View = System.Windows.Forms.View.Details;
			this.listViewDelegacy.FullRowSelect = true;
			this.listViewDelegacy.HideSelection = false;
			this.listViewDelegacy.OwnerDraw = true;
			this.listViewDelegacy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.listViewDelegacy.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
			this.listViewDelegacy.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_DrawSubItem);
			this.listViewDelegacy.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDelegacy_ColumnClick);
			this.listViewDelegacy.SelectedIndexChanged += new System.EventHandler(this.listViewDelegacy_SelectedIndexChanged);
			this.listViewDelegacy.Columns.Add("Name", 200);
			this.listViewDelegacy.Columns.Add("Card", 110);
			this.listViewDelegacy.MultiSelect = false;
			// 
			// checkBoxExitedDelegacy
			// 
			this.checkBoxExitedDelegacy.Location = new System.Drawing.Point(6, 8);
			this.checkBoxExitedDelegacy.Name = "checkBoxExitedDelegacy";
			this.checkBoxExitedDelegacy.Size = new System.Drawing.Size(150, 22);
			this.checkBoxExitedDelegacy.Text = "Exited";
			this.checkBoxExitedDelegacy.CheckedChanged += new System.EventHandler(this.checkBoxExitedDelegacy_CheckedChanged);
			// 
			// checkBoxNoEntryDataDelegacy
			// 
			this.checkBoxNoEntryDataDelegacy.Location = new System.Drawing.Point(166, 8);
			this.checkBoxNoEntryDataDelegacy.Name = "checkBoxNoEntryDataDelegacy";
			this.checkBoxNoEntryDataDelegacy.Size = new System.Drawing.Size(150, 22);
			this.checkBoxNoEntryDataDelegacy.Text = "No entry data";
			this.checkBoxNoEntryDataDelegacy.CheckedChanged += new System.EventHandler(this.checkBoxExitedDelegacy_CheckedChanged);
			// 
			// formcalendar_delegacy
			// 
			this.formcalendar_delegacy.Location = new System.Drawing.Point(345, 36);
			this.formcalendar_delegacy.Name = "formcalendar_delegacy";
			this.formcalendar_delegacy.Size = new System.Drawing.Size(260, 220);
			// 
			// listViewDeutschland
			// 
			this.listViewDeutschland.Location = new System.Drawing.Point(6, 36);
			this.listViewDeutschland.Name = "listViewDeutschland";
			this.listViewDeutschland.Size = new System.Drawing.Size(330, 620);
			this.listViewDeutschland.View = System.Windows.Forms.View.Details;
			this.listViewDeutschland.FullRowSelect = true;
			this.listViewDeutschland.HideSelection = false;
			this.listViewDeutschland.OwnerDraw = true;
			this.listViewDeutschland.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.listViewDeutschland.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
			this.listViewDeutschland.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_DrawSubItem);
			this.listViewDeutschland.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDeutschland_ColumnClick);
			this.listViewDeutschland.SelectedIndexChanged += new System.EventHandler(this.listViewDeutschland_SelectedIndexChanged);
			this.listViewDeutschland.ContextMenuStrip = this.contextMenuStripExportDeutschlandToCsv;
			this.listViewDeutschland.Columns.Add("Name", 200);
			this.listViewDeutschland.Columns.Add("Card", 110);
			this.listViewDeutschland.MultiSelect = false;
			// 
			// checkBoxExitedDeutschland
			// 
			this.checkBoxExitedDeutschland.Location = new System.Drawing.Point(6, 8);
			this.checkBoxExitedDeutschland.Name = "checkBoxExitedDeutschland";
			this.checkBoxExitedDeutschland.Size = new System.Drawing.Size(150, 22);
			this.checkBoxExitedDeutschland.Text = "Exited";
			this.checkBoxExitedDeutschland.CheckedChanged += new System.EventHandler(this.checkBoxExitedDeutschland_CheckedChanged);
			// 
			// checkBoxNoEntryDataDeutschland
			// 
			this.checkBoxNoEntryDataDeutschland.Location = new System.Drawing.Point(166, 8);
			this.checkBoxNoEntryDataDeutschland.Name = "checkBoxNoEntryDataDeutschland";
			this.checkBoxNoEntryDataDeutschland.Size = new System.Drawing.Size(150, 22);
			this.checkBoxNoEntryDataDeutschland.Text = "No entry data";
			this.checkBoxNoEntryDataDeutschland.CheckedChanged += new System.EventHandler(this.checkBoxExitedDeutschland_CheckedChanged);
			// 
			// formcalendar_deutschland
			// 
			this.formcalendar_deutschland.Location = new System.Drawing.Point(345, 36);
			this.formcalendar_deutschland.Name = "formcalendar_deutschland";
			this.formcalendar_deutschland.Size = new System.Drawing.Size(260, 220);
			// 
			// comboBoxHolidayType
			// 
			this.comboBoxHolidayType.Location = new System.Drawing.Point(345, 266);
			this.comboBoxHolidayType.Name = "comboBoxHolidayType";
			this.comboBoxHolidayType.Size = new System.Drawing.Size(260, 21);
			this.comboBoxHolidayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// panelEventsDataEntry
			// 
			this.panelEventsDataEntry.Location = new System.Drawing.Point(615, 36);
			this.panelEventsDataEntry.Name = "panelEventsDataEntry";
			this.panelEventsDataEntry.Size = new System.Drawing.Size(290, 580);
			this.panelEventsDataEntry.AutoScroll = true;
			this.panelEventsDataEntry.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEventsDataEntry.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			// 
			// dateTimePickerEvent01
			// 
			this.dateTimePickerEvent01.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent01.Name = "dateTimePickerEvent01";
			this.dateTimePickerEvent01.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent01.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent01.CustomFormat = "HH:mm";
			this.dateTimePickerEvent01.ShowUpDown = true;
			// 
			// comboBoxEventType01
			// 
			this.comboBoxEventType01.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType01.Name = "comboBoxEventType01";
			this.comboBoxEventType01.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent01
			// 
			this.buttonAddEvent01.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent01.Name = "buttonAddEvent01";
			this.buttonAddEvent01.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent01.Text = "+";
			this.buttonAddEvent01.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent01
			// 
			this.buttonDeleteEvent01.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent01.Name = "buttonDeleteEvent01";
			this.buttonDeleteEvent01.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent01.Text = "-";
			this.buttonDeleteEvent01.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent02
			// 
			this.dateTimePickerEvent02.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent02.Name = "dateTimePickerEvent02";
			this.dateTimePickerEvent02.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent02.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent02.CustomFormat = "HH:mm";
			this.dateTimePickerEvent02.ShowUpDown = true;
			// 
			// comboBoxEventType02
			// 
			this.comboBoxEventType02.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType02.Name = "comboBoxEventType02";
			this.comboBoxEventType02.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType02.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent02
			// 
			this.buttonAddEvent02.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent02.Name = "buttonAddEvent02";
			this.buttonAddEvent02.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent02.Text = "+";
			this.buttonAddEvent02.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent02
			// 
			this.buttonDeleteEvent02.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent02.Name = "buttonDeleteEvent02";
			this.buttonDeleteEvent02.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent02.Text = "-";
			this.buttonDeleteEvent02.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent03
			// 
			this.dateTimePickerEvent03.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent03.Name = "dateTimePickerEvent03";
			this.dateTimePickerEvent03.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent03.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent03.CustomFormat = "HH:mm";
			this.dateTimePickerEvent03.ShowUpDown = true;
			// 
			// comboBoxEventType03
			// 
			this.comboBoxEventType03.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType03.Name = "comboBoxEventType03";
			this.comboBoxEventType03.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType03.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent03
			// 
			this.buttonAddEvent03.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent03.Name = "buttonAddEvent03";
			this.buttonAddEvent03.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent03.Text = "+";
			this.buttonAddEvent03.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent03
			// 
			this.buttonDeleteEvent03.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent03.Name = "buttonDeleteEvent03";
			this.buttonDeleteEvent03.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent03.Text = "-";
			this.buttonDeleteEvent03.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent04
			// 
			this.dateTimePickerEvent04.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent04.Name = "dateTimePickerEvent04";
			this.dateTimePickerEvent04.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent04.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent04.CustomFormat = "HH:mm";
			this.dateTimePickerEvent04.ShowUpDown = true;
			// 
			// comboBoxEventType04
			// 
			this.comboBoxEventType04.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType04.Name = "comboBoxEventType04";
			this.comboBoxEventType04.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType04.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent04
			// 
			this.buttonAddEvent04.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent04.Name = "buttonAddEvent04";
			this.buttonAddEvent04.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent04.Text = "+";
			this.buttonAddEvent04.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent04
			// 
			this.buttonDeleteEvent04.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent04.Name = "buttonDeleteEvent04";
			this.buttonDeleteEvent04.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent04.Text = "-";
			this.buttonDeleteEvent04.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent05
			// 
			this.dateTimePickerEvent05.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent05.Name = "dateTimePickerEvent05";
			this.dateTimePickerEvent05.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent05.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent05.CustomFormat = "HH:mm";
			this.dateTimePickerEvent05.ShowUpDown = true;
			// 
			// comboBoxEventType05
			// 
			this.comboBoxEventType05.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType05.Name = "comboBoxEventType05";
			this.comboBoxEventType05.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType05.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent05
			// 
			this.buttonAddEvent05.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent05.Name = "buttonAddEvent05";
			this.buttonAddEvent05.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent05.Text = "+";
			this.buttonAddEvent05.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent05
			// 
			this.buttonDeleteEvent05.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent05.Name = "buttonDeleteEvent05";
			this.buttonDeleteEvent05.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent05.Text = "-";
			this.buttonDeleteEvent05.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent06
			// 
			this.dateTimePickerEvent06.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent06.Name = "dateTimePickerEvent06";
			this.dateTimePickerEvent06.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent06.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent06.CustomFormat = "HH:mm";
			this.dateTimePickerEvent06.ShowUpDown = true;
			// 
			// comboBoxEventType06
			// 
			this.comboBoxEventType06.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType06.Name = "comboBoxEventType06";
			this.comboBoxEventType06.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType06.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent06
			// 
			this.buttonAddEvent06.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent06.Name = "buttonAddEvent06";
			this.buttonAddEvent06.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent06.Text = "+";
			this.buttonAddEvent06.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent06
			// 
			this.buttonDeleteEvent06.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent06.Name = "buttonDeleteEvent06";
			this.buttonDeleteEvent06.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent06.Text = "-";
			this.buttonDeleteEvent06.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent07
			// 
			this.dateTimePickerEvent07.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent07.Name = "dateTimePickerEvent07";
			this.dateTimePickerEvent07.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent07.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent07.CustomFormat = "HH:mm";
			this.dateTimePickerEvent07.ShowUpDown = true;
			// 
			// comboBoxEventType07
			// 
			this.comboBoxEventType07.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType07.Name = "comboBoxEventType07";
			this.comboBoxEventType07.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType07.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent07
			// 
			this.buttonAddEvent07.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent07.Name = "buttonAddEvent07";
			this.buttonAddEvent07.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent07.Text = "+";
			this.buttonAddEvent07.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent07
			// 
			this.buttonDeleteEvent07.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent07.Name = "buttonDeleteEvent07";
			this.buttonDeleteEvent07.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent07.Text = "-";
			this.buttonDeleteEvent07.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent08
			// 
			this.dateTimePickerEvent08.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent08.Name = "dateTimePickerEvent08";
			this.dateTimePickerEvent08.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent08.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent08.CustomFormat = "HH:mm";
			this.dateTimePickerEvent08.ShowUpDown = true;
			// 
			// comboBoxEventType08
			// 
			this.comboBoxEventType08.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType08.Name = "comboBoxEventType08";
			this.comboBoxEventType08.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType08.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent08
			// 
			this.buttonAddEvent08.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent08.Name = "buttonAddEvent08";
			this.buttonAddEvent08.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent08.Text = "+";
			this.buttonAddEvent08.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent08
			// 
			this.buttonDeleteEvent08.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent08.Name = "buttonDeleteEvent08";
			this.buttonDeleteEvent08.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent08.Text = "-";
			this.buttonDeleteEvent08.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent09
			// 
			this.dateTimePickerEvent09.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent09.Name = "dateTimePickerEvent09";
			this.dateTimePickerEvent09.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent09.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent09.CustomFormat = "HH:mm";
			this.dateTimePickerEvent09.ShowUpDown = true;
			// 
			// comboBoxEventType09
			// 
			this.comboBoxEventType09.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType09.Name = "comboBoxEventType09";
			this.comboBoxEventType09.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType09.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent09
			// 
			this.buttonAddEvent09.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent09.Name = "buttonAddEvent09";
			this.buttonAddEvent09.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent09.Text = "+";
			this.buttonAddEvent09.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent09
			// 
			this.buttonDeleteEvent09.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent09.Name = "buttonDeleteEvent09";
			this.buttonDeleteEvent09.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent09.Text = "-";
			this.buttonDeleteEvent09.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent10
			// 
			this.dateTimePickerEvent10.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent10.Name = "dateTimePickerEvent10";
			this.dateTimePickerEvent10.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent10.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent10.CustomFormat = "HH:mm";
			this.dateTimePickerEvent10.ShowUpDown = true;
			// 
			// comboBoxEventType10
			// 
			this.comboBoxEventType10.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType10.Name = "comboBoxEventType10";
			this.comboBoxEventType10.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent10
			// 
			this.buttonAddEvent10.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent10.Name = "buttonAddEvent10";
			this.buttonAddEvent10.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent10.Text = "+";
			this.buttonAddEvent10.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent10
			// 
			this.buttonDeleteEvent10.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent10.Name = "buttonDeleteEvent10";
			this.buttonDeleteEvent10.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent10.Text = "-";
			this.buttonDeleteEvent10.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent11
			// 
			this.dateTimePickerEvent11.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent11.Name = "dateTimePickerEvent11";
			this.dateTimePickerEvent11.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent11.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent11.CustomFormat = "HH:mm";
			this.dateTimePickerEvent11.ShowUpDown = true;
			// 
			// comboBoxEventType11
			// 
			this.comboBoxEventType11.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType11.Name = "comboBoxEventType11";
			this.comboBoxEventType11.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent11
			// 
			this.buttonAddEvent11.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent11.Name = "buttonAddEvent11";
			this.buttonAddEvent11.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent11.Text = "+";
			this.buttonAddEvent11.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent11
			// 
			this.buttonDeleteEvent11.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent11.Name = "buttonDeleteEvent11";
			this.buttonDeleteEvent11.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent11.Text = "-";
			this.buttonDeleteEvent11.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent12
			// 
			this.dateTimePickerEvent12.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent12.Name = "dateTimePickerEvent12";
			this.dateTimePickerEvent12.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent12.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent12.CustomFormat = "HH:mm";
			this.dateTimePickerEvent12.ShowUpDown = true;
			// 
			// comboBoxEventType12
			// 
			this.comboBoxEventType12.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType12.Name = "comboBoxEventType12";
			this.comboBoxEventType12.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent12
			// 
			this.buttonAddEvent12.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent12.Name = "buttonAddEvent12";
			this.buttonAddEvent12.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent12.Text = "+";
			this.buttonAddEvent12.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent12
			// 
			this.buttonDeleteEvent12.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent12.Name = "buttonDeleteEvent12";
			this.buttonDeleteEvent12.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent12.Text = "-";
			this.buttonDeleteEvent12.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent13
			// 
			this.dateTimePickerEvent13.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent13.Name = "dateTimePickerEvent13";
			this.dateTimePickerEvent13.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent13.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent13.CustomFormat = "HH:mm";
			this.dateTimePickerEvent13.ShowUpDown = true;
			// 
			// comboBoxEventType13
			// 
			this.comboBoxEventType13.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType13.Name = "comboBoxEventType13";
			this.comboBoxEventType13.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent13
			// 
			this.buttonAddEvent13.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent13.Name = "buttonAddEvent13";
			this.buttonAddEvent13.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent13.Text = "+";
			this.buttonAddEvent13.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent13
			// 
			this.buttonDeleteEvent13.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent13.Name = "buttonDeleteEvent13";
			this.buttonDeleteEvent13.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent13.Text = "-";
			this.buttonDeleteEvent13.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent14
			// 
			this.dateTimePickerEvent14.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent14.Name = "dateTimePickerEvent14";
			this.dateTimePickerEvent14.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent14.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent14.CustomFormat = "HH:mm";
			this.dateTimePickerEvent14.ShowUpDown = true;
			// 
			// comboBoxEventType14
			// 
			this.comboBoxEventType14.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType14.Name = "comboBoxEventType14";
			this.comboBoxEventType14.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent14
			// 
			this.buttonAddEvent14.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent14.Name = "buttonAddEvent14";
			this.buttonAddEvent14.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent14.Text = "+";
			this.buttonAddEvent14.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent14
			// 
			this.buttonDeleteEvent14.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent14.Name = "buttonDeleteEvent14";
			this.buttonDeleteEvent14.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent14.Text = "-";
			this.buttonDeleteEvent14.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent15
			// 
			this.dateTimePickerEvent15.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent15.Name = "dateTimePickerEvent15";
			this.dateTimePickerEvent15.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent15.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent15.CustomFormat = "HH:mm";
			this.dateTimePickerEvent15.ShowUpDown = true;
			// 
			// comboBoxEventType15
			// 
			this.comboBoxEventType15.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType15.Name = "comboBoxEventType15";
			this.comboBoxEventType15.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent15
			// 
			this.buttonAddEvent15.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent15.Name = "buttonAddEvent15";
			this.buttonAddEvent15.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent15.Text = "+";
			this.buttonAddEvent15.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent15
			// 
			this.buttonDeleteEvent15.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent15.Name = "buttonDeleteEvent15";
			this.buttonDeleteEvent15.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent15.Text = "-";
			this.buttonDeleteEvent15.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent16
			// 
			this.dateTimePickerEvent16.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent16.Name = "dateTimePickerEvent16";
			this.dateTimePickerEvent16.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent16.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent16.CustomFormat = "HH:mm";
			this.dateTimePickerEvent16.ShowUpDown = true;
			// 
			// comboBoxEventType16
			// 
			this.comboBoxEventType16.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType16.Name = "comboBoxEventType16";
			this.comboBoxEventType16.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent16
			// 
			this.buttonAddEvent16.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent16.Name = "buttonAddEvent16";
			this.buttonAddEvent16.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent16.Text = "+";
			this.buttonAddEvent16.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent16
			// 
			this.buttonDeleteEvent16.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent16.Name = "buttonDeleteEvent16";
			this.buttonDeleteEvent16.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent16.Text = "-";
			this.buttonDeleteEvent16.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent17
			// 
			this.dateTimePickerEvent17.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent17.Name = "dateTimePickerEvent17";
			this.dateTimePickerEvent17.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent17.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent17.CustomFormat = "HH:mm";
			this.dateTimePickerEvent17.ShowUpDown = true;
			// 
			// comboBoxEventType17
			// 
			this.comboBoxEventType17.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType17.Name = "comboBoxEventType17";
			this.comboBoxEventType17.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType17.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent17
			// 
			this.buttonAddEvent17.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent17.Name = "buttonAddEvent17";
			this.buttonAddEvent17.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent17.Text = "+";
			this.buttonAddEvent17.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent17
			// 
			this.buttonDeleteEvent17.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent17.Name = "buttonDeleteEvent17";
			this.buttonDeleteEvent17.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent17.Text = "-";
			this.buttonDeleteEvent17.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent18
			// 
			this.dateTimePickerEvent18.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent18.Name = "dateTimePickerEvent18";
			this.dateTimePickerEvent18.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent18.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent18.CustomFormat = "HH:mm";
			this.dateTimePickerEvent18.ShowUpDown = true;
			// 
			// comboBoxEventType18
			// 
			this.comboBoxEventType18.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType18.Name = "comboBoxEventType18";
			this.comboBoxEventType18.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType18.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent18
			// 
			this.buttonAddEvent18.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent18.Name = "buttonAddEvent18";
			this.buttonAddEvent18.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent18.Text = "+";
			this.buttonAddEvent18.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent18
			// 
			this.buttonDeleteEvent18.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent18.Name = "buttonDeleteEvent18";
			this.buttonDeleteEvent18.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent18.Text = "-";
			this.buttonDeleteEvent18.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent19
			// 
			this.dateTimePickerEvent19.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent19.Name = "dateTimePickerEvent19";
			this.dateTimePickerEvent19.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent19.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent19.CustomFormat = "HH:mm";
			this.dateTimePickerEvent19.ShowUpDown = true;
			// 
			// comboBoxEventType19
			// 
			this.comboBoxEventType19.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType19.Name = "comboBoxEventType19";
			this.comboBoxEventType19.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType19.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent19
			// 
			this.buttonAddEvent19.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent19.Name = "buttonAddEvent19";
			this.buttonAddEvent19.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent19.Text = "+";
			this.buttonAddEvent19.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent19
			// 
			this.buttonDeleteEvent19.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent19.Name = "buttonDeleteEvent19";
			this.buttonDeleteEvent19.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent19.Text = "-";
			this.buttonDeleteEvent19.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent20
			// 
			this.dateTimePickerEvent20.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent20.Name = "dateTimePickerEvent20";
			this.dateTimePickerEvent20.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent20.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent20.CustomFormat = "HH:mm";
			this.dateTimePickerEvent20.ShowUpDown = true;
			// 
			// comboBoxEventType20
			// 
			this.comboBoxEventType20.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType20.Name = "comboBoxEventType20";
			this.comboBoxEventType20.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType20.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent20
			// 
			this.buttonAddEvent20.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent20.Name = "buttonAddEvent20";
			this.buttonAddEvent20.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent20.Text = "+";
			this.buttonAddEvent20.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent20
			// 
			this.buttonDeleteEvent20.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent20.Name = "buttonDeleteEvent20";
			this.buttonDeleteEvent20.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent20.Text = "-";
			this.buttonDeleteEvent20.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent21
			// 
			this.dateTimePickerEvent21.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent21.Name = "dateTimePickerEvent21";
			this.dateTimePickerEvent21.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent21.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent21.CustomFormat = "HH:mm";
			this.dateTimePickerEvent21.ShowUpDown = true;
			// 
			// comboBoxEventType21
			// 
			this.comboBoxEventType21.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType21.Name = "comboBoxEventType21";
			this.comboBoxEventType21.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent21
			// 
			this.buttonAddEvent21.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent21.Name = "buttonAddEvent21";
			this.buttonAddEvent21.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent21.Text = "+";
			this.buttonAddEvent21.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent21
			// 
			this.buttonDeleteEvent21.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent21.Name = "buttonDeleteEvent21";
			this.buttonDeleteEvent21.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent21.Text = "-";
			this.buttonDeleteEvent21.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent22
			// 
			this.dateTimePickerEvent22.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent22.Name = "dateTimePickerEvent22";
			this.dateTimePickerEvent22.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent22.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent22.CustomFormat = "HH:mm";
			this.dateTimePickerEvent22.ShowUpDown = true;
			// 
			// comboBoxEventType22
			// 
			this.comboBoxEventType22.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType22.Name = "comboBoxEventType22";
			this.comboBoxEventType22.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent22
			// 
			this.buttonAddEvent22.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent22.Name = "buttonAddEvent22";
			this.buttonAddEvent22.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent22.Text = "+";
			this.buttonAddEvent22.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent22
			// 
			this.buttonDeleteEvent22.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent22.Name = "buttonDeleteEvent22";
			this.buttonDeleteEvent22.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent22.Text = "-";
			this.buttonDeleteEvent22.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent23
			// 
			this.dateTimePickerEvent23.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent23.Name = "dateTimePickerEvent23";
			this.dateTimePickerEvent23.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent23.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent23.CustomFormat = "HH:mm";
			this.dateTimePickerEvent23.ShowUpDown = true;
			// 
			// comboBoxEventType23
			// 
			this.comboBoxEventType23.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType23.Name = "comboBoxEventType23";
			this.comboBoxEventType23.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType23.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent23
			// 
			this.buttonAddEvent23.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent23.Name = "buttonAddEvent23";
			this.buttonAddEvent23.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent23.Text = "+";
			this.buttonAddEvent23.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent23
			// 
			this.buttonDeleteEvent23.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent23.Name = "buttonDeleteEvent23";
			this.buttonDeleteEvent23.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent23.Text = "-";
			this.buttonDeleteEvent23.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent24
			// 
			this.dateTimePickerEvent24.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent24.Name = "dateTimePickerEvent24";
			this.dateTimePickerEvent24.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent24.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent24.CustomFormat = "HH:mm";
			this.dateTimePickerEvent24.ShowUpDown = true;
			// 
			// comboBoxEventType24
			// 
			this.comboBoxEventType24.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType24.Name = "comboBoxEventType24";
			this.comboBoxEventType24.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType24.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent24
			// 
			this.buttonAddEvent24.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent24.Name = "buttonAddEvent24";
			this.buttonAddEvent24.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent24.Text = "+";
			this.buttonAddEvent24.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent24
			// 
			this.buttonDeleteEvent24.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent24.Name = "buttonDeleteEvent24";
			this.buttonDeleteEvent24.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent24.Text = "-";
			this.buttonDeleteEvent24.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent25
			// 
			this.dateTimePickerEvent25.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent25.Name = "dateTimePickerEvent25";
			this.dateTimePickerEvent25.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent25.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent25.CustomFormat = "HH:mm";
			this.dateTimePickerEvent25.ShowUpDown = true;
			// 
			// comboBoxEventType25
			// 
			this.comboBoxEventType25.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType25.Name = "comboBoxEventType25";
			this.comboBoxEventType25.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType25.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent25
			// 
			this.buttonAddEvent25.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent25.Name = "buttonAddEvent25";
			this.buttonAddEvent25.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent25.Text = "+";
			this.buttonAddEvent25.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent25
			// 
			this.buttonDeleteEvent25.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent25.Name = "buttonDeleteEvent25";
			this.buttonDeleteEvent25.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent25.Text = "-";
			this.buttonDeleteEvent25.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent26
			// 
			this.dateTimePickerEvent26.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent26.Name = "dateTimePickerEvent26";
			this.dateTimePickerEvent26.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent26.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent26.CustomFormat = "HH:mm";
			this.dateTimePickerEvent26.ShowUpDown = true;
			// 
			// comboBoxEventType26
			// 
			this.comboBoxEventType26.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType26.Name = "comboBoxEventType26";
			this.comboBoxEventType26.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType26.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent26
			// 
			this.buttonAddEvent26.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent26.Name = "buttonAddEvent26";
			this.buttonAddEvent26.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent26.Text = "+";
			this.buttonAddEvent26.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent26
			// 
			this.buttonDeleteEvent26.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent26.Name = "buttonDeleteEvent26";
			this.buttonDeleteEvent26.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent26.Text = "-";
			this.buttonDeleteEvent26.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent27
			// 
			this.dateTimePickerEvent27.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent27.Name = "dateTimePickerEvent27";
			this.dateTimePickerEvent27.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent27.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent27.CustomFormat = "HH:mm";
			this.dateTimePickerEvent27.ShowUpDown = true;
			// 
			// comboBoxEventType27
			// 
			this.comboBoxEventType27.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType27.Name = "comboBoxEventType27";
			this.comboBoxEventType27.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType27.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent27
			// 
			this.buttonAddEvent27.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent27.Name = "buttonAddEvent27";
			this.buttonAddEvent27.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent27.Text = "+";
			this.buttonAddEvent27.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent27
			// 
			this.buttonDeleteEvent27.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent27.Name = "buttonDeleteEvent27";
			this.buttonDeleteEvent27.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent27.Text = "-";
			this.buttonDeleteEvent27.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent28
			// 
			this.dateTimePickerEvent28.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent28.Name = "dateTimePickerEvent28";
			this.dateTimePickerEvent28.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent28.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent28.CustomFormat = "HH:mm";
			this.dateTimePickerEvent28.ShowUpDown = true;
			// 
			// comboBoxEventType28
			// 
			this.comboBoxEventType28.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType28.Name = "comboBoxEventType28";
			this.comboBoxEventType28.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType28.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent28
			// 
			this.buttonAddEvent28.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent28.Name = "buttonAddEvent28";
			this.buttonAddEvent28.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent28.Text = "+";
			this.buttonAddEvent28.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent28
			// 
			this.buttonDeleteEvent28.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent28.Name = "buttonDeleteEvent28";
			this.buttonDeleteEvent28.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent28.Text = "-";
			this.buttonDeleteEvent28.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent29
			// 
			this.dateTimePickerEvent29.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent29.Name = "dateTimePickerEvent29";
			this.dateTimePickerEvent29.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent29.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent29.CustomFormat = "HH:mm";
			this.dateTimePickerEvent29.ShowUpDown = true;
			// 
			// comboBoxEventType29
			// 
			this.comboBoxEventType29.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType29.Name = "comboBoxEventType29";
			this.comboBoxEventType29.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType29.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent29
			// 
			this.buttonAddEvent29.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent29.Name = "buttonAddEvent29";
			this.buttonAddEvent29.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent29.Text = "+";
			this.buttonAddEvent29.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent29
			// 
			this.buttonDeleteEvent29.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent29.Name = "buttonDeleteEvent29";
			this.buttonDeleteEvent29.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent29.Text = "-";
			this.buttonDeleteEvent29.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// dateTimePickerEvent30
			// 
			this.dateTimePickerEvent30.Location = new System.Drawing.Point(12, 6);
			this.dateTimePickerEvent30.Name = "dateTimePickerEvent30";
			this.dateTimePickerEvent30.Size = new System.Drawing.Size(60, 20);
			this.dateTimePickerEvent30.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEvent30.CustomFormat = "HH:mm";
			this.dateTimePickerEvent30.ShowUpDown = true;
			// 
			// comboBoxEventType30
			// 
			this.comboBoxEventType30.Location = new System.Drawing.Point(78, 5);
			this.comboBoxEventType30.Name = "comboBoxEventType30";
			this.comboBoxEventType30.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEventType30.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// buttonAddEvent30
			// 
			this.buttonAddEvent30.Location = new System.Drawing.Point(205, 5);
			this.buttonAddEvent30.Name = "buttonAddEvent30";
			this.buttonAddEvent30.Size = new System.Drawing.Size(22, 22);
			this.buttonAddEvent30.Text = "+";
			this.buttonAddEvent30.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonDeleteEvent30
			// 
			this.buttonDeleteEvent30.Location = new System.Drawing.Point(231, 5);
			this.buttonDeleteEvent30.Name = "buttonDeleteEvent30";
			this.buttonDeleteEvent30.Size = new System.Drawing.Size(22, 22);
			this.buttonDeleteEvent30.Text = "-";
			this.buttonDeleteEvent30.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// buttonUploadEvents
			// 
			this.buttonUploadEvents.Location = new System.Drawing.Point(345, 266);
			this.buttonUploadEvents.Name = "buttonUploadEvents";
			this.buttonUploadEvents.Size = new System.Drawing.Size(260, 30);
			this.buttonUploadEvents.Text = "Upload the events for the selected days";
			this.buttonUploadEvents.Click += new System.EventHandler(this.buttonUploadEvents_Click);
			// 
			// labelFillEventsFromGps
			// 
			this.labelFillEventsFromGps.Location = new System.Drawing.Point(345, 306);
			this.labelFillEventsFromGps.Name = "labelFillEventsFromGps";
			this.labelFillEventsFromGps.Size = new System.Drawing.Size(260, 20);
			this.labelFillEventsFromGps.Text = "Fill the events from GPS positions...";
			this.labelFillEventsFromGps.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFillEventsFromGps.ForeColor = System.Drawing.Color.Blue;
			this.labelFillEventsFromGps.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Underline);
			this.labelFillEventsFromGps.Click += new System.EventHandler(this.labelFillEventsFromGps_Click);
			// 
			// listViewDelegacyItems
			// 
			this.listViewDelegacyItems.Location = new System.Drawing.Point(615, 36);
			this.listViewDelegacyItems.Name = "listViewDelegacyItems";
			this.listViewDelegacyItems.Size = new System.Drawing.Size(550, 300);
			this.listViewDelegacyItems.View = System.Windows.Forms.View.Details;
			this.listViewDelegacyItems.FullRowSelect = true;
			this.listViewDelegacyItems.HideSelection = false;
			this.listViewDelegacyItems.MultiSelect = false;
			this.listViewDelegacyItems.Columns.Add("Begin", 120);
			this.listViewDelegacyItems.Columns.Add("Place", 50);
			this.listViewDelegacyItems.Columns.Add("End", 120);
			this.listViewDelegacyItems.Columns.Add("Place", 50);
			this.listViewDelegacyItems.Columns.Add("Days", 60);
			this.listViewDelegacyItems.Columns.Add("Allowance", 80);
			this.listViewDelegacyItems.ContextMenuStrip = this.contextMenuStripDelegacy;
			this.listViewDelegacyItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewDelegacyItems_ItemSelectionChanged);
			// 
			// listViewDelegacyItemDetail
			// 
			this.listViewDelegacyItemDetail.Location = new System.Drawing.Point(615, 346);
			this.listViewDelegacyItemDetail.Name = "listViewDelegacyItemDetail";
			this.listViewDelegacyItemDetail.Size = new System.Drawing.Size(550, 270);
			this.listViewDelegacyItemDetail.View = System.Windows.Forms.View.Details;
			this.listViewDelegacyItemDetail.FullRowSelect = true;
			this.listViewDelegacyItemDetail.HideSelection = false;
			this.listViewDelegacyItemDetail.MultiSelect = false;
			this.listViewDelegacyItemDetail.Columns.Add("Begin", 120);
			this.listViewDelegacyItemDetail.Columns.Add("Place", 50);
			this.listViewDelegacyItemDetail.Columns.Add("End", 120);
			this.listViewDelegacyItemDetail.Columns.Add("Place", 50);
			this.listViewDelegacyItemDetail.Columns.Add("Days", 60);
			this.listViewDelegacyItemDetail.Columns.Add("Allowance", 80);
			this.listViewDelegacyItemDetail.Visible = false;
			// 
			// labelDailyCharge
			// 
			this.labelDailyCharge.Location = new System.Drawing.Point(345, 272);
			this.labelDailyCharge.Name = "labelDailyCharge";
			this.labelDailyCharge.Size = new System.Drawing.Size(170, 20);
			this.labelDailyCharge.Text = "Daily allowance:";
			// 
			// numericUpDownDailyCharge
			// 
			this.numericUpDownDailyCharge.Location = new System.Drawing.Point(520, 270);
			this.numericUpDownDailyCharge.Name = "numericUpDownDailyCharge";
			this.numericUpDownDailyCharge.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownDailyCharge.Minimum = new decimal(0);
			this.numericUpDownDailyCharge.Maximum = new decimal(100000);
			this.numericUpDownDailyCharge.ValueChanged += new System.EventHandler(this.numericUpDownDailyCharge_ValueChanged);
			// 
			// checkBox8Hour
			// 
			this.checkBox8Hour.Location = new System.Drawing.Point(345, 300);
			this.checkBox8Hour.Name = "checkBox8Hour";
			this.checkBox8Hour.Size = new System.Drawing.Size(260, 22);
			this.checkBox8Hour.Text = "A day counts from 8 hours";
			this.checkBox8Hour.CheckedChanged += new System.EventHandler(this.checkBox8Hour_CheckedChanged);
			// 
			// labelLimitInX
			// 
			this.labelLimitInX.Location = new System.Drawing.Point(345, 332);
			this.labelLimitInX.Name = "labelLimitInX";
			this.labelLimitInX.Size = new System.Drawing.Size(170, 20);
			this.labelLimitInX.Text = "Join periods within hours:";
			// 
			// numericUpDownLimitInX
			// 
			this.numericUpDownLimitInX.Location = new System.Drawing.Point(520, 330);
			this.numericUpDownLimitInX.Name = "numericUpDownLimitInX";
			this.numericUpDownLimitInX.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownLimitInX.Minimum = new decimal(0);
			this.numericUpDownLimitInX.Maximum = new decimal(10000);
			this.numericUpDownLimitInX.ValueChanged += new System.EventHandler(this.numericUpDownLimitInX_ValueChanged);
			// 
			// comboBoxCountry
			// 
			this.comboBoxCountry.Location = new System.Drawing.Point(345, 266);
			this.comboBoxCountry.Name = "comboBoxCountry";
			this.comboBoxCountry.Size = new System.Drawing.Size(260, 21);
			this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCountry.Items.AddRange(new object[] {"Deutschland", "France", "Italy", "Austria", "Denmark", "Netherlands", "Slovakia", "Czech Republic", "Great Britain", "Belgium", "Slovenia", "Spain", "Poland", "Sweden", "Switzerland", "Norway", "Croatia", "Luxembourg", "Romania", "Portugal", "Greece", "Lithuania", "Latvia", "Bulgaria", "Macedonia", "Ireland", "Liechtenstein", "Estonia", "Finland"});
			this.comboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountry_SelectedIndexChanged);
			// 
			// labelLimitInCardOut
			// 
			this.labelLimitInCardOut.Location = new System.Drawing.Point(345, 298);
			this.labelLimitInCardOut.Name = "labelLimitInCardOut";
			this.labelLimitInCardOut.Size = new System.Drawing.Size(170, 20);
			this.labelLimitInCardOut.Text = "Join stays card out within hours:";
			// 
			// numericUpDownLimitInCardOut
			// 
			this.numericUpDownLimitInCardOut.Location = new System.Drawing.Point(520, 296);
			this.numericUpDownLimitInCardOut.Name = "numericUpDownLimitInCardOut";
			this.numericUpDownLimitInCardOut.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownLimitInCardOut.Minimum = new decimal(0);
			this.numericUpDownLimitInCardOut.Maximum = new decimal(10000);
			this.numericUpDownLimitInCardOut.ValueChanged += new System.EventHandler(this.numericUpDownLimitInCardOut_ValueChanged);
			// 
			// labelMinLongWork
			// 
			this.labelMinLongWork.Location = new System.Drawing.Point(345, 326);
			this.labelMinLongWork.Name = "labelMinLongWork";
			this.labelMinLongWork.Size = new System.Drawing.Size(170, 20);
			this.labelMinLongWork.Text = "Long work from minutes:";
			// 
			// numericUpDownMinLongWork
			// 
			this.numericUpDownMinLongWork.Location = new System.Drawing.Point(520, 324);
			this.numericUpDownMinLongWork.Name = "numericUpDownMinLongWork";
			this.numericUpDownMinLongWork.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownMinLongWork.Minimum = new decimal(0);
			this.numericUpDownMinLongWork.Maximum = new decimal(1440);
			this.numericUpDownMinLongWork.ValueChanged += new System.EventHandler(this.numericUpDownMinLongWork_ValueChanged);
			// 
			// checkBoxAutomaticLoadingDetection
			// 
			this.checkBoxAutomaticLoadingDetection.Location = new System.Drawing.Point(345, 352);
			this.checkBoxAutomaticLoadingDetection.Name = "checkBoxAutomaticLoadingDetection";
			this.checkBoxAutomaticLoadingDetection.Size = new System.Drawing.Size(260, 22);
			this.checkBoxAutomaticLoadingDetection.Text = "Mark loadings";
			this.checkBoxAutomaticLoadingDetection.CheckedChanged += new System.EventHandler(this.checkBoxAutomaticLoadingDetection_CheckedChanged);
			// 
			// labelLoadingsCsv
			// 
			this.labelLoadingsCsv.Location = new System.Drawing.Point(345, 380);
			this.labelLoadingsCsv.Name = "labelLoadingsCsv";
			this.labelLoadingsCsv.Size = new System.Drawing.Size(260, 20);
			this.labelLoadingsCsv.Text = "Loadings CSV of the month (plate;time):";
			// 
			// textBoxLoadingsCsv
			// 
			this.textBoxLoadingsCsv.Location = new System.Drawing.Point(345, 402);
			this.textBoxLoadingsCsv.Name = "textBoxLoadingsCsv";
			this.textBoxLoadingsCsv.Size = new System.Drawing.Size(260, 20);
			this.textBoxLoadingsCsv.ReadOnly = true;
			// 
			// buttonOpenLoadingsCsv
			// 
			this.buttonOpenLoadingsCsv.Location = new System.Drawing.Point(345, 428);
			this.buttonOpenLoadingsCsv.Name = "buttonOpenLoadingsCsv";
			this.buttonOpenLoadingsCsv.Size = new System.Drawing.Size(127, 26);
			this.buttonOpenLoadingsCsv.Text = "Open...";
			this.buttonOpenLoadingsCsv.Click += new System.EventHandler(this.buttonOpenLoadingsCsv_Click);
			// 
			// buttonClearLoadingsCsv
			// 
			this.buttonClearLoadingsCsv.Location = new System.Drawing.Point(478, 428);
			this.buttonClearLoadingsCsv.Name = "buttonClearLoadingsCsv";
			this.buttonClearLoadingsCsv.Size = new System.Drawing.Size(127, 26);
			this.buttonClearLoadingsCsv.Text = "Clear";
			this.buttonClearLoadingsCsv.Click += new System.EventHandler(this.buttonClearLoadingsCsv_Click);
			// 
			// listViewDeutschlandItems
			// 
			this.listViewDeutschlandItems.Location = new System.Drawing.Point(615, 36);
			this.listViewDeutschlandItems.Name = "listViewDeutschlandItems";
			this.listViewDeutschlandItems.Size = new System.Drawing.Size(555, 580);
			this.listViewDeutschlandItems.View = System.Windows.Forms.View.Details;
			this.listViewDeutschlandItems.FullRowSelect = true;
			this.listViewDeutschlandItems.HideSelection = false;
			this.listViewDeutschlandItems.OwnerDraw = true;
			this.listViewDeutschlandItems.ContextMenuStrip = this.contextMenuStripExportDeutschlandToCsv;
			this.listViewDeutschlandItems.Columns.Add("Entry", 110);
			this.listViewDeutschlandItems.Columns.Add("Place", 45);
			this.listViewDeutschlandItems.Columns.Add("Exit", 110);
			this.listViewDeutschlandItems.Columns.Add("Place", 45);
			this.listViewDeutschlandItems.Columns.Add("Driving", 55);
			this.listViewDeutschlandItems.Columns.Add("Work", 55);
			this.listViewDeutschlandItems.Columns.Add("Long work", 65);
			this.listViewDeutschlandItems.Columns.Add("Availability", 70);
			this.listViewDeutschlandItems.Columns.Add("Total", 55);
			this.listViewDeutschlandItems.Columns.Add("Loading", 55);
			this.listViewDeutschlandItems.Columns.Add("Comment", 80);
			this.listViewDeutschlandItems.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listViewDeutschlandItems_DrawColumnHeader);
			this.listViewDeutschlandItems.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewDeutschlandItems_DrawSubItem);
			this.listViewDeutschlandItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewDeutschlandItems_ItemSelectionChanged);
			// 
			// FormMain
			// 
			this.tabControl.Controls.Add(this.tabPageJoinExit);
			this.tabControl.Controls.Add(this.tabPageHoliday);
			this.tabControl.Controls.Add(this.tabPageDataEntry);
			this.tabControl.Controls.Add(this.tabPageDelegacy);
			this.tabControl.Controls.Add(this.tabPageDeutschland);
			this.tabPageJoinExit.Controls.Add(this.listViewJoinExit);
			this.tabPageJoinExit.Controls.Add(this.checkBoxNormalJoin);
			this.tabPageJoinExit.Controls.Add(this.checkBoxExitedJoin);
			this.tabPageJoinExit.Controls.Add(this.checkBoxOutsiderJoin);
			this.tabPageJoinExit.Controls.Add(this.checkBoxNoEntryDataJoin);
			this.tabPageHoliday.Controls.Add(this.listViewHoliday);
			this.tabPageHoliday.Controls.Add(this.checkBoxExitedHoliday);
			this.tabPageHoliday.Controls.Add(this.checkBoxNoEntryDataHoliday);
			this.tabPageHoliday.Controls.Add(this.formcalendar_holiday);
			this.tabPageHoliday.Controls.Add(this.comboBoxHolidayType);
			this.tabPageDataEntry.Controls.Add(this.listViewDataEntry);
			this.tabPageDataEntry.Controls.Add(this.checkBoxExitedDataEntry);
			this.tabPageDataEntry.Controls.Add(this.checkBoxNoEntryDataDataEntry);
			this.tabPageDataEntry.Controls.Add(this.formcalendar_dataentry);
			this.tabPageDataEntry.Controls.Add(this.panelEventsDataEntry);
			this.tabPageDataEntry.Controls.Add(this.buttonUploadEvents);
			this.tabPageDataEntry.Controls.Add(this.labelFillEventsFromGps);
			this.tabPageDelegacy.Controls.Add(this.listViewDelegacy);
			this.tabPageDelegacy.Controls.Add(this.checkBoxExitedDelegacy);
			this.tabPageDelegacy.Controls.Add(this.checkBoxNoEntryDataDelegacy);
			this.tabPageDelegacy.Controls.Add(this.formcalendar_delegacy);
			this.tabPageDelegacy.Controls.Add(this.listViewDelegacyItems);
			this.tabPageDelegacy.Controls.Add(this.listViewDelegacyItemDetail);
			this.tabPageDelegacy.Controls.Add(this.labelDailyCharge);
			this.tabPageDelegacy.Controls.Add(this.numericUpDownDailyCharge);
			this.tabPageDelegacy.Controls.Add(this.checkBox8Hour);
			this.tabPageDelegacy.Controls.Add(this.labelLimitInX);
			this.tabPageDelegacy.Controls.Add(this.numericUpDownLimitInX);
			this.tabPageDeutschland.Controls.Add(this.listViewDeutschland);
			this.tabPageDeutschland.Controls.Add(this.checkBoxExitedDeutschland);
			this.tabPageDeutschland.Controls.Add(this.checkBoxNoEntryDataDeutschland);
			this.tabPageDeutschland.Controls.Add(this.formcalendar_deutschland);
			this.tabPageDeutschland.Controls.Add(this.comboBoxCountry);
			this.tabPageDeutschland.Controls.Add(this.labelLimitInCardOut);
			this.tabPageDeutschland.Controls.Add(this.numericUpDownLimitInCardOut);
			this.tabPageDeutschland.Controls.Add(this.labelMinLongWork);
			this.tabPageDeutschland.Controls.Add(this.numericUpDownMinLongWork);
			this.tabPageDeutschland.Controls.Add(this.checkBoxAutomaticLoadingDetection);
			this.tabPageDeutschland.Controls.Add(this.labelLoadingsCsv);
			this.tabPageDeutschland.Controls.Add(this.textBoxLoadingsCsv);
			this.tabPageDeutschland.Controls.Add(this.buttonOpenLoadingsCsv);
			this.tabPageDeutschland.Controls.Add(this.buttonClearLoadingsCsv);
			this.tabPageDeutschland.Controls.Add(this.listViewDeutschlandItems);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent01);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType01);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent01);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent01);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent02);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType02);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent02);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent02);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent03);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType03);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent03);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent03);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent04);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType04);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent04);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent04);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent05);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType05);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent05);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent05);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent06);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType06);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent06);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent06);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent07);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType07);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent07);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent07);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent08);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType08);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent08);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent08);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent09);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType09);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent09);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent09);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent10);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType10);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent10);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent10);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent11);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType11);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent11);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent11);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent12);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType12);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent12);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent12);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent13);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType13);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent13);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent13);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent14);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType14);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent14);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent14);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent15);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType15);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent15);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent15);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent16);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType16);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent16);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent16);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent17);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType17);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent17);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent17);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent18);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType18);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent18);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent18);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent19);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType19);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent19);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent19);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent20);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType20);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent20);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent20);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent21);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType21);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent21);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent21);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent22);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType22);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent22);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent22);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent23);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType23);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent23);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent23);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent24);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType24);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent24);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent24);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent25);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType25);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent25);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent25);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent26);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType26);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent26);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent26);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent27);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType27);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent27);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent27);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent28);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType28);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent28);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent28);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent29);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType29);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent29);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent29);
			this.panelEventsDataEntry.Controls.Add(this.dateTimePickerEvent30);
			this.panelEventsDataEntry.Controls.Add(this.comboBoxEventType30);
			this.panelEventsDataEntry.Controls.Add(this.buttonAddEvent30);
			this.panelEventsDataEntry.Controls.Add(this.buttonDeleteEvent30);
			this.ClientSize = new System.Drawing.Size(1184, 761);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.Controls.Add(this.statusStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "FormMain";
			this.Text = "TorbeZa - Employment";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.Resize += new System.EventHandler(this.FormMain_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timerCalendarHoliday;
		private System.Windows.Forms.Timer timerCalendarDataEntry;
		private System.Windows.Forms.Timer timerCalendarDelegacy;
		private System.Windows.Forms.Timer timerCalendarDeutschland;
		private System.Windows.Forms.SaveFileDialog saveFileDialogCsv;
		private System.Windows.Forms.OpenFileDialog openFileDialogCsv;
		private System.Windows.Forms.ToolStripMenuItem programToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addDriverToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSimilarName;
		private System.Windows.Forms.ToolStripMenuItem sendLogFilesByMailToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addEventsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addEventsFromCsvFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addEventsFromCsvFile30minWorkToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addEventFromDailySummaryExcelFileToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModifyJoinDate;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModifyJoinDateAll;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExitDriver;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExitDriverAll;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRevokeDriverExit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetOutsider;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRevokeOutsider;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripJoinExit;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripGroups;
		private System.Windows.Forms.ToolStripMenuItem createDelegacyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem modifyDelegacyToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripDelegacy;
		private System.Windows.Forms.ToolStripMenuItem checkMissingDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportCsvDriversWithStaysToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportCsvDriversWithStaysEveryLineToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdfSelectedDriverToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdfSelectedDriverEveryLineToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdfEveryDriverToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdfDriversWithStaysToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdfDriversWithStaysEveryLineToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdfEveryDriverFileEachToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdfDriversWithStaysFileEachToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdfDriversWithStaysEveryLineFileEachToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripExportDeutschlandToCsv;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripLabel toolStripLabelTemplateName;
		private System.Windows.Forms.ToolStripButton toolStripButtonDeleteTemplate;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonGroups;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageJoinExit;
		private System.Windows.Forms.TabPage tabPageHoliday;
		private System.Windows.Forms.TabPage tabPageDataEntry;
		private System.Windows.Forms.TabPage tabPageDelegacy;
		private System.Windows.Forms.TabPage tabPageDeutschland;
		private System.Windows.Forms.ListView listViewJoinExit;
		private System.Windows.Forms.CheckBox checkBoxNormalJoin;
		private System.Windows.Forms.CheckBox checkBoxExitedJoin;
		private System.Windows.Forms.CheckBox checkBoxOutsiderJoin;
		private System.Windows.Forms.CheckBox checkBoxNoEntryDataJoin;
		private System.Windows.Forms.ListView listViewHoliday;
		private System.Windows.Forms.CheckBox checkBoxExitedHoliday;
		private System.Windows.Forms.CheckBox checkBoxNoEntryDataHoliday;
		private Employment.FormCalendar formcalendar_holiday;
		private System.Windows.Forms.ListView listViewDataEntry;
		private System.Windows.Forms.CheckBox checkBoxExitedDataEntry;
		private System.Windows.Forms.CheckBox checkBoxNoEntryDataDataEntry;
		private Employment.FormCalendar formcalendar_dataentry;
		private System.Windows.Forms.CheckBox checkBoxExitedDelegacy;
		private System.Windows.Forms.CheckBox checkBoxNoEntryDataDelegacy;
		private System.Windows.Forms.ListView listViewDeutschland;
		private System.Windows.Forms.CheckBox checkBoxExitedDeutschland;
		private System.Windows.Forms.CheckBox checkBoxNoEntryDataDeutschland;
		private Employment.FormCalendar formcalendar_deutschland;
		private System.Windows.Forms.ComboBox comboBoxHolidayType;
		private System.Windows.Forms.Panel panelEventsDataEntry;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent01;
		private System.Windows.Forms.ComboBox comboBoxEventType01;
		private System.Windows.Forms.Button buttonAddEvent01;
		private System.Windows.Forms.Button buttonDeleteEvent01;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent02;
		private System.Windows.Forms.ComboBox comboBoxEventType02;
		private System.Windows.Forms.Button buttonAddEvent02;
		private System.Windows.Forms.Button buttonDeleteEvent02;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent03;
		private System.Windows.Forms.ComboBox comboBoxEventType03;
		private System.Windows.Forms.Button buttonAddEvent03;
		private System.Windows.Forms.Button buttonDeleteEvent03;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent04;
		private System.Windows.Forms.ComboBox comboBoxEventType04;
		private System.Windows.Forms.Button buttonAddEvent04;
		private System.Windows.Forms.Button buttonDeleteEvent04;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent05;
		private System.Windows.Forms.ComboBox comboBoxEventType05;
		private System.Windows.Forms.Button buttonAddEvent05;
		private System.Windows.Forms.Button buttonDeleteEvent05;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent06;
		private System.Windows.Forms.ComboBox comboBoxEventType06;
		private System.Windows.Forms.Button buttonAddEvent06;
		private System.Windows.Forms.Button buttonDeleteEvent06;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent07;
		private System.Windows.Forms.ComboBox comboBoxEventType07;
		private System.Windows.Forms.Button buttonAddEvent07;
		private System.Windows.Forms.Button buttonDeleteEvent07;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent08;
		private System.Windows.Forms.ComboBox comboBoxEventType08;
		private System.Windows.Forms.Button buttonAddEvent08;
		private System.Windows.Forms.Button buttonDeleteEvent08;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent09;
		private System.Windows.Forms.ComboBox comboBoxEventType09;
		private System.Windows.Forms.Button buttonAddEvent09;
		private System.Windows.Forms.Button buttonDeleteEvent09;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent10;
		private System.Windows.Forms.ComboBox comboBoxEventType10;
		private System.Windows.Forms.Button buttonAddEvent10;
		private System.Windows.Forms.Button buttonDeleteEvent10;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent11;
		private System.Windows.Forms.ComboBox comboBoxEventType11;
		private System.Windows.Forms.Button buttonAddEvent11;
		private System.Windows.Forms.Button buttonDeleteEvent11;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent12;
		private System.Windows.Forms.ComboBox comboBoxEventType12;
		private System.Windows.Forms.Button buttonAddEvent12;
		private System.Windows.Forms.Button buttonDeleteEvent12;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent13;
		private System.Windows.Forms.ComboBox comboBoxEventType13;
		private System.Windows.Forms.Button buttonAddEvent13;
		private System.Windows.Forms.Button buttonDeleteEvent13;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent14;
		private System.Windows.Forms.ComboBox comboBoxEventType14;
		private System.Windows.Forms.Button buttonAddEvent14;
		private System.Windows.Forms.Button buttonDeleteEvent14;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent15;
		private System.Windows.Forms.ComboBox comboBoxEventType15;
		private System.Windows.Forms.Button buttonAddEvent15;
		private System.Windows.Forms.Button buttonDeleteEvent15;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent16;
		private System.Windows.Forms.ComboBox comboBoxEventType16;
		private System.Windows.Forms.Button buttonAddEvent16;
		private System.Windows.Forms.Button buttonDeleteEvent16;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent17;
		private System.Windows.Forms.ComboBox comboBoxEventType17;
		private System.Windows.Forms.Button buttonAddEvent17;
		private System.Windows.Forms.Button buttonDeleteEvent17;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent18;
		private System.Windows.Forms.ComboBox comboBoxEventType18;
		private System.Windows.Forms.Button buttonAddEvent18;
		private System.Windows.Forms.Button buttonDeleteEvent18;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent19;
		private System.Windows.Forms.ComboBox comboBoxEventType19;
		private System.Windows.Forms.Button buttonAddEvent19;
		private System.Windows.Forms.Button buttonDeleteEvent19;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent20;
		private System.Windows.Forms.ComboBox comboBoxEventType20;
		private System.Windows.Forms.Button buttonAddEvent20;
		private System.Windows.Forms.Button buttonDeleteEvent20;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent21;
		private System.Windows.Forms.ComboBox comboBoxEventType21;
		private System.Windows.Forms.Button buttonAddEvent21;
		private System.Windows.Forms.Button buttonDeleteEvent21;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent22;
		private System.Windows.Forms.ComboBox comboBoxEventType22;
		private System.Windows.Forms.Button buttonAddEvent22;
		private System.Windows.Forms.Button buttonDeleteEvent22;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent23;
		private System.Windows.Forms.ComboBox comboBoxEventType23;
		private System.Windows.Forms.Button buttonAddEvent23;
		private System.Windows.Forms.Button buttonDeleteEvent23;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent24;
		private System.Windows.Forms.ComboBox comboBoxEventType24;
		private System.Windows.Forms.Button buttonAddEvent24;
		private System.Windows.Forms.Button buttonDeleteEvent24;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent25;
		private System.Windows.Forms.ComboBox comboBoxEventType25;
		private System.Windows.Forms.Button buttonAddEvent25;
		private System.Windows.Forms.Button buttonDeleteEvent25;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent26;
		private System.Windows.Forms.ComboBox comboBoxEventType26;
		private System.Windows.Forms.Button buttonAddEvent26;
		private System.Windows.Forms.Button buttonDeleteEvent26;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent27;
		private System.Windows.Forms.ComboBox comboBoxEventType27;
		private System.Windows.Forms.Button buttonAddEvent27;
		private System.Windows.Forms.Button buttonDeleteEvent27;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent28;
		private System.Windows.Forms.ComboBox comboBoxEventType28;
		private System.Windows.Forms.Button buttonAddEvent28;
		private System.Windows.Forms.Button buttonDeleteEvent28;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent29;
		private System.Windows.Forms.ComboBox comboBoxEventType29;
		private System.Windows.Forms.Button buttonAddEvent29;
		private System.Windows.Forms.Button buttonDeleteEvent29;
		private System.Windows.Forms.DateTimePicker dateTimePickerEvent30;
		private System.Windows.Forms.ComboBox comboBoxEventType30;
		private System.Windows.Forms.Button buttonAddEvent30;
		private System.Windows.Forms.Button buttonDeleteEvent30;
		private System.Windows.Forms.Button buttonUploadEvents;
		private System.Windows.Forms.Label labelFillEventsFromGps;
		private System.Windows.Forms.Label labelDailyCharge;
		private System.Windows.Forms.NumericUpDown numericUpDownDailyCharge;
		private System.Windows.Forms.CheckBox checkBox8Hour;
		private System.Windows.Forms.Label labelLimitInX;
		private System.Windows.Forms.NumericUpDown numericUpDownLimitInX;
		private System.Windows.Forms.ComboBox comboBoxCountry;
		private System.Windows.Forms.Label labelLimitInCardOut;
		private System.Windows.Forms.NumericUpDown numericUpDownLimitInCardOut;
		private System.Windows.Forms.Label labelMinLongWork;
		private System.Windows.Forms.NumericUpDown numericUpDownMinLongWork;
		private System.Windows.Forms.CheckBox checkBoxAutomaticLoadingDetection;
		private System.Windows.Forms.Label labelLoadingsCsv;
		private System.Windows.Forms.TextBox textBoxLoadingsCsv;
		private System.Windows.Forms.Button buttonOpenLoadingsCsv;
		private System.Windows.Forms.Button buttonClearLoadingsCsv;
		private System.Windows.Forms.ListView listViewDeutschlandItems;
	}
}
