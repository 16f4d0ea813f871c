namespace ApacheLogsView
{
    public partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.GARVEDEXToolStripContainer500 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripAFilter = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel12 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsddDate = new System.Windows.Forms.ToolStripDropDownButton();
            this.includeDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new ColorToolStripSeparator();
            this.toolStripLabel13 = new System.Windows.Forms.ToolStripLabel();
            this.tsddRequest = new System.Windows.Forms.ToolStripDropDownButton();
            this.includeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.includeRegexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeRegexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTBoxRequest2 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator15 = new ColorToolStripSeparator();
            this.toolStripLabel14 = new System.Windows.Forms.ToolStripLabel();
            this.tsddUserAgent = new System.Windows.Forms.ToolStripDropDownButton();
            this.includeToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.includeRegexToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeRegexToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTBoxUserAgent2 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator16 = new ColorToolStripSeparator();
            this.toolStripLabel15 = new System.Windows.Forms.ToolStripLabel();
            this.tsddReferer = new System.Windows.Forms.ToolStripDropDownButton();
            this.includeToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.includeRegexToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeRegexToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTBoxReferer2 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparatorUser = new ColorToolStripSeparator();
            this.toolStripLabelUser = new System.Windows.Forms.ToolStripLabel();
            this.tsddUser = new System.Windows.Forms.ToolStripDropDownButton();
            this.includeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.includeRegexToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeRegexToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTBoxUser2 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new ColorToolStripSeparator();
            this.toolStripLabelVHost = new System.Windows.Forms.ToolStripLabel();
            this.tsddVHost = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem42 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem43 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem44 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem45 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem46 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTBoxVHost2 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparatorVHost = new ColorToolStripSeparator();
            this.toolStripSort = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButtonSort = new System.Windows.Forms.ToolStripSplitButton();
            this.sizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refererToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userAgentToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPAddressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeTakenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.virtualHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtnSortAsc = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSortDsc = new System.Windows.Forms.ToolStripButton();
            this.toolStripRefresh = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnScroll = new System.Windows.Forms.ToolStripButton();
            this.toolStripRefreshNow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new ColorToolStripSeparator();
            this.toolStipFilter = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
            this.tsddStatus = new System.Windows.Forms.ToolStripDropDownButton();
            this.includeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator11 = new ColorToolStripSeparator();
            this.toolStripLabel11 = new System.Windows.Forms.ToolStripLabel();
            this.tsddIPAddress = new System.Windows.Forms.ToolStripDropDownButton();
            this.includeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.includeRegexToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeRegexToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem39 = new ColorToolStripSeparator();
            this.uniqueIPsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTboxIP2 = new System.Windows.Forms.ToolStripTextBox();
            this.toolSDDBtnGetIPAddrs2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.botsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.botsbyUserAgentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countryToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.topIPAddressesToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.errorIPAddressesToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem36 = new ColorToolStripSeparator();
            this.clearToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new ColorToolStripSeparator();
            this.toolStripDDBtnRequestType = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem31 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem32 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new ColorToolStripSeparator();
            this.toolStripBtnApplyFilter2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new ColorToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.loadFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new ColorToolStripSeparator();
            this.resetListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new ColorToolStripSeparator();
            this.toolStripBtnAFEnabled2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnAddL = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnAddErrLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnSplitLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new ColorToolStripSeparator();
            this.toolStripBtnFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnHighlt = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addErrorLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appendLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRemoteLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRemoteErrorLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new ColorToolStripSeparator();
            this.splitLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new ColorToolStripSeparator();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new ColorToolStripSeparator();
            this.viewFTPMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minimiseToTrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new ColorToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAdvancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyIPsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyRequestsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyUserAgentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyReferersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new ColorToolStripSeparator();
            this.clearSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new ColorToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new ColorToolStripSeparator();
            this.countListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new ColorToolStripSeparator();
            this.iPAddressToCountryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPAddressToHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem51 = new ColorToolStripSeparator();
            this.logLineHighlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyLogLineHighlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLogLineHighlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new ColorToolStripSeparator();
            this.toolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideGeneralToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideAdvancedFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableAllReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportSourceFilteredDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new ColorToolStripSeparator();
            this.userAgentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userAgentToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem37 = new ColorToolStripSeparator();
            this.desktopBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mobileBrowserhitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem38 = new ColorToolStripSeparator();
            this.byRequestToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.byCountryhitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitMonthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByCountryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByCountryToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByCountryReducedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByTopCountriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem35 = new ColorToolStripSeparator();
            this.visitsPerRegionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browsersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.desktopBrowsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mobileBrowsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mobileVsDesktopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new ColorToolStripSeparator();
            this.byRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.byCountryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new ColorToolStripSeparator();
            this.visitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByReferrerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsFromCountryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vistsByUserAgentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vistsByUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsUniqueHitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uniqueHitsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uniqueHitsbotsExcludedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uniqueHitsstartDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new ColorToolStripSeparator();
            this.uniqueHitsbyMonthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem40 = new ColorToolStripSeparator();
            this.visitsByIPToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByRequestToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByRefererToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByCountryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByUserAgentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByIPRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByRequestAndUserAgentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByCountryRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsByUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hitsPerHourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forRequestsubstringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem41 = new ColorToolStripSeparator();
            this.anyallLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromIPnoDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromUsernoDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forRequestnoDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forRequestnoDatesubstringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hitsPerMinuteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromIPToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromUserToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.forRequestToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.forRequestsubstringToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.hitsEachToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hitsEachMonthToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.hitsEachWeekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsPerHourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromIPToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromUserToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.forRequestToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.forRequestsubstringToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.botsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.botHitsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.botHitsbyUserAgentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPV6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPv6VisitsPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPv6VisitsPerDayuniqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topIPVisitsPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topErrorIPVisitsPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPVistsPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAnalysisbyPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new ColorToolStripSeparator();
            this.topRequestsPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topErrorRequestsPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem34 = new ColorToolStripSeparator();
            this.requestsPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestsTimeTakenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeTakenToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem48 = new ColorToolStripSeparator();
            this.requestsLinkedByExternalURLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traficSourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new ColorToolStripSeparator();
            this.worldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualCountryVisitsstartDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new ColorToolStripSeparator();
            this.searchVisitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchVisitsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.searchVisitsPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spiderVisitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new ColorToolStripSeparator();
            this.statusCodesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new ColorToolStripSeparator();
            this.statusCodeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodefullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodePerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodePerDayfullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodePerHourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodePerHourfullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersTimeTakenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operatingSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bandwidthToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bandwidthToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.bandwidthPerHourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bandwidthByTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bandwidthPerVirtualHostToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fileTypesPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referersPerDayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableAllStatisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statisticsSourceFilteredDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new ColorToolStripSeparator();
            this.hitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bandwidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodesToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodesToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusCodesDetailedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new ColorToolStripSeparator();
            this.topToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.top4xxRequestsURLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topErrorIPAddresses4xxToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.topCountriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topIPAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topRequetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topErrorRequestsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.topReferersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topReferersDomainsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.topUserAgentsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.topBrowsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new ColorToolStripSeparator();
            this.botsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.botIPAddressesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.botIPAddressesusingUserAgentHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem49 = new ColorToolStripSeparator();
            this.botUserAgentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.botUserAgentusingUserAgentHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem50 = new ColorToolStripSeparator();
            this.botNameusingUserAgentHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countryIPAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cityIPAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topErrorIPAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new ColorToolStripSeparator();
            this.behaviourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topBehaviourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topBehaviourBotsIncludedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hitsCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPv6VsIPv4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referrerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.externalReferrersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referrerVisitsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.referrerHotlinkingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAnalysisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAnalysisbyPageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAnalysisbyPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAnalysisbyPageHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAnalysisbyPathIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem47 = new ColorToolStripSeparator();
            this.requestsLinkedFromExternalReferrersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchTermsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sizePerUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizePerRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeTakenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeTakenForUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeTakenForRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.distinctToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.referrerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userAgentToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.userToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.virtualHostToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.hitsPerVirtualHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitsPerVirtualHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bandwidthPerVirtualHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphSourceFilteredDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem52 = new ColorToolStripSeparator();
            this.drawGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphExcludingBotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.garveDexHomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.donateUsingPayPalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leaveFeedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new ColorToolStripSeparator();
            this.howToUnlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new ColorToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lbStatusStripNotify = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLBFilter = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusDonate = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStripItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openReferrerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPAddressToHostToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new ColorToolStripSeparator();
            this.copyIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyReferrerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyRequestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyUserAgentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new ColorToolStripSeparator();
            this.clearFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem53 = new System.Windows.Forms.ToolStripSeparator();
            this.findSimilarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findSimilarwithHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            this.GARVEDEXToolStripContainer500.TopToolStripPanel.SuspendLayout();
            this.GARVEDEXToolStripContainer500.SuspendLayout();
            this.toolStripAFilter.SuspendLayout();
            this.toolStripSort.SuspendLayout();
            this.toolStripRefresh.SuspendLayout();
            this.toolStipFilter.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.contextMenuStripItems.SuspendLayout();
            this.contextMenuStripNotifyIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
            this.SuspendLayout();
            // 
            // GARVEDEXToolStripContainer500.ContentPanel
            // 
            resources.ApplyResources(this.GARVEDEXToolStripContainer500.ContentPanel, "GARVEDEXToolStripContainer500.ContentPanel");
            // 
            // GARVEDEXToolStripContainer500
            // 
            resources.ApplyResources(this.GARVEDEXToolStripContainer500, "GARVEDEXToolStripContainer500");
            this.GARVEDEXToolStripContainer500.Name = "GARVEDEXToolStripContainer500";
            // 
            // GARVEDEXToolStripContainer500.TopToolStripPanel
            // 
            this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStripAFilter);
            this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStripSort);
            this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStipFilter);
            this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStripRefresh);
            // 
            // toolStripAFilter
            // 
            resources.ApplyResources(this.toolStripAFilter, "toolStripAFilter");
            this.toolStripAFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel12,
            this.toolStripLabel1,
            this.tsddDate,
            this.toolStripSeparator1,
            this.toolStripLabel13,
            this.tsddRequest,
            this.toolStripTBoxRequest2,
            this.toolStripSeparator15,
            this.toolStripLabel14,
            this.tsddUserAgent,
            this.toolStripTBoxUserAgent2,
            this.toolStripSeparator16,
            this.toolStripLabel15,
            this.tsddReferer,
            this.toolStripTBoxReferer2,
            this.toolStripSeparatorUser,
            this.toolStripLabelUser,
            this.tsddUser,
            this.toolStripTBoxUser2,
            this.toolStripSeparator3,
            this.toolStripLabelVHost,
            this.tsddVHost,
            this.toolStripTBoxVHost2,
            this.toolStripSeparatorVHost});
            this.toolStripAFilter.Name = "toolStripAFilter";
            // 
            // toolStripLabel12
            // 
            resources.ApplyResources(this.toolStripLabel12, "toolStripLabel12");
            this.toolStripLabel12.Name = "toolStripLabel12";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tsddDate
            // 
            this.tsddDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddDate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.includeDateToolStripMenuItem,
            this.excludeDateToolStripMenuItem,
            this.ignoreDateToolStripMenuItem});
            resources.ApplyResources(this.tsddDate, "tsddDate");
            this.tsddDate.Name = "tsddDate";
            // 
            // includeDateToolStripMenuItem
            // 
            this.includeDateToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeDateToolStripMenuItem.Name = "includeDateToolStripMenuItem";
            resources.ApplyResources(this.includeDateToolStripMenuItem, "includeDateToolStripMenuItem");
            this.includeDateToolStripMenuItem.Click += new System.EventHandler(this.IEIDateToolStripMenuItem_Click);
            // 
            // excludeDateToolStripMenuItem
            // 
            this.excludeDateToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeDateToolStripMenuItem.Name = "excludeDateToolStripMenuItem";
            resources.ApplyResources(this.excludeDateToolStripMenuItem, "excludeDateToolStripMenuItem");
            this.excludeDateToolStripMenuItem.Click += new System.EventHandler(this.IEIDateToolStripMenuItem_Click);
            // 
            // ignoreDateToolStripMenuItem
            // 
            this.ignoreDateToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.column;
            this.ignoreDateToolStripMenuItem.Name = "ignoreDateToolStripMenuItem";
            resources.ApplyResources(this.ignoreDateToolStripMenuItem, "ignoreDateToolStripMenuItem");
            this.ignoreDateToolStripMenuItem.Click += new System.EventHandler(this.IEIDateToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripLabel13
            // 
            this.toolStripLabel13.Name = "toolStripLabel13";
            resources.ApplyResources(this.toolStripLabel13, "toolStripLabel13");
            // 
            // tsddRequest
            // 
            this.tsddRequest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddRequest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.includeToolStripMenuItem3,
            this.excludeToolStripMenuItem3,
            this.ignoreToolStripMenuItem2,
            this.includeRegexToolStripMenuItem,
            this.excludeRegexToolStripMenuItem});
            resources.ApplyResources(this.tsddRequest, "tsddRequest");
            this.tsddRequest.Name = "tsddRequest";
            // 
            // includeToolStripMenuItem3
            // 
            this.includeToolStripMenuItem3.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeToolStripMenuItem3.Name = "includeToolStripMenuItem3";
            resources.ApplyResources(this.includeToolStripMenuItem3, "includeToolStripMenuItem3");
            this.includeToolStripMenuItem3.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeToolStripMenuItem3
            // 
            this.excludeToolStripMenuItem3.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeToolStripMenuItem3.Name = "excludeToolStripMenuItem3";
            resources.ApplyResources(this.excludeToolStripMenuItem3, "excludeToolStripMenuItem3");
            this.excludeToolStripMenuItem3.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // ignoreToolStripMenuItem2
            // 
            this.ignoreToolStripMenuItem2.Image = global::ApacheLogsView.Properties.Resources.column;
            this.ignoreToolStripMenuItem2.Name = "ignoreToolStripMenuItem2";
            resources.ApplyResources(this.ignoreToolStripMenuItem2, "ignoreToolStripMenuItem2");
            this.ignoreToolStripMenuItem2.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // includeRegexToolStripMenuItem
            // 
            this.includeRegexToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeRegexToolStripMenuItem.Name = "includeRegexToolStripMenuItem";
            resources.ApplyResources(this.includeRegexToolStripMenuItem, "includeRegexToolStripMenuItem");
            this.includeRegexToolStripMenuItem.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeRegexToolStripMenuItem
            // 
            this.excludeRegexToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeRegexToolStripMenuItem.Name = "excludeRegexToolStripMenuItem";
            resources.ApplyResources(this.excludeRegexToolStripMenuItem, "excludeRegexToolStripMenuItem");
            this.excludeRegexToolStripMenuItem.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripTBoxRequest2
            // 
            resources.ApplyResources(this.toolStripTBoxRequest2, "toolStripTBoxRequest2");
            this.toolStripTBoxRequest2.Name = "toolStripTBoxRequest2";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // toolStripLabel14
            // 
            this.toolStripLabel14.Name = "toolStripLabel14";
            resources.ApplyResources(this.toolStripLabel14, "toolStripLabel14");
            // 
            // tsddUserAgent
            // 
            this.tsddUserAgent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddUserAgent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.includeToolStripMenuItem4,
            this.excludeToolStripMenuItem4,
            this.ignoreToolStripMenuItem3,
            this.includeRegexToolStripMenuItem1,
            this.excludeRegexToolStripMenuItem1});
            resources.ApplyResources(this.tsddUserAgent, "tsddUserAgent");
            this.tsddUserAgent.Name = "tsddUserAgent";
            // 
            // includeToolStripMenuItem4
            // 
            this.includeToolStripMenuItem4.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeToolStripMenuItem4.Name = "includeToolStripMenuItem4";
            resources.ApplyResources(this.includeToolStripMenuItem4, "includeToolStripMenuItem4");
            this.includeToolStripMenuItem4.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeToolStripMenuItem4
            // 
            this.excludeToolStripMenuItem4.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeToolStripMenuItem4.Name = "excludeToolStripMenuItem4";
            resources.ApplyResources(this.excludeToolStripMenuItem4, "excludeToolStripMenuItem4");
            this.excludeToolStripMenuItem4.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // ignoreToolStripMenuItem3
            // 
            this.ignoreToolStripMenuItem3.Image = global::ApacheLogsView.Properties.Resources.column;
            this.ignoreToolStripMenuItem3.Name = "ignoreToolStripMenuItem3";
            resources.ApplyResources(this.ignoreToolStripMenuItem3, "ignoreToolStripMenuItem3");
            this.ignoreToolStripMenuItem3.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // includeRegexToolStripMenuItem1
            // 
            this.includeRegexToolStripMenuItem1.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeRegexToolStripMenuItem1.Name = "includeRegexToolStripMenuItem1";
            resources.ApplyResources(this.includeRegexToolStripMenuItem1, "includeRegexToolStripMenuItem1");
            this.includeRegexToolStripMenuItem1.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeRegexToolStripMenuItem1
            // 
            this.excludeRegexToolStripMenuItem1.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeRegexToolStripMenuItem1.Name = "excludeRegexToolStripMenuItem1";
            resources.ApplyResources(this.excludeRegexToolStripMenuItem1, "excludeRegexToolStripMenuItem1");
            this.excludeRegexToolStripMenuItem1.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripTBoxUserAgent2
            // 
            resources.ApplyResources(this.toolStripTBoxUserAgent2, "toolStripTBoxUserAgent2");
            this.toolStripTBoxUserAgent2.Name = "toolStripTBoxUserAgent2";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // toolStripLabel15
            // 
            this.toolStripLabel15.Name = "toolStripLabel15";
            resources.ApplyResources(this.toolStripLabel15, "toolStripLabel15");
            // 
            // tsddReferer
            // 
            this.tsddReferer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddReferer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.includeToolStripMenuItem5,
            this.excludeToolStripMenuItem5,
            this.ignoreToolStripMenuItem4,
            this.includeRegexToolStripMenuItem2,
            this.excludeRegexToolStripMenuItem2});
            resources.ApplyResources(this.tsddReferer, "tsddReferer");
            this.tsddReferer.Name = "tsddReferer";
            // 
            // includeToolStripMenuItem5
            // 
            this.includeToolStripMenuItem5.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeToolStripMenuItem5.Name = "includeToolStripMenuItem5";
            resources.ApplyResources(this.includeToolStripMenuItem5, "includeToolStripMenuItem5");
            this.includeToolStripMenuItem5.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeToolStripMenuItem5
            // 
            this.excludeToolStripMenuItem5.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeToolStripMenuItem5.Name = "excludeToolStripMenuItem5";
            resources.ApplyResources(this.excludeToolStripMenuItem5, "excludeToolStripMenuItem5");
            this.excludeToolStripMenuItem5.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // ignoreToolStripMenuItem4
            // 
            this.ignoreToolStripMenuItem4.Image = global::ApacheLogsView.Properties.Resources.column;
            this.ignoreToolStripMenuItem4.Name = "ignoreToolStripMenuItem4";
            resources.ApplyResources(this.ignoreToolStripMenuItem4, "ignoreToolStripMenuItem4");
            this.ignoreToolStripMenuItem4.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // includeRegexToolStripMenuItem2
            // 
            this.includeRegexToolStripMenuItem2.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeRegexToolStripMenuItem2.Name = "includeRegexToolStripMenuItem2";
            resources.ApplyResources(this.includeRegexToolStripMenuItem2, "includeRegexToolStripMenuItem2");
            this.includeRegexToolStripMenuItem2.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeRegexToolStripMenuItem2
            // 
            this.excludeRegexToolStripMenuItem2.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeRegexToolStripMenuItem2.Name = "excludeRegexToolStripMenuItem2";
            resources.ApplyResources(this.excludeRegexToolStripMenuItem2, "excludeRegexToolStripMenuItem2");
            this.excludeRegexToolStripMenuItem2.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripTBoxReferer2
            // 
            resources.ApplyResources(this.toolStripTBoxReferer2, "toolStripTBoxReferer2");
            this.toolStripTBoxReferer2.Name = "toolStripTBoxReferer2";
            // 
            // toolStripSeparatorUser
            // 
            this.toolStripSeparatorUser.Name = "toolStripSeparatorUser";
            resources.ApplyResources(this.toolStripSeparatorUser, "toolStripSeparatorUser");
            // 
            // toolStripLabelUser
            // 
            this.toolStripLabelUser.Name = "toolStripLabelUser";
            resources.ApplyResources(this.toolStripLabelUser, "toolStripLabelUser");
            // 
            // tsddUser
            // 
            this.tsddUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddUser.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.includeToolStripMenuItem,
            this.excludeToolStripMenuItem,
            this.ignoreToolStripMenuItem5,
            this.includeRegexToolStripMenuItem3,
            this.excludeRegexToolStripMenuItem3});
            resources.ApplyResources(this.tsddUser, "tsddUser");
            this.tsddUser.Name = "tsddUser";
            // 
            // includeToolStripMenuItem
            // 
            this.includeToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeToolStripMenuItem.Name = "includeToolStripMenuItem";
            resources.ApplyResources(this.includeToolStripMenuItem, "includeToolStripMenuItem");
            this.includeToolStripMenuItem.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeToolStripMenuItem
            // 
            this.excludeToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeToolStripMenuItem.Name = "excludeToolStripMenuItem";
            resources.ApplyResources(this.excludeToolStripMenuItem, "excludeToolStripMenuItem");
            this.excludeToolStripMenuItem.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // ignoreToolStripMenuItem5
            // 
            this.ignoreToolStripMenuItem5.Image = global::ApacheLogsView.Properties.Resources.column;
            this.ignoreToolStripMenuItem5.Name = "ignoreToolStripMenuItem5";
            resources.ApplyResources(this.ignoreToolStripMenuItem5, "ignoreToolStripMenuItem5");
            this.ignoreToolStripMenuItem5.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // includeRegexToolStripMenuItem3
            // 
            this.includeRegexToolStripMenuItem3.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeRegexToolStripMenuItem3.Name = "includeRegexToolStripMenuItem3";
            resources.ApplyResources(this.includeRegexToolStripMenuItem3, "includeRegexToolStripMenuItem3");
            this.includeRegexToolStripMenuItem3.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeRegexToolStripMenuItem3
            // 
            this.excludeRegexToolStripMenuItem3.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeRegexToolStripMenuItem3.Name = "excludeRegexToolStripMenuItem3";
            resources.ApplyResources(this.excludeRegexToolStripMenuItem3, "excludeRegexToolStripMenuItem3");
            this.excludeRegexToolStripMenuItem3.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripTBoxUser2
            // 
            resources.ApplyResources(this.toolStripTBoxUser2, "toolStripTBoxUser2");
            this.toolStripTBoxUser2.Name = "toolStripTBoxUser2";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripLabelVHost
            // 
            this.toolStripLabelVHost.Name = "toolStripLabelVHost";
            resources.ApplyResources(this.toolStripLabelVHost, "toolStripLabelVHost");
            // 
            // tsddVHost
            // 
            this.tsddVHost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddVHost.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem42,
            this.toolStripMenuItem43,
            this.toolStripMenuItem44,
            this.toolStripMenuItem45,
            this.toolStripMenuItem46});
            resources.ApplyResources(this.tsddVHost, "tsddVHost");
            this.tsddVHost.Name = "tsddVHost";
            // 
            // toolStripMenuItem42
            // 
            this.toolStripMenuItem42.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.toolStripMenuItem42.Name = "toolStripMenuItem42";
            resources.ApplyResources(this.toolStripMenuItem42, "toolStripMenuItem42");
            this.toolStripMenuItem42.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripMenuItem43
            // 
            this.toolStripMenuItem43.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.toolStripMenuItem43.Name = "toolStripMenuItem43";
            resources.ApplyResources(this.toolStripMenuItem43, "toolStripMenuItem43");
            this.toolStripMenuItem43.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripMenuItem44
            // 
            this.toolStripMenuItem44.Image = global::ApacheLogsView.Properties.Resources.column;
            this.toolStripMenuItem44.Name = "toolStripMenuItem44";
            resources.ApplyResources(this.toolStripMenuItem44, "toolStripMenuItem44");
            this.toolStripMenuItem44.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripMenuItem45
            // 
            this.toolStripMenuItem45.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.toolStripMenuItem45.Name = "toolStripMenuItem45";
            resources.ApplyResources(this.toolStripMenuItem45, "toolStripMenuItem45");
            this.toolStripMenuItem45.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripMenuItem46
            // 
            this.toolStripMenuItem46.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.toolStripMenuItem46.Name = "toolStripMenuItem46";
            resources.ApplyResources(this.toolStripMenuItem46, "toolStripMenuItem46");
            this.toolStripMenuItem46.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripTBoxVHost2
            // 
            resources.ApplyResources(this.toolStripTBoxVHost2, "toolStripTBoxVHost2");
            this.toolStripTBoxVHost2.Name = "toolStripTBoxVHost2";
            // 
            // toolStripSeparatorVHost
            // 
            this.toolStripSeparatorVHost.Name = "toolStripSeparatorVHost";
            resources.ApplyResources(this.toolStripSeparatorVHost, "toolStripSeparatorVHost");
            // 
            // toolStripSort
            // 
            resources.ApplyResources(this.toolStripSort, "toolStripSort");
            this.toolStripSort.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButtonSort,
            this.tsBtnSortAsc,
            this.tsBtnSortDsc});
            this.toolStripSort.Name = "toolStripSort";
            // 
            // toolStripSplitButtonSort
            // 
            this.toolStripSplitButtonSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButtonSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sizeToolStripMenuItem,
            this.requestToolStripMenuItem,
            this.refererToolStripMenuItem,
            this.countryToolStripMenuItem1,
            this.cityToolStripMenuItem,
            this.userAgentToolStripMenuItem1,
            this.dateToolStripMenuItem,
            this.iPAddressToolStripMenuItem,
            this.statusCodeToolStripMenuItem,
            this.userToolStripMenuItem,
            this.timeTakenToolStripMenuItem1,
            this.virtualHostToolStripMenuItem,
            this.noneToolStripMenuItem});
            resources.ApplyResources(this.toolStripSplitButtonSort, "toolStripSplitButtonSort");
            this.toolStripSplitButtonSort.Name = "toolStripSplitButtonSort";
            this.toolStripSplitButtonSort.ButtonClick += new System.EventHandler(this.toolStripSplitButtonSort_ButtonClick);
            // 
            // sizeToolStripMenuItem
            // 
            this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
            resources.ApplyResources(this.sizeToolStripMenuItem, "sizeToolStripMenuItem");
            this.sizeToolStripMenuItem.Tag = "1";
            this.sizeToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // requestToolStripMenuItem
            // 
            this.requestToolStripMenuItem.Name = "requestToolStripMenuItem";
            resources.ApplyResources(this.requestToolStripMenuItem, "requestToolStripMenuItem");
            this.requestToolStripMenuItem.Tag = "2";
            this.requestToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // refererToolStripMenuItem
            // 
            this.refererToolStripMenuItem.Name = "refererToolStripMenuItem";
            resources.ApplyResources(this.refererToolStripMenuItem, "refererToolStripMenuItem");
            this.refererToolStripMenuItem.Tag = "3";
            this.refererToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // countryToolStripMenuItem1
            // 
            this.countryToolStripMenuItem1.Name = "countryToolStripMenuItem1";
            resources.ApplyResources(this.countryToolStripMenuItem1, "countryToolStripMenuItem1");
            this.countryToolStripMenuItem1.Tag = "4";
            this.countryToolStripMenuItem1.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // cityToolStripMenuItem
            // 
            this.cityToolStripMenuItem.Name = "cityToolStripMenuItem";
            resources.ApplyResources(this.cityToolStripMenuItem, "cityToolStripMenuItem");
            this.cityToolStripMenuItem.Tag = "15";
            this.cityToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // userAgentToolStripMenuItem1
            // 
            this.userAgentToolStripMenuItem1.Name = "userAgentToolStripMenuItem1";
            resources.ApplyResources(this.userAgentToolStripMenuItem1, "userAgentToolStripMenuItem1");
            this.userAgentToolStripMenuItem1.Tag = "5";
            this.userAgentToolStripMenuItem1.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // dateToolStripMenuItem
            // 
            this.dateToolStripMenuItem.Name = "dateToolStripMenuItem";
            resources.ApplyResources(this.dateToolStripMenuItem, "dateToolStripMenuItem");
            this.dateToolStripMenuItem.Tag = "6";
            this.dateToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // iPAddressToolStripMenuItem
            // 
            this.iPAddressToolStripMenuItem.Name = "iPAddressToolStripMenuItem";
            resources.ApplyResources(this.iPAddressToolStripMenuItem, "iPAddressToolStripMenuItem");
            this.iPAddressToolStripMenuItem.Tag = "10";
            this.iPAddressToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // statusCodeToolStripMenuItem
            // 
            this.statusCodeToolStripMenuItem.Name = "statusCodeToolStripMenuItem";
            resources.ApplyResources(this.statusCodeToolStripMenuItem, "statusCodeToolStripMenuItem");
            this.statusCodeToolStripMenuItem.Tag = "9";
            this.statusCodeToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // userToolStripMenuItem
            // 
            this.userToolStripMenuItem.Name = "userToolStripMenuItem";
            resources.ApplyResources(this.userToolStripMenuItem, "userToolStripMenuItem");
            this.userToolStripMenuItem.Tag = "7";
            this.userToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // timeTakenToolStripMenuItem1
            // 
            this.timeTakenToolStripMenuItem1.Name = "timeTakenToolStripMenuItem1";
            resources.ApplyResources(this.timeTakenToolStripMenuItem1, "timeTakenToolStripMenuItem1");
            this.timeTakenToolStripMenuItem1.Tag = "8";
            this.timeTakenToolStripMenuItem1.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // virtualHostToolStripMenuItem
            // 
            this.virtualHostToolStripMenuItem.Name = "virtualHostToolStripMenuItem";
            resources.ApplyResources(this.virtualHostToolStripMenuItem, "virtualHostToolStripMenuItem");
            this.virtualHostToolStripMenuItem.Tag = "11";
            this.virtualHostToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // noneToolStripMenuItem
            // 
            this.noneToolStripMenuItem.Name = "noneToolStripMenuItem";
            resources.ApplyResources(this.noneToolStripMenuItem, "noneToolStripMenuItem");
            this.noneToolStripMenuItem.Tag = "-1";
            this.noneToolStripMenuItem.Click += new System.EventHandler(this.SOToolStripMenuItem_Click);
            // 
            // tsBtnSortAsc
            // 
            this.tsBtnSortAsc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnSortAsc.Image = global::ApacheLogsView.Properties.Resources.sort_ascending;
            resources.ApplyResources(this.tsBtnSortAsc, "tsBtnSortAsc");
            this.tsBtnSortAsc.Name = "tsBtnSortAsc";
            this.tsBtnSortAsc.Click += new System.EventHandler(this.tsBtnSortAsc_Click);
            // 
            // tsBtnSortDsc
            // 
            this.tsBtnSortDsc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnSortDsc.Image = global::ApacheLogsView.Properties.Resources.sort_descending;
            resources.ApplyResources(this.tsBtnSortDsc, "tsBtnSortDsc");
            this.tsBtnSortDsc.Name = "tsBtnSortDsc";
            this.tsBtnSortDsc.Click += new System.EventHandler(this.tsBtnSortAsc_Click);
            // 
            // toolStripRefresh
            // 
            resources.ApplyResources(this.toolStripRefresh, "toolStripRefresh");
            this.toolStripRefresh.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnRefresh,
            this.toolStripBtnScroll,
            this.toolStripRefreshNow,
            this.toolStripSeparator2});
            this.toolStripRefresh.Name = "toolStripRefresh";
            // 
            // toolStripBtnRefresh
            // 
            this.toolStripBtnRefresh.CheckOnClick = true;
            this.toolStripBtnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnRefresh.Image = global::ApacheLogsView.Properties.Resources.refresh16;
            resources.ApplyResources(this.toolStripBtnRefresh, "toolStripBtnRefresh");
            this.toolStripBtnRefresh.Name = "toolStripBtnRefresh";
            this.toolStripBtnRefresh.Click += new System.EventHandler(this.toolStripBtnRefresh_Click);
            // 
            // toolStripBtnScroll
            // 
            this.toolStripBtnScroll.CheckOnClick = true;
            this.toolStripBtnScroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnScroll, "toolStripBtnScroll");
            this.toolStripBtnScroll.Name = "toolStripBtnScroll";
            this.toolStripBtnScroll.Click += new System.EventHandler(this.toolStripBtnScroll_Click);
            // 
            // toolStripRefreshNow
            // 
            this.toolStripRefreshNow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripRefreshNow.Image = global::ApacheLogsView.Properties.Resources.drefresh16;
            resources.ApplyResources(this.toolStripRefreshNow, "toolStripRefreshNow");
            this.toolStripRefreshNow.Name = "toolStripRefreshNow";
            this.toolStripRefreshNow.Click += new System.EventHandler(this.toolStripRefreshNow_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStipFilter
            // 
            resources.ApplyResources(this.toolStipFilter, "toolStipFilter");
            this.toolStipFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel9,
            this.toolStripLabel10,
            this.tsddStatus,
            this.toolStripComboBox2,
            this.toolStripSeparator11,
            this.toolStripLabel11,
            this.tsddIPAddress,
            this.toolStripTboxIP2,
            this.toolSDDBtnGetIPAddrs2,
            this.toolStripSeparator12,
            this.toolStripDDBtnRequestType,
            this.toolStripSeparator13,
            this.toolStripBtnApplyFilter2,
            this.toolStripButton2,
            this.toolStripSeparator14,
            this.toolStripDropDownButton1});
            this.toolStipFilter.Name = "toolStipFilter";
            // 
            // toolStripLabel9
            // 
            resources.ApplyResources(this.toolStripLabel9, "toolStripLabel9");
            this.toolStripLabel9.Name = "toolStripLabel9";
            // 
            // toolStripLabel10
            // 
            this.toolStripLabel10.Name = "toolStripLabel10";
            resources.ApplyResources(this.toolStripLabel10, "toolStripLabel10");
            // 
            // tsddStatus
            // 
            this.tsddStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.includeToolStripMenuItem1,
            this.excludeToolStripMenuItem1,
            this.ignoreToolStripMenuItem});
            resources.ApplyResources(this.tsddStatus, "tsddStatus");
            this.tsddStatus.Name = "tsddStatus";
            // 
            // includeToolStripMenuItem1
            // 
            this.includeToolStripMenuItem1.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeToolStripMenuItem1.Name = "includeToolStripMenuItem1";
            resources.ApplyResources(this.includeToolStripMenuItem1, "includeToolStripMenuItem1");
            this.includeToolStripMenuItem1.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeToolStripMenuItem1
            // 
            this.excludeToolStripMenuItem1.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeToolStripMenuItem1.Name = "excludeToolStripMenuItem1";
            resources.ApplyResources(this.excludeToolStripMenuItem1, "excludeToolStripMenuItem1");
            this.excludeToolStripMenuItem1.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // ignoreToolStripMenuItem
            // 
            this.ignoreToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.column;
            this.ignoreToolStripMenuItem.Name = "ignoreToolStripMenuItem";
            resources.ApplyResources(this.ignoreToolStripMenuItem, "ignoreToolStripMenuItem");
            this.ignoreToolStripMenuItem.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripComboBox2
            // 
            this.toolStripComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox2.Name = "toolStripComboBox2";
            resources.ApplyResources(this.toolStripComboBox2, "toolStripComboBox2");
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // toolStripLabel11
            // 
            this.toolStripLabel11.Name = "toolStripLabel11";
            resources.ApplyResources(this.toolStripLabel11, "toolStripLabel11");
            // 
            // tsddIPAddress
            // 
            this.tsddIPAddress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddIPAddress.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.includeToolStripMenuItem2,
            this.excludeToolStripMenuItem2,
            this.ignoreToolStripMenuItem1,
            this.includeRegexToolStripMenuItem4,
            this.excludeRegexToolStripMenuItem4,
            this.toolStripMenuItem39,
            this.uniqueIPsToolStripMenuItem});
            resources.ApplyResources(this.tsddIPAddress, "tsddIPAddress");
            this.tsddIPAddress.Name = "tsddIPAddress";
            // 
            // includeToolStripMenuItem2
            // 
            this.includeToolStripMenuItem2.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeToolStripMenuItem2.Name = "includeToolStripMenuItem2";
            resources.ApplyResources(this.includeToolStripMenuItem2, "includeToolStripMenuItem2");
            this.includeToolStripMenuItem2.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeToolStripMenuItem2
            // 
            this.excludeToolStripMenuItem2.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeToolStripMenuItem2.Name = "excludeToolStripMenuItem2";
            resources.ApplyResources(this.excludeToolStripMenuItem2, "excludeToolStripMenuItem2");
            this.excludeToolStripMenuItem2.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // ignoreToolStripMenuItem1
            // 
            this.ignoreToolStripMenuItem1.Image = global::ApacheLogsView.Properties.Resources.column;
            this.ignoreToolStripMenuItem1.Name = "ignoreToolStripMenuItem1";
            resources.ApplyResources(this.ignoreToolStripMenuItem1, "ignoreToolStripMenuItem1");
            this.ignoreToolStripMenuItem1.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // includeRegexToolStripMenuItem4
            // 
            this.includeRegexToolStripMenuItem4.Image = global::ApacheLogsView.Properties.Resources.column_add;
            this.includeRegexToolStripMenuItem4.Name = "includeRegexToolStripMenuItem4";
            resources.ApplyResources(this.includeRegexToolStripMenuItem4, "includeRegexToolStripMenuItem4");
            this.includeRegexToolStripMenuItem4.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // excludeRegexToolStripMenuItem4
            // 
            this.excludeRegexToolStripMenuItem4.Image = global::ApacheLogsView.Properties.Resources.column_delete;
            this.excludeRegexToolStripMenuItem4.Name = "excludeRegexToolStripMenuItem4";
            resources.ApplyResources(this.excludeRegexToolStripMenuItem4, "excludeRegexToolStripMenuItem4");
            this.excludeRegexToolStripMenuItem4.Click += new System.EventHandler(this.IEIToolStripMenuItem_Click);
            // 
            // toolStripMenuItem39
            // 
            this.toolStripMenuItem39.Name = "toolStripMenuItem39";
            resources.ApplyResources(this.toolStripMenuItem39, "toolStripMenuItem39");
            // 
            // uniqueIPsToolStripMenuItem
            // 
            this.uniqueIPsToolStripMenuItem.CheckOnClick = true;
            this.uniqueIPsToolStripMenuItem.Name = "uniqueIPsToolStripMenuItem";
            resources.ApplyResources(this.uniqueIPsToolStripMenuItem, "uniqueIPsToolStripMenuItem");
            // 
            // toolStripTboxIP2
            // 
            resources.ApplyResources(this.toolStripTboxIP2, "toolStripTboxIP2");
            this.toolStripTboxIP2.Name = "toolStripTboxIP2";
            // 
            // toolSDDBtnGetIPAddrs2
            // 
            this.toolSDDBtnGetIPAddrs2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSDDBtnGetIPAddrs2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.botsToolStripMenuItem2,
            this.botsbyUserAgentToolStripMenuItem,
            this.countryToolStripMenuItem2,
            this.topIPAddressesToolStripMenuItem2,
            this.errorIPAddressesToolStripMenuItem2,
            this.toolStripMenuItem36,
            this.clearToolStripMenuItem2});
            resources.ApplyResources(this.toolSDDBtnGetIPAddrs2, "toolSDDBtnGetIPAddrs2");
            this.toolSDDBtnGetIPAddrs2.Name = "toolSDDBtnGetIPAddrs2";
            // 
            // botsToolStripMenuItem2
            // 
            this.botsToolStripMenuItem2.Name = "botsToolStripMenuItem2";
            resources.ApplyResources(this.botsToolStripMenuItem2, "botsToolStripMenuItem2");
            this.botsToolStripMenuItem2.Click += new System.EventHandler(this.botsToolStripMenuItem2_Click);
            // 
            // botsbyUserAgentToolStripMenuItem
            // 
            this.botsbyUserAgentToolStripMenuItem.Name = "botsbyUserAgentToolStripMenuItem";
            resources.ApplyResources(this.botsbyUserAgentToolStripMenuItem, "botsbyUserAgentToolStripMenuItem");
            this.botsbyUserAgentToolStripMenuItem.Click += new System.EventHandler(this.botsbyUserAgentToolStripMenuItem_Click);
            // 
            // countryToolStripMenuItem2
            // 
            this.countryToolStripMenuItem2.Name = "countryToolStripMenuItem2";
            resources.ApplyResources(this.countryToolStripMenuItem2, "countryToolStripMenuItem2");
            this.countryToolStripMenuItem2.Click += new System.EventHandler(this.countryToolStripMenuItem2_Click);
            // 
            // topIPAddressesToolStripMenuItem2
            // 
            this.topIPAddressesToolStripMenuItem2.Name = "topIPAddressesToolStripMenuItem2";
            resources.ApplyResources(this.topIPAddressesToolStripMenuItem2, "topIPAddressesToolStripMenuItem2");
            this.topIPAddressesToolStripMenuItem2.Click += new System.EventHandler(this.topIPAddressesToolStripMenuItem2_Click);
            // 
            // errorIPAddressesToolStripMenuItem2
            // 
            this.errorIPAddressesToolStripMenuItem2.Name = "errorIPAddressesToolStripMenuItem2";
            resources.ApplyResources(this.errorIPAddressesToolStripMenuItem2, "errorIPAddressesToolStripMenuItem2");
            this.errorIPAddressesToolStripMenuItem2.Click += new System.EventHandler(this.errorIPAddressesToolStripMenuItem2_Click);
            // 
            // toolStripMenuItem36
            // 
            this.toolStripMenuItem36.Name = "toolStripMenuItem36";
            resources.ApplyResources(this.toolStripMenuItem36, "toolStripMenuItem36");
            // 
            // clearToolStripMenuItem2
            // 
            this.clearToolStripMenuItem2.Name = "clearToolStripMenuItem2";
            resources.ApplyResources(this.clearToolStripMenuItem2, "clearToolStripMenuItem2");
            this.clearToolStripMenuItem2.Click += new System.EventHandler(this.clearToolStripMenuItem2_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // toolStripDDBtnRequestType
            // 
            this.toolStripDDBtnRequestType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDDBtnRequestType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem28,
            this.toolStripMenuItem29,
            this.toolStripMenuItem30,
            this.toolStripMenuItem31,
            this.toolStripMenuItem32,
            this.toolStripMenuItem33});
            resources.ApplyResources(this.toolStripDDBtnRequestType, "toolStripDDBtnRequestType");
            this.toolStripDDBtnRequestType.Name = "toolStripDDBtnRequestType";
            this.toolStripDDBtnRequestType.Tag = "0";
            // 
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            resources.ApplyResources(this.toolStripMenuItem28, "toolStripMenuItem28");
            this.toolStripMenuItem28.Tag = "0";
            this.toolStripMenuItem28.Click += new System.EventHandler(this.toolStripDDBtnRequestType_Click);
            // 
            // toolStripMenuItem29
            // 
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            resources.ApplyResources(this.toolStripMenuItem29, "toolStripMenuItem29");
            this.toolStripMenuItem29.Tag = "1";
            this.toolStripMenuItem29.Click += new System.EventHandler(this.toolStripDDBtnRequestType_Click);
            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            resources.ApplyResources(this.toolStripMenuItem30, "toolStripMenuItem30");
            this.toolStripMenuItem30.Tag = "2";
            this.toolStripMenuItem30.Click += new System.EventHandler(this.toolStripDDBtnRequestType_Click);
            // 
            // toolStripMenuItem31
            // 
            this.toolStripMenuItem31.Name = "toolStripMenuItem31";
            resources.ApplyResources(this.toolStripMenuItem31, "toolStripMenuItem31");
            this.toolStripMenuItem31.Tag = "3";
            this.toolStripMenuItem31.Click += new System.EventHandler(this.toolStripDDBtnRequestType_Click);
            // 
            // toolStripMenuItem32
            // 
            this.toolStripMenuItem32.Name = "toolStripMenuItem32";
            resources.ApplyResources(this.toolStripMenuItem32, "toolStripMenuItem32");
            this.toolStripMenuItem32.Tag = "4";
            this.toolStripMenuItem32.Click += new System.EventHandler(this.toolStripDDBtnRequestType_Click);
            // 
            // toolStripMenuItem33
            // 
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            resources.ApplyResources(this.toolStripMenuItem33, "toolStripMenuItem33");
            this.toolStripMenuItem33.Tag = "9";
            this.toolStripMenuItem33.Click += new System.EventHandler(this.toolStripDDBtnRequestType_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // toolStripBtnApplyFilter2
            // 
            this.toolStripBtnApplyFilter2.Image = global::ApacheLogsView.Properties.Resources.funnel_16;
            resources.ApplyResources(this.toolStripBtnApplyFilter2, "toolStripBtnApplyFilter2");
            this.toolStripBtnApplyFilter2.Name = "toolStripBtnApplyFilter2";
            this.toolStripBtnApplyFilter2.Click += new System.EventHandler(this.toolStripBtnApplyFilter2_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadFilterToolStripMenuItem,
            this.saveFilterToolStripMenuItem,
            this.toolStripMenuItem23,
            this.resetListToolStripMenuItem,
            this.toolStripMenuItem25,
            this.toolStripBtnAFEnabled2});
            this.toolStripDropDownButton1.Image = global::ApacheLogsView.Properties.Resources.funnel_edit16;
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // loadFilterToolStripMenuItem
            // 
            this.loadFilterToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.funnel_add16;
            this.loadFilterToolStripMenuItem.Name = "loadFilterToolStripMenuItem";
            resources.ApplyResources(this.loadFilterToolStripMenuItem, "loadFilterToolStripMenuItem");
            this.loadFilterToolStripMenuItem.Click += new System.EventHandler(this.loadFilterToolStripMenuItem_Click);
            // 
            // saveFilterToolStripMenuItem
            // 
            this.saveFilterToolStripMenuItem.Image = global::ApacheLogsView.Properties.Resources.funnel_save16;
            this.saveFilterToolStripMenuItem.Name = "saveFilterToolStripMenuItem";
            resources.ApplyResources(this.saveFilterToolStripMenuItem, "saveFilterToolStripMenuItem");
            this.saveFilterToolStripMenuItem.Click += new System.EventHandler(this.saveFilterToolStripMenuItem_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            resources.ApplyResources(this.toolStripMenuItem23, "toolStripMenuItem23");
            // 
            // resetListToolStripMenuItem
            // 
            this.resetListToolStripMenuItem.Name = "resetListToolStripMenuItem";
            resources.ApplyResources(this.resetListToolStripMenuItem, "resetListToolStripMenuItem");
            this.resetListToolStripMenuItem.Click += new System.EventHandler(this.resetListToolStripMenuItem_Click);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            resources.ApplyResources(this.toolStripMenuItem25, "toolStripMenuItem25");
            // 
            // toolStripBtnAFEnabled2
            // 
            this.toolStripBtnAFEnabled2.Image = global::ApacheLogsView.Properties.Resources.funnel_new;
            this.toolStripBtnAFEnabled2.Name = "toolStripBtnAFEnabled2";
            resources.ApplyResources(this.toolStripBtnAFEnabled2, "toolStripBtnAFEnabled2");
            this.toolStripBtnAFEnabled2.Click += new System.EventHandler(this.showHideAdvancedFilterToolStripMenuItem1_Click);
            // 
            // toolStripMain
            // 
            resources.ApplyResources(this.toolStripMain, "toolStripMain");
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnAddL,
            this.toolStripBtnAddErrLog,
            this.toolStripBtnSplitLog,
            this.toolStripSeparator4,
            this.toolStripBtnFind,
            this.toolStripBtnHighlt});
            this.toolStripMain.Name = "toolStripMain";
            // 
            // toolStripBtnAddL
            // 
            this.toolStripBtnAddL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnAddL, "toolStripBtnAddL");
            this.toolStripBtnAddL.Name = "toolStripBtnAddL";
            this.toolStripBtnAddL.Click += new System.EventHandler(this.addLogToolStripMenuItem_Click);
            // 
            // toolStripBtnAddErrLog
            // 
            this.toolStripBtnAddErrLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnAddErrLog, "toolStripBtnAddErrLog");
            this.toolStripBtnAddErrLog.Name = "toolStripBtnAddErrLog";
            this.toolStripBtnAddErrLog.Click += new System.EventHandler(this.toolStripBtnAddErrLog_Click);
            // 
            // toolStripBtnSplitLog
            // 
            this.toolStripBtnSplitLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnSplitLog, "toolStripBtnSplitLog");
            this.toolStripBtnSplitLog.Name = "toolStripBtnSplitLog";
            this.toolStripBtnSplitLog.Click += new System.EventHandler(this.toolStripBtnSplitLog_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripBtnFind
            // 
            this.toolStripBtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnFind, "toolStripBtnFind");
            this.toolStripBtnFind.Name = "toolStripBtnFind";
            this.toolStripBtnFind.Click += new System.EventHandler(this.toolStripBtnFind_Click);
            // 
            // toolStripBtnHighlt
            // 
            this.toolStripBtnHighlt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnHighlt, "toolStripBtnHighlt");
            this.toolStripBtnHighlt.Name = "toolStripBtnHighlt";
            this.toolStripBtnHighlt.Click += new System.EventHandler(this.applyLogLineHighlightToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.statisticsToolStripMenuItem,
            this.graphToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addLogToolStripMenuItem,
            this.addErrorLogToolStripMenuItem,
            this.appendLogToolStripMenuItem,
            this.addRemoteLogToolStripMenuItem,
            this.addRemoteErrorLogToolStripMenuItem,
            this.closeLogToolStripMenuItem,
            this.toolStripMenuItem9,
            this.splitLogFileToolStripMenuItem,
            this.toolStripMenuItem21,
            this.exportToolStripMenuItem,
            this.exportSelectedToolStripMenuItem,
            this.toolStripMenuItem4,
            this.viewFTPMessageToolStripMenuItem,
            this.minimiseToTrayToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // addLogToolStripMenuItem
            // 
            this.addLogToolStripMenuItem.Name = "addLogToolStripMenuItem";
            resources.ApplyResources(this.addLogToolStripMenuItem, "addLogToolStripMenuItem");
            this.addLogToolStripMenuItem.Click += new System.EventHandler(this.addLogToolStripMenuItem_Click);
            // 
            // addErrorLogToolStripMenuItem
            // 
            this.addErrorLogToolStripMenuItem.Name = "addErrorLogToolStripMenuItem";
            resources.ApplyResources(this.addErrorLogToolStripMenuItem, "addErrorLogToolStripMenuItem");
            this.addErrorLogToolStripMenuItem.Click += new System.EventHandler(this.addErrorLogToolStripMenuItem_Click);
            // 
            // appendLogToolStripMenuItem
            // 
            this.appendLogToolStripMenuItem.Name = "appendLogToolStripMenuItem";
            resources.ApplyResources(this.appendLogToolStripMenuItem, "appendLogToolStripMenuItem");
            this.appendLogToolStripMenuItem.Click += new System.EventHandler(this.appendLogToolStripMenuItem_Click);
            // 
            // addRemoteLogToolStripMenuItem
            // 
            this.addRemoteLogToolStripMenuItem.Name = "addRemoteLogToolStripMenuItem";
            resources.ApplyResources(this.addRemoteLogToolStripMenuItem, "addRemoteLogToolStripMenuItem");
            this.addRemoteLogToolStripMenuItem.Click += new System.EventHandler(this.addRemoteLogToolStripMenuItem_Click);
            // 
            // addRemoteErrorLogToolStripMenuItem
            // 
            this.addRemoteErrorLogToolStripMenuItem.Name = "addRemoteErrorLogToolStripMenuItem";
            resources.ApplyResources(this.addRemoteErrorLogToolStripMenuItem, "addRemoteErrorLogToolStripMenuItem");
            this.addRemoteErrorLogToolStripMenuItem.Click += new System.EventHandler(this.addRemoteErrorLogToolStripMenuItem_Click);
            // 
            // closeLogToolStripMenuItem
            // 
            this.closeLogToolStripMenuItem.Name = "closeLogToolStripMenuItem";
            resources.ApplyResources(this.closeLogToolStripMenuItem, "closeLogToolStripMenuItem");
            this.closeLogToolStripMenuItem.Click += new System.EventHandler(this.closeLogToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // splitLogFileToolStripMenuItem
            // 
            this.splitLogFileToolStripMenuItem.Name = "splitLogFileToolStripMenuItem";
            resources.ApplyResources(this.splitLogFileToolStripMenuItem, "splitLogFileToolStripMenuItem");
            this.splitLogFileToolStripMenuItem.Click += new System.EventHandler(this.splitLogFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            resources.ApplyResources(this.toolStripMenuItem21, "toolStripMenuItem21");
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // exportSelectedToolStripMenuItem
            // 
            this.exportSelectedToolStripMenuItem.Name = "exportSelectedToolStripMenuItem";
            resources.ApplyResources(this.exportSelectedToolStripMenuItem, "exportSelectedToolStripMenuItem");
            this.exportSelectedToolStripMenuItem.Click += new System.EventHandler(this.exportSelectedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // viewFTPMessageToolStripMenuItem
            // 
            this.viewFTPMessageToolStripMenuItem.Name = "viewFTPMessageToolStripMenuItem";
            resources.ApplyResources(this.viewFTPMessageToolStripMenuItem, "viewFTPMessageToolStripMenuItem");
            this.viewFTPMessageToolStripMenuItem.Click += new System.EventHandler(this.viewFTPMessageToolStripMenuItem_Click);
            // 
            // minimiseToTrayToolStripMenuItem
            // 
            this.minimiseToTrayToolStripMenuItem.Name = "minimiseToTrayToolStripMenuItem";
            resources.ApplyResources(this.minimiseToTrayToolStripMenuItem, "minimiseToTrayToolStripMenuItem");
            this.minimiseToTrayToolStripMenuItem.Click += new System.EventHandler(this.minimiseToTrayToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.copyAdvancedToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.toolStripMenuItem17,
            this.clearSelectionToolStripMenuItem,
            this.countSelectionToolStripMenuItem,
            this.toggleSelectionToolStripMenuItem,
            this.toolStripMenuItem5,
            this.findToolStripMenuItem,
            this.findNextToolStripMenuItem,
            this.findAllToolStripMenuItem,
            this.toolStripMenuItem22,
            this.countListToolStripMenuItem,
            this.toolStripMenuItem12,
            this.iPAddressToCountryToolStripMenuItem,
            this.iPAddressToHostToolStripMenuItem,
            this.toolStripMenuItem51,
            this.logLineHighlightToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolbarToolStripMenuItem,
            this.preferencesToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // copyAdvancedToolStripMenuItem
            // 
            this.copyAdvancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyIPsToolStripMenuItem,
            this.copyRequestsToolStripMenuItem,
            this.copyUserAgentsToolStripMenuItem,
            this.copyReferersToolStripMenuItem});
            this.copyAdvancedToolStripMenuItem.Name = "copyAdvancedToolStripMenuItem";
            resources.ApplyResources(this.copyAdvancedToolStripMenuItem, "copyAdvancedToolStripMenuItem");
            // 
            // copyIPsToolStripMenuItem
            // 
            this.copyIPsToolStripMenuItem.Name = "copyIPsToolStripMenuItem";
            resources.ApplyResources(this.copyIPsToolStripMenuItem, "copyIPsToolStripMenuItem");
            this.copyIPsToolStripMenuItem.Click += new System.EventHandler(this.copyIPsToolStripMenuItem_Click);
            // 
            // copyRequestsToolStripMenuItem
            // 
            this.copyRequestsToolStripMenuItem.Name = "copyRequestsToolStripMenuItem";
            resources.ApplyResources(this.copyRequestsToolStripMenuItem, "copyRequestsToolStripMenuItem");
            this.copyRequestsToolStripMenuItem.Click += new System.EventHandler(this.copyRequestsToolStripMenuItem_Click);
            // 
            // copyUserAgentsToolStripMenuItem
            // 
            this.copyUserAgentsToolStripMenuItem.Name = "copyUserAgentsToolStripMenuItem";
            resources.ApplyResources(this.copyUserAgentsToolStripMenuItem, "copyUserAgentsToolStripMenuItem");
            this.copyUserAgentsToolStripMenuItem.Click += new System.EventHandler(this.copyUserAgentsToolStripMenuItem_Click);
            // 
            // copyReferersToolStripMenuItem
            // 
            this.copyReferersToolStripMenuItem.Name = "copyReferersToolStripMenuItem";
            resources.ApplyResources(this.copyReferersToolStripMenuItem, "copyReferersToolStripMenuItem");
            this.copyReferersToolStripMenuItem.Click += new System.EventHandler(this.copyReferersToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            // 
            // clearSelectionToolStripMenuItem
            // 
            this.clearSelectionToolStripMenuItem.Name = "clearSelectionToolStripMenuItem";
            resources.ApplyResources(this.clearSelectionToolStripMenuItem, "clearSelectionToolStripMenuItem");
            this.clearSelectionToolStripMenuItem.Click += new System.EventHandler(this.clearSelectionToolStripMenuItem_Click);
            // 
            // countSelectionToolStripMenuItem
            // 
            this.countSelectionToolStripMenuItem.Name = "countSelectionToolStripMenuItem";
            resources.ApplyResources(this.countSelectionToolStripMenuItem, "countSelectionToolStripMenuItem");
            this.countSelectionToolStripMenuItem.Click += new System.EventHandler(this.countSelectionToolStripMenuItem_Click);
            // 
            // toggleSelectionToolStripMenuItem
            // 
            this.toggleSelectionToolStripMenuItem.Name = "toggleSelectionToolStripMenuItem";
            resources.ApplyResources(this.toggleSelectionToolStripMenuItem, "toggleSelectionToolStripMenuItem");
            this.toggleSelectionToolStripMenuItem.Click += new System.EventHandler(this.toggleSelectionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            resources.ApplyResources(this.findToolStripMenuItem, "findToolStripMenuItem");
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // findNextToolStripMenuItem
            // 
            this.findNextToolStripMenuItem.Name = "findNextToolStripMenuItem";
            resources.ApplyResources(this.findNextToolStripMenuItem, "findNextToolStripMenuItem");
            this.findNextToolStripMenuItem.Click += new System.EventHandler(this.findNextToolStripMenuItem_Click);
            // 
            // findAllToolStripMenuItem
            // 
            this.findAllToolStripMenuItem.Name = "findAllToolStripMenuItem";
            resources.ApplyResources(this.findAllToolStripMenuItem, "findAllToolStripMenuItem");
            this.findAllToolStripMenuItem.Click += new System.EventHandler(this.findAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            resources.ApplyResources(this.toolStripMenuItem22, "toolStripMenuItem22");
            // 
            // countListToolStripMenuItem
            // 
            this.countListToolStripMenuItem.Name = "countListToolStripMenuItem";
            resources.ApplyResources(this.countListToolStripMenuItem, "countListToolStripMenuItem");
            this.countListToolStripMenuItem.Click += new System.EventHandler(this.countListToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            // 
            // iPAddressToCountryToolStripMenuItem
            // 
            this.iPAddressToCountryToolStripMenuItem.Name = "iPAddressToCountryToolStripMenuItem";
            resources.ApplyResources(this.iPAddressToCountryToolStripMenuItem, "iPAddressToCountryToolStripMenuItem");
            this.iPAddressToCountryToolStripMenuItem.Click += new System.EventHandler(this.iPAddressToCountryToolStripMenuItem_Click);
            // 
            // iPAddressToHostToolStripMenuItem
            // 
            this.iPAddressToHostToolStripMenuItem.Name = "iPAddressToHostToolStripMenuItem";
            resources.ApplyResources(this.iPAddressToHostToolStripMenuItem, "iPAddressToHostToolStripMenuItem");
            this.iPAddressToHostToolStripMenuItem.Click += new System.EventHandler(this.iPAddressToHostToolStripMenuItem_Click);
            // 
            // toolStripMenuItem51
            // 
            this.toolStripMenuItem51.Name = "toolStripMenuItem51";
            resources.ApplyResources(this.toolStripMenuItem51, "toolStripMenuItem51");
            // 
            // logLineHighlightToolStripMenuItem
            // 
            this.logLineHighlightToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyLogLineHighlightToolStripMenuItem,
            this.clearLogLineHighlightToolStripMenuItem});
            this.logLineHighlightToolStripMenuItem.Name = "logLineHighlightToolStripMenuItem";
            resources.ApplyResources(this.logLineHighlightToolStripMenuItem, "logLineHighlightToolStripMenuItem");
            // 
            // applyLogLineHighlightToolStripMenuItem
            // 
            this.applyLogLineHighlightToolStripMenuItem.Name = "applyLogLineHighlightToolStripMenuItem";
            resources.ApplyResources(this.applyLogLineHighlightToolStripMenuItem, "applyLogLineHighlightToolStripMenuItem");
            this.applyLogLineHighlightToolStripMenuItem.Click += new System.EventHandler(this.applyLogLineHighlightToolStripMenuItem_Click);
            // 
            // clearLogLineHighlightToolStripMenuItem
            // 
            this.clearLogLineHighlightToolStripMenuItem.Name = "clearLogLineHighlightToolStripMenuItem";
            resources.ApplyResources(this.clearLogLineHighlightToolStripMenuItem, "clearLogLineHighlightToolStripMenuItem");
            this.clearLogLineHighlightToolStripMenuItem.Click += new System.EventHandler(this.clearLogLineHighlightToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // toolbarToolStripMenuItem
            // 
            this.toolbarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHideGeneralToolStripMenuItem,
            this.showHideFilterToolStripMenuItem,
            this.showHideSortToolStripMenuItem,
            this.showHideAdvancedFilterToolStripMenuItem,
            this.showHideFunctionsToolStripMenuItem});
            this.toolbarToolStripMenuItem.Name = "toolbarToolStripMenuItem";
            resources.ApplyResources(this.toolbarToolStripMenuItem, "toolbarToolStripMenuItem");
            // 
            // showHideGeneralToolStripMenuItem
            // 
            this.showHideGeneralToolStripMenuItem.Name = "showHideGeneralToolStripMenuItem";
            resources.ApplyResources(this.showHideGeneralToolStripMenuItem, "showHideGeneralToolStripMenuItem");
            this.showHideGeneralToolStripMenuItem.Click += new System.EventHandler(this.showHideGeneralToolStripMenuItem_Click);
            // 
            // showHideFilterToolStripMenuItem
            // 
            this.showHideFilterToolStripMenuItem.Name = "showHideFilterToolStripMenuItem";
            resources.ApplyResources(this.showHideFilterToolStripMenuItem, "showHideFilterToolStripMenuItem");
            this.showHideFilterToolStripMenuItem.Click += new System.EventHandler(this.showHideFilterToolStripMenuItem_Click);
            // 
            // showHideSortToolStripMenuItem
            // 
            this.showHideSortToolStripMenuItem.Name = "showHideSortToolStripMenuItem";
            resources.ApplyResources(this.showHideSortToolStripMenuItem, "showHideSortToolStripMenuItem");
            this.showHideSortToolStripMenuItem.Click += new System.EventHandler(this.showHideSortToolStripMenuItem_Click);
            // 
            // showHideAdvancedFilterToolStripMenuItem
            // 
            this.showHideAdvancedFilterToolStripMenuItem.Name = "showHideAdvancedFilterToolStripMenuItem";
            resources.ApplyResources(this.showHideAdvancedFilterToolStripMenuItem, "showHideAdvancedFilterToolStripMenuItem");
            this.showHideAdvancedFilterToolStripMenuItem.Click += new System.EventHandler(this.showHideAdvancedFilterToolStripMenuItem_Click);
            // 
            // showHideFunctionsToolStripMenuItem
            // 
            this.showHideFunctionsToolStripMenuItem.Name = "showHideFunctionsToolStripMenuItem";
            resources.ApplyResources(this.showHideFunctionsToolStripMenuItem, "showHideFunctionsToolStripMenuItem");
            this.showHideFunctionsToolStripMenuItem.Click += new System.EventHandler(this.showHideFunctionsToolStripMenuItem_Click);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            resources.ApplyResources(this.preferencesToolStripMenuItem, "preferencesToolStripMenuItem");
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableAllReportsToolStripMenuItem,
            this.reportSourceFilteredDataToolStripMenuItem,
            this.toolStripSeparator10,
            this.userAgentToolStripMenuItem,
            this.visitMonthToolStripMenuItem,
            this.visitsByCountryToolStripMenuItem1,
            this.browsersToolStripMenuItem1,
            this.toolStripMenuItem7,
            this.visitsToolStripMenuItem,
            this.visitsUniqueHitsToolStripMenuItem,
            this.hitsPerHourToolStripMenuItem,
            this.hitsPerMinuteToolStripMenuItem,
            this.hitsEachToolStripMenuItem,
            this.visitsPerHourToolStripMenuItem,
            this.botsToolStripMenuItem1,
            this.iPV6ToolStripMenuItem,
            this.iPToolStripMenuItem,
            this.requestsToolStripMenuItem,
            this.traficSourcesToolStripMenuItem,
            this.toolStripMenuItem13,
            this.worldToolStripMenuItem,
            this.visualCountryVisitsstartDateToolStripMenuItem,
            this.toolStripMenuItem14,
            this.searchVisitsToolStripMenuItem,
            this.spiderVisitsToolStripMenuItem,
            this.toolStripMenuItem19,
            this.statusCodesToolStripMenuItem1,
            this.usersToolStripMenuItem,
            this.operatingSystemToolStripMenuItem,
            this.bandwidthToolStripMenuItem1,
            this.fileTypesPerDayToolStripMenuItem,
            this.referersPerDayToolStripMenuItem});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            resources.ApplyResources(this.reportsToolStripMenuItem, "reportsToolStripMenuItem");
            // 
            // enableAllReportsToolStripMenuItem
            // 
            this.enableAllReportsToolStripMenuItem.Name = "enableAllReportsToolStripMenuItem";
            resources.ApplyResources(this.enableAllReportsToolStripMenuItem, "enableAllReportsToolStripMenuItem");
            this.enableAllReportsToolStripMenuItem.Click += new System.EventHandler(this.howToUnlockToolStripMenuItem_Click);
            // 
            // reportSourceFilteredDataToolStripMenuItem
            // 
            this.reportSourceFilteredDataToolStripMenuItem.CheckOnClick = true;
            this.reportSourceFilteredDataToolStripMenuItem.Name = "reportSourceFilteredDataToolStripMenuItem";
            resources.ApplyResources(this.reportSourceFilteredDataToolStripMenuItem, "reportSourceFilteredDataToolStripMenuItem");
            this.reportSourceFilteredDataToolStripMenuItem.CheckedChanged += new System.EventHandler(this.reportSourceFilteredDataToolStripMenuItem_CheckedChanged);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // userAgentToolStripMenuItem
            // 
            this.userAgentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userAgentToolStripMenuItem3,
            this.toolStripMenuItem37,
            this.desktopBrowserToolStripMenuItem,
            this.mobileBrowserhitsToolStripMenuItem,
            this.toolStripMenuItem38,
            this.byRequestToolStripMenuItem1,
            this.byCountryhitsToolStripMenuItem});
            this.userAgentToolStripMenuItem.Name = "userAgentToolStripMenuItem";
            resources.ApplyResources(this.userAgentToolStripMenuItem, "userAgentToolStripMenuItem");
            // 
            // userAgentToolStripMenuItem3
            // 
            this.userAgentToolStripMenuItem3.Name = "userAgentToolStripMenuItem3";
            resources.ApplyResources(this.userAgentToolStripMenuItem3, "userAgentToolStripMenuItem3");
            this.userAgentToolStripMenuItem3.Click += new System.EventHandler(this.userAgentToolStripMenuItem_Click);
            // 
            // toolStripMenuItem37
            // 
            this.toolStripMenuItem37.Name = "toolStripMenuItem37";
            resources.ApplyResources(this.toolStripMenuItem37, "toolStripMenuItem37");
            // 
            // desktopBrowserToolStripMenuItem
            // 
            this.desktopBrowserToolStripMenuItem.Name = "desktopBrowserToolStripMenuItem";
            resources.ApplyResources(this.desktopBrowserToolStripMenuItem, "desktopBrowserToolStripMenuItem");
            this.desktopBrowserToolStripMenuItem.Click += new System.EventHandler(this.desktopBrowserToolStripMenuItem_Click);
            // 
            // mobileBrowserhitsToolStripMenuItem
            // 
            this.mobileBrowserhitsToolStripMenuItem.Name = "mobileBrowserhitsToolStripMenuItem";
            resources.ApplyResources(this.mobileBrowserhitsToolStripMenuItem, "mobileBrowserhitsToolStripMenuItem");
            this.mobileBrowserhitsToolStripMenuItem.Click += new System.EventHandler(this.mobileBrowserhitsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem38
            // 
            this.toolStripMenuItem38.Name = "toolStripMenuItem38";
            resources.ApplyResources(this.toolStripMenuItem38, "toolStripMenuItem38");
            // 
            // byRequestToolStripMenuItem1
            // 
            this.byRequestToolStripMenuItem1.Name = "byRequestToolStripMenuItem1";
            resources.ApplyResources(this.byRequestToolStripMenuItem1, "byRequestToolStripMenuItem1");
            this.byRequestToolStripMenuItem1.Click += new System.EventHandler(this.byRequestToolStripMenuItem1_Click);
            // 
            // byCountryhitsToolStripMenuItem
            // 
            this.byCountryhitsToolStripMenuItem.Name = "byCountryhitsToolStripMenuItem";
            resources.ApplyResources(this.byCountryhitsToolStripMenuItem, "byCountryhitsToolStripMenuItem");
            this.byCountryhitsToolStripMenuItem.Click += new System.EventHandler(this.byCountryhitsToolStripMenuItem_Click);
            // 
            // visitMonthToolStripMenuItem
            // 
            this.visitMonthToolStripMenuItem.Name = "visitMonthToolStripMenuItem";
            resources.ApplyResources(this.visitMonthToolStripMenuItem, "visitMonthToolStripMenuItem");
            this.visitMonthToolStripMenuItem.Click += new System.EventHandler(this.visitMonthToolStripMenuItem_Click);
            // 
            // visitsByCountryToolStripMenuItem1
            // 
            this.visitsByCountryToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.visitsByCountryToolStripMenuItem2,
            this.visitsByCountryReducedToolStripMenuItem1,
            this.visitsByTopCountriesToolStripMenuItem,
            this.toolStripMenuItem35,
            this.visitsPerRegionToolStripMenuItem});
            this.visitsByCountryToolStripMenuItem1.Name = "visitsByCountryToolStripMenuItem1";
            resources.ApplyResources(this.visitsByCountryToolStripMenuItem1, "visitsByCountryToolStripMenuItem1");
            // 
            // visitsByCountryToolStripMenuItem2
            // 
            this.visitsByCountryToolStripMenuItem2.Name = "visitsByCountryToolStripMenuItem2";
            resources.ApplyResources(this.visitsByCountryToolStripMenuItem2, "visitsByCountryToolStripMenuItem2");
            this.visitsByCountryToolStripMenuItem2.Click += new System.EventHandler(this.report1ToolStripMenuItem_Click);
            // 
            // visitsByCountryReducedToolStripMenuItem1
            // 
            this.visitsByCountryReducedToolStripMenuItem1.Name = "visitsByCountryReducedToolStripMenuItem1";
            resources.ApplyResources(this.visitsByCountryReducedToolStripMenuItem1, "visitsByCountryReducedToolStripMenuItem1");
            this.visitsByCountryReducedToolStripMenuItem1.Click += new System.EventHandler(this.visitsByCountryReducedToolStripMenuItem_Click);
            // 
            // visitsByTopCountriesToolStripMenuItem
            // 
            this.visitsByTopCountriesToolStripMenuItem.Name = "visitsByTopCountriesToolStripMenuItem";
            resources.ApplyResources(this.visitsByTopCountriesToolStripMenuItem, "visitsByTopCountriesToolStripMenuItem");
            this.visitsByTopCountriesToolStripMenuItem.Click += new System.EventHandler(this.visitsByTopCountriesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem35
            // 
            this.toolStripMenuItem35.Name = "toolStripMenuItem35";
            resources.ApplyResources(this.toolStripMenuItem35, "toolStripMenuItem35");
            // 
            // visitsPerRegionToolStripMenuItem
            // 
            this.visitsPerRegionToolStripMenuItem.Name = "visitsPerRegionToolStripMenuItem";
            resources.ApplyResources(this.visitsPerRegionToolStripMenuItem, "visitsPerRegionToolStripMenuItem");
            this.visitsPerRegionToolStripMenuItem.Click += new System.EventHandler(this.visitsPerRegionToolStripMenuItem_Click);
            // 
            // browsersToolStripMenuItem1
            // 
            this.browsersToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.desktopBrowsersToolStripMenuItem,
            this.mobileBrowsersToolStripMenuItem,
            this.mobileVsDesktopToolStripMenuItem,
            this.toolStripMenuItem18,
            this.byRequestToolStripMenuItem,
            this.byCountryToolStripMenuItem});
            this.browsersToolStripMenuItem1.Name = "browsersToolStripMenuItem1";
            resources.ApplyResources(this.browsersToolStripMenuItem1, "browsersToolStripMenuItem1");
            // 
            // desktopBrowsersToolStripMenuItem
            // 
            this.desktopBrowsersToolStripMenuItem.Name = "desktopBrowsersToolStripMenuItem";
            resources.ApplyResources(this.desktopBrowsersToolStripMenuItem, "desktopBrowsersToolStripMenuItem");
            this.desktopBrowsersToolStripMenuItem.Click += new System.EventHandler(this.desktopBrowsersToolStripMenuItem_Click);
            // 
            // mobileBrowsersToolStripMenuItem
            // 
            this.mobileBrowsersToolStripMenuItem.Name = "mobileBrowsersToolStripMenuItem";
            resources.ApplyResources(this.mobileBrowsersToolStripMenuItem, "mobileBrowsersToolStripMenuItem");
            this.mobileBrowsersToolStripMenuItem.Click += new System.EventHandler(this.mobileBrowsersToolStripMenuItem_Click);
            // 
            // mobileVsDesktopToolStripMenuItem
            // 
            this.mobileVsDesktopToolStripMenuItem.Name = "mobileVsDesktopToolStripMenuItem";
            resources.ApplyResources(this.mobileVsDesktopToolStripMenuItem, "mobileVsDesktopToolStripMenuItem");
            this.mobileVsDesktopToolStripMenuItem.Click += new System.EventHandler(this.mobileVsDesktopToolStripMenuItem_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            // 
            // byRequestToolStripMenuItem
            // 
            this.byRequestToolStripMenuItem.Name = "byRequestToolStripMenuItem";
            resources.ApplyResources(this.byRequestToolStripMenuItem, "byRequestToolStripMenuItem");
            this.byRequestToolStripMenuItem.Click += new System.EventHandler(this.byRequestToolStripMenuItem_Click);
            // 
            // byCountryToolStripMenuItem
            // 
            this.byCountryToolStripMenuItem.Name = "byCountryToolStripMenuItem";
            resources.ApplyResources(this.byCountryToolStripMenuItem, "byCountryToolStripMenuItem");
            this.byCountryToolStripMenuItem.Click += new System.EventHandler(this.byCountryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // visitsToolStripMenuItem
            // 
            this.visitsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.visitsByIPToolStripMenuItem,
            this.visitsByReferrerToolStripMenuItem,
            this.visitsByRequestToolStripMenuItem,
            this.visitsFromCountryToolStripMenuItem,
            this.vistsByUserAgentToolStripMenuItem,
            this.vistsByUserToolStripMenuItem});
            this.visitsToolStripMenuItem.Name = "visitsToolStripMenuItem";
            resources.ApplyResources(this.visitsToolStripMenuItem, "visitsToolStripMenuItem");
            // 
            // visitsByIPToolStripMenuItem
            // 
            this.visitsByIPToolStripMenuItem.Name = "visitsByIPToolStripMenuItem";
            resources.ApplyResources(this.visitsByIPToolStripMenuItem, "visitsByIPToolStripMenuItem");
            this.visitsByIPToolStripMenuItem.Click += new System.EventHandler(this.visitsByIPToolStripMenuItem_Click);
            // 
            // visitsByReferrerToolStripMenuItem
            // 
            this.visitsByReferrerToolStripMenuItem.Name = "visitsByReferrerToolStripMenuItem";
            resources.ApplyResources(this.visitsByReferrerToolStripMenuItem, "visitsByReferrerToolStripMenuItem");
            this.visitsByReferrerToolStripMenuItem.Click += new System.EventHandler(this.visitsByReferrerToolStripMenuItem_Click);
            // 
            // visitsByRequestToolStripMenuItem
            // 
            this.visitsByRequestToolStripMenuItem.Name = "visitsByRequestToolStripMenuItem";
            resources.ApplyResources(this.visitsByRequestToolStripMenuItem, "visitsByRequestToolStripMenuItem");
            this.visitsByRequestToolStripMenuItem.Click += new System.EventHandler(this.visitsByRequestToolStripMenuItem_Click);
            // 
            // visitsFromCountryToolStripMenuItem
            // 
            this.visitsFromCountryToolStripMenuItem.Name = "visitsFromCountryToolStripMenuItem";
            resources.ApplyResources(this.visitsFromCountryToolStripMenuItem, "visitsFromCountryToolStripMenuItem");
            this.visitsFromCountryToolStripMenuItem.Click += new System.EventHandler(this.visitsFromCountryToolStripMenuItem_Click);
            // 
            // vistsByUserAgentToolStripMenuItem
            // 
            this.vistsByUserAgentToolStripMenuItem.Name = "vistsByUserAgentToolStripMenuItem";
            resources.ApplyResources(this.vistsByUserAgentToolStripMenuItem, "vistsByUserAgentToolStripMenuItem");
            this.vistsByUserAgentToolStripMenuItem.Click += new System.EventHandler(this.vistsByUserAgentToolStripMenuItem_Click);
            // 
            // vistsByUserToolStripMenuItem
            // 
            this.vistsByUserToolStripMenuItem.Name = "vistsByUserToolStripMenuItem";
            resources.ApplyResources(this.vistsByUserToolStripMenuItem, "vistsByUserToolStripMenuItem");
            this.vistsByUserToolStripMenuItem.Click += new System.EventHandler(this.vistsByUserToolStripMenuItem_Click);
            // 
            // visitsUniqueHitsToolStripMenuItem
            // 
            this.visitsUniqueHitsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uniqueHitsToolStripMenuItem1,
            this.uniqueHitsbotsExcludedToolStripMenuItem1,
            this.uniqueHitsstartDateToolStripMenuItem,
            this.toolStripMenuItem26,
            this.uniqueHitsbyMonthToolStripMenuItem,
            this.toolStripMenuItem40,
            this.visitsByIPToolStripMenuItem1,
            this.visitsByRequestToolStripMenuItem1,
            this.visitsByRefererToolStripMenuItem,
            this.visitsByCountryToolStripMenuItem,
            this.visitsByUserAgentToolStripMenuItem,
            this.visitsByIPRequestToolStripMenuItem,
            this.visitsByRequestAndUserAgentToolStripMenuItem,
            this.visitsByCountryRequestToolStripMenuItem,
            this.visitsByUserToolStripMenuItem});
            this.visitsUniqueHitsToolStripMenuItem.Name = "visitsUniqueHitsToolStripMenuItem";
            resources.ApplyResources(this.visitsUniqueHitsToolStripMenuItem, "visitsUniqueHitsToolStripMenuItem");
            // 
            // uniqueHitsToolStripMenuItem1
            // 
            this.uniqueHitsToolStripMenuItem1.Name = "uniqueHitsToolStripMenuItem1";
            resources.ApplyResources(this.uniqueHitsToolStripMenuItem1, "uniqueHitsToolStripMenuItem1");
            this.uniqueHitsToolStripMenuItem1.Click += new System.EventHandler(this.uniqueHitsToolStripMenuItem_Click);
            // 
            // uniqueHitsbotsExcludedToolStripMenuItem1
            // 
            this.uniqueHitsbotsExcludedToolStripMenuItem1.Name = "uniqueHitsbotsExcludedToolStripMenuItem1";
            resources.ApplyResources(this.uniqueHitsbotsExcludedToolStripMenuItem1, "uniqueHitsbotsExcludedToolStripMenuItem1");
            this.uniqueHitsbotsExcludedToolStripMenuItem1.Click += new System.EventHandler(this.uniqueHitsbotsExcludedToolStripMenuItem_Click);
            // 
            // uniqueHitsstartDateToolStripMenuItem
            // 
            this.uniqueHitsstartDateToolStripMenuItem.Name = "uniqueHitsstartDateToolStripMenuItem";
            resources.ApplyResources(this.uniqueHitsstartDateToolStripMenuItem, "uniqueHitsstartDateToolStripMenuItem");
            this.uniqueHitsstartDateToolStripMenuItem.Click += new System.EventHandler(this.uniqueHitsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            resources.ApplyResources(this.toolStripMenuItem26, "toolStripMenuItem26");
            // 
            // uniqueHitsbyMonthToolStripMenuItem
            // 
            this.uniqueHitsbyMonthToolStripMenuItem.Name = "uniqueHitsbyMonthToolStripMenuItem";
            resources.ApplyResources(this.uniqueHitsbyMonthToolStripMenuItem, "uniqueHitsbyMonthToolStripMenuItem");
            this.uniqueHitsbyMonthToolStripMenuItem.Click += new System.EventHandler(this.uniqueHitsbyMonthToolStripMenuItem_Click);
            // 
            // toolStripMenuItem40
            // 
            this.toolStripMenuItem40.Name = "toolStripMenuItem40";
            resources.ApplyResources(this.toolStripMenuItem40, "toolStripMenuItem40");
            // 
            // visitsByIPToolStripMenuItem1
            // 
            this.visitsByIPToolStripMenuItem1.Name = "visitsByIPToolStripMenuItem1";
            resources.ApplyResources(this.visitsByIPToolStripMenuItem1, "visitsByIPToolStripMenuItem1");
            this.visitsByIPToolStripMenuItem1.Click += new System.EventHandler(this.visitsByIPToolStripMenuItem1_Click);
            // 
            // visitsByRequestToolStripMenuItem1
            // 
            this.visitsByRequestToolStripMenuItem1.Name = "visitsByRequestToolStripMenuItem1";
            resources.ApplyResources(this.visitsByRequestToolStripMenuItem1, "visitsByRequestToolStripMenuItem1");
            this.visitsByRequestToolStripMenuItem1.Click += new System.EventHandler(this.visitsByRequestToolStripMenuItem1_Click);
            // 
            // visitsByRefererToolStripMenuItem
            // 
            this.visitsByRefererToolStripMenuItem.Name = "visitsByRefererToolStripMenuItem";
            resources.ApplyResources(this.visitsByRefererToolStripMenuItem, "visitsByRefererToolStripMenuItem");
            this.visitsByRefererToolStripMenuItem.Click += new System.EventHandler(this.visitsByRefererToolStripMenuItem_Click);
            // 
            // visitsByCountryToolStripMenuItem
            // 
            this.visitsByCountryToolStripMenuItem.Name = "visitsByCountryToolStripMenuItem";
            resources.ApplyResources(this.visitsByCountryToolStripMenuItem, "visitsByCountryToolStripMenuItem");
            this.visitsByCountryToolStripMenuItem.Click += new System.EventHandler(this.visitsByCountryToolStripMenuItem_Click);
            // 
            // visitsByUserAgentToolStripMenuItem
            // 
            this.visitsByUserAgentToolStripMenuItem.Name = "visitsByUserAgentToolStripMenuItem";
            resources.ApplyResources(this.visitsByUserAgentToolStripMenuItem, "visitsByUserAgentToolStripMenuItem");
            this.visitsByUserAgentToolStripMenuItem.Click += new System.EventHandler(this.visitsByUserAgentToolStripMenuItem_Click);
            // 
            // visitsByIPRequestToolStripMenuItem
            // 
            this.visitsByIPRequestToolStripMenuItem.Name = "visitsByIPRequestToolStripMenuItem";
            resources.ApplyResources(this.visitsByIPRequestToolStripMenuItem, "visitsByIPRequestToolStripMenuItem");
            this.visitsByIPRequestToolStripMenuItem.Click += new System.EventHandler(this.visitsByIPRequestToolStripMenuItem_Click);
            // 
            // visitsByRequestAndUserAgentToolStripMenuItem
            // 
            this.visitsByRequestAndUserAgentToolStripMenuItem.Name = "visitsByRequestAndUserAgentToolStripMenuItem";
            resources.ApplyResources(this.visitsByRequestAndUserAgentToolStripMenuItem, "visitsByRequestAndUserAgentToolStripMenuItem");
            this.visitsByRequestAndUserAgentToolStripMenuItem.Click += new System.EventHandler(this.visitsByRequestAndUserAgentToolStripMenuItem_Click);
            // 
            // visitsByCountryRequestToolStripMenuItem
            // 
            this.visitsByCountryRequestToolStripMenuItem.Name = "visitsByCountryRequestToolStripMenuItem";
            resources.ApplyResources(this.visitsByCountryRequestToolStripMenuItem, "visitsByCountryRequestToolStripMenuItem");
            this.visitsByCountryRequestToolStripMenuItem.Click += new System.EventHandler(this.visitsByCountryRequestToolStripMenuItem_Click);
            // 
            // visitsByUserToolStripMenuItem
            // 
            this.visitsByUserToolStripMenuItem.Name = "visitsByUserToolStripMenuItem";
            resources.ApplyResources(this.visitsByUserToolStripMenuItem, "visitsByUserToolStripMenuItem");
            this.visitsByUserToolStripMenuItem.Click += new System.EventHandler(this.visitsByUserToolStripMenuItem_Click);
            // 
            // hitsPerHourToolStripMenuItem
            // 
            this.hitsPerHourToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anyToolStripMenuItem,
            this.fromIPToolStripMenuItem,
            this.fromUserToolStripMenuItem,
            this.forRequestToolStripMenuItem,
            this.forRequestsubstringToolStripMenuItem,
            this.toolStripMenuItem41,
            this.anyallLogToolStripMenuItem,
            this.fromIPnoDateToolStripMenuItem,
            this.fromUsernoDateToolStripMenuItem,
            this.forRequestnoDateToolStripMenuItem,
            this.forRequestnoDatesubstringToolStripMenuItem});
            this.hitsPerHourToolStripMenuItem.Name = "hitsPerHourToolStripMenuItem";
            resources.ApplyResources(this.hitsPerHourToolStripMenuItem, "hitsPerHourToolStripMenuItem");
            // 
            // anyToolStripMenuItem
            // 
            this.anyToolStripMenuItem.Name = "anyToolStripMenuItem";
            resources.ApplyResources(this.anyToolStripMenuItem, "anyToolStripMenuItem");
            this.anyToolStripMenuItem.Click += new System.EventHandler(this.anyToolStripMenuItem_Click);
            // 
            // fromIPToolStripMenuItem
            // 
            this.fromIPToolStripMenuItem.Name = "fromIPToolStripMenuItem";
            resources.ApplyResources(this.fromIPToolStripMenuItem, "fromIPToolStripMenuItem");
            this.fromIPToolStripMenuItem.Click += new System.EventHandler(this.fromIPToolStripMenuItem_Click);
            // 
            // fromUserToolStripMenuItem
            // 
            this.fromUserToolStripMenuItem.Name = "fromUserToolStripMenuItem";
            resources.ApplyResources(this.fromUserToolStripMenuItem, "fromUserToolStripMenuItem");
            this.fromUserToolStripMenuItem.Click += new System.EventHandler(this.fromUserToolStripMenuItem_Click);
            // 
            // forRequestToolStripMenuItem
            // 
            this.forRequestToolStripMenuItem.Name = "forRequestToolStripMenuItem";
            resources.ApplyResources(this.forRequestToolStripMenuItem, "forRequestToolStripMenuItem");
            this.forRequestToolStripMenuItem.Click += new System.EventHandler(this.forRequestToolStripMenuItem_Click);
            // 
            // forRequestsubstringToolStripMenuItem
            // 
            this.forRequestsubstringToolStripMenuItem.Name = "forRequestsubstringToolStripMenuItem";
            resources.ApplyResources(this.forRequestsubstringToolStripMenuItem, "forRequestsubstringToolStripMenuItem");
            this.forRequestsubstringToolStripMenuItem.Click += new System.EventHandler(this.forRequestsubstringToolStripMenuItem_Click);
            // 
            // toolStripMenuItem41
            // 
            this.toolStripMenuItem41.Name = "toolStripMenuItem41";
            resources.ApplyResources(this.toolStripMenuItem41, "toolStripMenuItem41");
            // 
            // anyallLogToolStripMenuItem
            // 
            this.anyallLogToolStripMenuItem.Name = "anyallLogToolStripMenuItem";
            resources.ApplyResources(this.anyallLogToolStripMenuItem, "anyallLogToolStripMenuItem");
            this.anyallLogToolStripMenuItem.Click += new System.EventHandler(this.anyallLogToolStripMenuItem_Click);
            // 
            // fromIPnoDateToolStripMenuItem
            // 
            this.fromIPnoDateToolStripMenuItem.Name = "fromIPnoDateToolStripMenuItem";
            resources.ApplyResources(this.fromIPnoDateToolStripMenuItem, "fromIPnoDateToolStripMenuItem");
            this.fromIPnoDateToolStripMenuItem.Click += new System.EventHandler(this.fromIPnoDateToolStripMenuItem_Click);
            // 
            // fromUsernoDateToolStripMenuItem
            // 
            this.fromUsernoDateToolStripMenuItem.Name = "fromUsernoDateToolStripMenuItem";
            resources.ApplyResources(this.fromUsernoDateToolStripMenuItem, "fromUsernoDateToolStripMenuItem");
            this.fromUsernoDateToolStripMenuItem.Click += new System.EventHandler(this.fromUsernoDateToolStripMenuItem_Click);
            // 
            // forRequestnoDateToolStripMenuItem
            // 
            this.forRequestnoDateToolStripMenuItem.Name = "forRequestnoDateToolStripMenuItem";
            resources.ApplyResources(this.forRequestnoDateToolStripMenuItem, "forRequestnoDateToolStripMenuItem");
            this.forRequestnoDateToolStripMenuItem.Click += new System.EventHandler(this.forRequestnoDateToolStripMenuItem_Click);
            // 
            // forRequestnoDatesubstringToolStripMenuItem
            // 
            this.forRequestnoDatesubstringToolStripMenuItem.Name = "forRequestnoDatesubstringToolStripMenuItem";
            resources.ApplyResources(this.forRequestnoDatesubstringToolStripMenuItem, "forRequestnoDatesubstringToolStripMenuItem");
            this.forRequestnoDatesubstringToolStripMenuItem.Click += new System.EventHandler(this.forRequestnoDatesubstringToolStripMenuItem_Click);
            // 
            // hitsPerMinuteToolStripMenuItem
            // 
            this.hitsPerMinuteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anyToolStripMenuItem1,
            this.fromIPToolStripMenuItem1,
            this.fromUserToolStripMenuItem1,
            this.forRequestToolStripMenuItem1,
            this.forRequestsubstringToolStripMenuItem1});
            this.hitsPerMinuteToolStripMenuItem.Name = "hitsPerMinuteToolStripMenuItem";
            resources.ApplyResources(this.hitsPerMinuteToolStripMenuItem, "hitsPerMinuteToolStripMenuItem");
            // 
            // anyToolStripMenuItem1
            // 
            this.anyToolStripMenuItem1.Name = "anyToolStripMenuItem1";
            resources.ApplyResources(this.anyToolStripMenuItem1, "anyToolStripMenuItem1");
            this.anyToolStripMenuItem1.Click += new System.EventHandler(this.anyToolStripMenuItem1_Click);
            // 
            // fromIPToolStripMenuItem1
            // 
            this.fromIPToolStripMenuItem1.Name = "fromIPToolStripMenuItem1";
            resources.ApplyResources(this.fromIPToolStripMenuItem1, "fromIPToolStripMenuItem1");
            this.fromIPToolStripMenuItem1.Click += new System.EventHandler(this.fromIPToolStripMenuItem1_Click);
            // 
            // fromUserToolStripMenuItem1
            // 
            this.fromUserToolStripMenuItem1.Name = "fromUserToolStripMenuItem1";
            resources.ApplyResources(this.fromUserToolStripMenuItem1, "fromUserToolStripMenuItem1");
            this.fromUserToolStripMenuItem1.Click += new System.EventHandler(this.fromUserToolStripMenuItem1_Click);
            // 
            // forRequestToolStripMenuItem1
            // 
            this.forRequestToolStripMenuItem1.Name = "forRequestToolStripMenuItem1";
            resources.ApplyResources(this.forRequestToolStripMenuItem1, "forRequestToolStripMenuItem1");
            this.forRequestToolStripMenuItem1.Click += new System.EventHandler(this.forRequestToolStripMenuItem1_Click);
            // 
            // forRequestsubstringToolStripMenuItem1
            // 
            this.forRequestsubstringToolStripMenuItem1.Name = "forRequestsubstringToolStripMenuItem1";
            resources.ApplyResources(this.forRequestsubstringToolStripMenuItem1, "forRequestsubstringToolStripMenuItem1");
            this.forRequestsubstringToolStripMenuItem1.Click += new System.EventHandler(this.forRequestsubstringToolStripMenuItem1_Click);
            // 
            // hitsEachToolStripMenuItem
            // 
            this.hitsEachToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hitsEachMonthToolStripMenuItem1,
            this.hitsEachWeekToolStripMenuItem});
            this.hitsEachToolStripMenuItem.Name = "hitsEachToolStripMenuItem";
            resources.ApplyResources(this.hitsEachToolStripMenuItem, "hitsEachToolStripMenuItem");
            // 
            // hitsEachMonthToolStripMenuItem1
            // 
            this.hitsEachMonthToolStripMenuItem1.Name = "hitsEachMonthToolStripMenuItem1";
            resources.ApplyResources(this.hitsEachMonthToolStripMenuItem1, "hitsEachMonthToolStripMenuItem1");
            this.hitsEachMonthToolStripMenuItem1.Click += new System.EventHandler(this.hitsEachMonthToolStripMenuItem_Click);
            // 
            // hitsEachWeekToolStripMenuItem
            // 
            this.hitsEachWeekToolStripMenuItem.Name = "hitsEachWeekToolStripMenuItem";
            resources.ApplyResources(this.hitsEachWeekToolStripMenuItem, "hitsEachWeekToolStripMenuItem");
            this.hitsEachWeekToolStripMenuItem.Click += new System.EventHandler(this.hitsEachWeekToolStripMenuItem_Click);
            // 
            // visitsPerHourToolStripMenuItem
            // 
            this.visitsPerHourToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anyToolStripMenuItem2,
            this.fromIPToolStripMenuItem2,
            this.fromUserToolStripMenuItem2,
            this.forRequestToolStripMenuItem2,
            this.forRequestsubstringToolStripMenuItem2});
            this.visitsPerHourToolStripMenuItem.Name = "visitsPerHourToolStripMenuItem";
            resources.ApplyResources(this.visitsPerHourToolStripMenuItem, "visitsPerHourToolStripMenuItem");
            // 
            // anyToolStripMenuItem2
            // 
            this.anyToolStripMenuItem2.Name = "anyToolStripMenuItem2";
            resources.ApplyResources(this.anyToolStripMenuItem2, "anyToolStripMenuItem2");
            this.anyToolStripMenuItem2.Click += new System.EventHandler(this.anyToolStripMenuItem2_Click);
            // 
            // fromIPToolStripMenuItem2
            // 
            this.fromIPToolStripMenuItem2.Name = "fromIPToolStripMenuItem2";
            resources.ApplyResources(this.fromIPToolStripMenuItem2, "fromIPToolStripMenuItem2");
            this.fromIPToolStripMenuItem2.Click += new System.EventHandler(this.fromIPToolStripMenuItem2_Click);
            // 
            // fromUserToolStripMenuItem2
            // 
            this.fromUserToolStripMenuItem2.Name = "fromUserToolStripMenuItem2";
            resources.ApplyResources(this.fromUserToolStripMenuItem2, "fromUserToolStripMenuItem2");
            this.fromUserToolStripMenuItem2.Click += new System.EventHandler(this.fromUserToolStripMenuItem2_Click);
            // 
            // forRequestToolStripMenuItem2
            // 
            this.forRequestToolStripMenuItem2.Name = "forRequestToolStripMenuItem2";
            resources.ApplyResources(this.forRequestToolStripMenuItem2, "forRequestToolStripMenuItem2");
            this.forRequestToolStripMenuItem2.Click += new System.EventHandler(this.forRequestToolStripMenuItem2_Click);
            // 
            // forRequestsubstringToolStripMenuItem2
            // 
            this.forRequestsubstringToolStripMenuItem2.Name = "forRequestsubstringToolStripMenuItem2";
            resources.ApplyResources(this.forRequestsubstringToolStripMenuItem2, "forRequestsubstringToolStripMenuItem2");
            this.forRequestsubstringToolStripMenuItem2.Click += new System.EventHandler(this.forRequestsubstringToolStripMenuItem2_Click);
            // 
            // botsToolStripMenuItem1
            // 
            this.botsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.botHitsToolStripMenuItem1,
            this.botHitsbyUserAgentToolStripMenuItem});
            this.botsToolStripMenuItem1.Name = "botsToolStripMenuItem1";
            resources.ApplyResources(this.botsToolStripMenuItem1, "botsToolStripMenuItem1");
            // 
            // botHitsToolStripMenuItem1
            // 
            this.botHitsToolStripMenuItem1.Name = "botHitsToolStripMenuItem1";
            resources.ApplyResources(this.botHitsToolStripMenuItem1, "botHitsToolStripMenuItem1");
            this.botHitsToolStripMenuItem1.Click += new System.EventHandler(this.botHitsToolStripMenuItem_Click);
            // 
            // botHitsbyUserAgentToolStripMenuItem
            // 
            this.botHitsbyUserAgentToolStripMenuItem.Name = "botHitsbyUserAgentToolStripMenuItem";
            resources.ApplyResources(this.botHitsbyUserAgentToolStripMenuItem, "botHitsbyUserAgentToolStripMenuItem");
            this.botHitsbyUserAgentToolStripMenuItem.Click += new System.EventHandler(this.botHitsbyUserAgentToolStripMenuItem_Click);
            // 
            // iPV6ToolStripMenuItem
            // 
            this.iPV6ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iPv6VisitsPerDayToolStripMenuItem,
            this.iPv6VisitsPerDayuniqueToolStripMenuItem});
            this.iPV6ToolStripMenuItem.Name = "iPV6ToolStripMenuItem";
            resources.ApplyResources(this.iPV6ToolStripMenuItem, "iPV6ToolStripMenuItem");
            // 
            // iPv6VisitsPerDayToolStripMenuItem
            // 
            this.iPv6VisitsPerDayToolStripMenuItem.Name = "iPv6VisitsPerDayToolStripMenuItem";
            resources.ApplyResources(this.iPv6VisitsPerDayToolStripMenuItem, "iPv6VisitsPerDayToolStripMenuItem");
            this.iPv6VisitsPerDayToolStripMenuItem.Click += new System.EventHandler(this.iPv6VisitsPerDayToolStripMenuItem_Click);
            // 
            // iPv6VisitsPerDayuniqueToolStripMenuItem
            // 
            this.iPv6VisitsPerDayuniqueToolStripMenuItem.Name = "iPv6VisitsPerDayuniqueToolStripMenuItem";
            resources.ApplyResources(this.iPv6VisitsPerDayuniqueToolStripMenuItem, "iPv6VisitsPerDayuniqueToolStripMenuItem");
            this.iPv6VisitsPerDayuniqueToolStripMenuItem.Click += new System.EventHandler(this.iPv6VisitsPerDayuniqueToolStripMenuItem_Click);
            // 
            // iPToolStripMenuItem
            // 
            this.iPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topIPVisitsPerDayToolStripMenuItem,
            this.topErrorIPVisitsPerDayToolStripMenuItem,
            this.iPVistsPerDayToolStripMenuItem});
            this.iPToolStripMenuItem.Name = "iPToolStripMenuItem";
            resources.ApplyResources(this.iPToolStripMenuItem, "iPToolStripMenuItem");
            // 
            // topIPVisitsPerDayToolStripMenuItem
            // 
            this.topIPVisitsPerDayToolStripMenuItem.Name = "topIPVisitsPerDayToolStripMenuItem";
            resources.ApplyResources(this.topIPVisitsPerDayToolStripMenuItem, "topIPVisitsPerDayToolStripMenuItem");
            this.topIPVisitsPerDayToolStripMenuItem.Click += new System.EventHandler(this.topIPVisitsPerDayToolStripMenuItem_Click);
            // 
            // topErrorIPVisitsPerDayToolStripMenuItem
            // 
            this.topErrorIPVisitsPerDayToolStripMenuItem.Name = "topErrorIPVisitsPerDayToolStripMenuItem";
            resources.ApplyResources(this.topErrorIPVisitsPerDayToolStripMenuItem, "topErrorIPVisitsPerDayToolStripMenuItem");
            this.topErrorIPVisitsPerDayToolStripMenuItem.Click += new System.EventHandler(this.topIPVisitsPerDayToolStripMenuItem_Click);
            // 
            // iPVistsPerDayToolStripMenuItem
            // 
            this.iPVistsPerDayToolStripMenuItem.Name = "iPVistsPerDayToolStripMenuItem";
            resources.ApplyResources(this.iPVistsPerDayToolStripMenuItem, "iPVistsPerDayToolStripMenuItem");
            this.iPVistsPerDayToolStripMenuItem.Click += new System.EventHandler(this.iPVistsPerDayToolStripMenuItem_Click);
            // 
            // requestsToolStripMenuItem
            // 
            this.requestsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.requestAnalysisToolStripMenuItem,
            this.requestAnalysisbyPageToolStripMenuItem,
            this.toolStripMenuItem27,
            this.topRequestsPerDayToolStripMenuItem,
            this.topErrorRequestsPerDayToolStripMenuItem,
            this.toolStripMenuItem34,
            this.requestsPerDayToolStripMenuItem,
            this.requestsTimeTakenToolStripMenuItem,
            this.timeTakenToolStripMenuItem2,
            this.toolStripMenuItem48,
            this.requestsLinkedByExternalURLToolStripMenuItem});
            this.requestsToolStripMenuItem.Name = "requestsToolStripMenuItem";
            resources.ApplyResources(this.requestsToolStripMenuItem, "requestsToolStripMenuItem");
            // 
            // requestAnalysisToolStripMenuItem
            // 
            this.requestAnalysisToolStripMenuItem.Name = "requestAnalysisToolStripMenuItem";
            resources.ApplyResources(this.requestAnalysisToolStripMenuItem, "requestAnalysisToolStripMenuItem");
            this.requestAnalysisToolStripMenuItem.Click += new System.EventHandler(this.requestAnalysisToolStripMenuItem_Click);
            // 
            // requestAnalysisbyPageToolStripMenuItem
            // 
            this.requestAnalysisbyPageToolStripMenuItem.Name = "requestAnalysisbyPageToolStripMenuItem";
            resources.ApplyResources(this.requestAnalysisbyPageToolStripMenuItem, "requestAnalysisbyPageToolStripMenuItem");
            this.requestAnalysisbyPageToolStripMenuItem.Click += new System.EventHandler(this.requestAnalysisbyPageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            resources.ApplyResources(this.toolStripMenuItem27, "toolStripMenuItem27");
            // 
            // topRequestsPerDayToolStripMenuItem
            // 
            this.topRequestsPerDayToolStripMenuItem.Name = "topRequestsPerDayToolStripMenuItem";
            resources.ApplyResources(this.topRequestsPerDayToolStripMenuItem, "topRequestsPerDayToolStripMenuItem");
            this.topRequestsPerDayToolStripMenuItem.Click += new System.EventHandler(this.topRequestsPerDayToolStripMenuItem_Click);
            // 
            // topErrorRequestsPerDayToolStripMenuItem
            // 
            this.topErrorRequestsPerDayToolStripMenuItem.Name = "topErrorRequestsPerDayToolStripMenuItem";
            resources.ApplyResources(this.topErrorRequestsPerDayToolStripMenuItem, "topErrorRequestsPerDayToolStripMenuItem");
            this.topErrorRequestsPerDayToolStripMenuItem.Click += new System.EventHandler(this.topRequestsPerDayToolStripMenuItem_Click);
            // 
            // toolStripMenuItem34
            // 
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            resources.ApplyResources(this.toolStripMenuItem34, "toolStripMenuItem34");
            // 
            // requestsPerDayToolStripMenuItem
            // 
            this.requestsPerDayToolStripMenuItem.Name = "requestsPerDayToolStripMenuItem";
            resources.ApplyResources(this.requestsPerDayToolStripMenuItem, "requestsPerDayToolStripMenuItem");
            this.requestsPerDayToolStripMenuItem.Click += new System.EventHandler(this.requestsPerDayToolStripMenuItem_Click);
            // 
            // requestsTimeTakenToolStripMenuItem
            // 
            this.requestsTimeTakenToolStripMenuItem.Name = "requestsTimeTakenToolStripMenuItem";
            resources.ApplyResources(this.requestsTimeTakenToolStripMenuItem, "requestsTimeTakenToolStripMenuItem");
            this.requestsTimeTakenToolStripMenuItem.Click += new System.EventHandler(this.requestsTimeTakenToolStripMenuItem_Click);
            // 
            // timeTakenToolStripMenuItem2
            // 
            this.timeTakenToolStripMenuItem2.Name = "timeTakenToolStripMenuItem2";
            resources.ApplyResources(this.timeTakenToolStripMenuItem2, "timeTakenToolStripMenuItem2");
            this.timeTakenToolStripMenuItem2.Click += new System.EventHandler(this.timeTakenToolStripMenuItem2_Click);
            // 
            // toolStripMenuItem48
            // 
            this.toolStripMenuItem48.Name = "toolStripMenuItem48";
            resources.ApplyResources(this.toolStripMenuItem48, "toolStripMenuItem48");
            // 
            // requestsLinkedByExternalURLToolStripMenuItem
            // 
            this.requestsLinkedByExternalURLToolStripMenuItem.Name = "requestsLinkedByExternalURLToolStripMenuItem";
            resources.ApplyResources(this.requestsLinkedByExternalURLToolStripMenuItem, "requestsLinkedByExternalURLToolStripMenuItem");
            this.requestsLinkedByExternalURLToolStripMenuItem.Click += new System.EventHandler(this.requestsLinkedByExternalURLToolStripMenuItem_Click);
            // 
            // traficSourcesToolStripMenuItem
            // 
            this.traficSourcesToolStripMenuItem.Name = "traficSourcesToolStripMenuItem";
            resources.ApplyResources(this.traficSourcesToolStripMenuItem, "traficSourcesToolStripMenuItem");
            this.traficSourcesToolStripMenuItem.Click += new System.EventHandler(this.traficSourcesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            // 
            // worldToolStripMenuItem
            // 
            this.worldToolStripMenuItem.Name = "worldToolStripMenuItem";
            resources.ApplyResources(this.worldToolStripMenuItem, "worldToolStripMenuItem");
            this.worldToolStripMenuItem.Click += new System.EventHandler(this.worldToolStripMenuItem_Click);
            // 
            // visualCountryVisitsstartDateToolStripMenuItem
            // 
            this.visualCountryVisitsstartDateToolStripMenuItem.Name = "visualCountryVisitsstartDateToolStripMenuItem";
            resources.ApplyResources(this.visualCountryVisitsstartDateToolStripMenuItem, "visualCountryVisitsstartDateToolStripMenuItem");
            this.visualCountryVisitsstartDateToolStripMenuItem.Click += new System.EventHandler(this.worldToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            // 
            // searchVisitsToolStripMenuItem
            // 
            this.searchVisitsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchVisitsToolStripMenuItem1,
            this.searchVisitsPerDayToolStripMenuItem});
            this.searchVisitsToolStripMenuItem.Name = "searchVisitsToolStripMenuItem";
            resources.ApplyResources(this.searchVisitsToolStripMenuItem, "searchVisitsToolStripMenuItem");
            // 
            // searchVisitsToolStripMenuItem1
            // 
            this.searchVisitsToolStripMenuItem1.Name = "searchVisitsToolStripMenuItem1";
            resources.ApplyResources(this.searchVisitsToolStripMenuItem1, "searchVisitsToolStripMenuItem1");
            this.searchVisitsToolStripMenuItem1.Click += new System.EventHandler(this.searchVisitsToolStripMenuItem1_Click);
            // 
            // searchVisitsPerDayToolStripMenuItem
            // 
            this.searchVisitsPerDayToolStripMenuItem.Name = "searchVisitsPerDayToolStripMenuItem";
            resources.ApplyResources(this.searchVisitsPerDayToolStripMenuItem, "searchVisitsPerDayToolStripMenuItem");
            this.searchVisitsPerDayToolStripMenuItem.Click += new System.EventHandler(this.searchVisitsPerDayToolStripMenuItem_Click);
            // 
            // spiderVisitsToolStripMenuItem
            // 
            this.spiderVisitsToolStripMenuItem.Name = "spiderVisitsToolStripMenuItem";
            resources.ApplyResources(this.spiderVisitsToolStripMenuItem, "spiderVisitsToolStripMenuItem");
            this.spiderVisitsToolStripMenuItem.Click += new System.EventHandler(this.spiderVisitsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            // 
            // statusCodesToolStripMenuItem1
            // 
            this.statusCodesToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem20,
            this.statusCodeToolStripMenuItem1,
            this.statusCodefullToolStripMenuItem,
            this.statusCodePerDayToolStripMenuItem,
            this.statusCodePerDayfullToolStripMenuItem,
            this.statusCodePerHourToolStripMenuItem,
            this.statusCodePerHourfullToolStripMenuItem});
            this.statusCodesToolStripMenuItem1.Name = "statusCodesToolStripMenuItem1";
            resources.ApplyResources(this.statusCodesToolStripMenuItem1, "statusCodesToolStripMenuItem1");
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            resources.ApplyResources(this.toolStripMenuItem20, "toolStripMenuItem20");
            // 
            // statusCodeToolStripMenuItem1
            // 
            this.statusCodeToolStripMenuItem1.Name = "statusCodeToolStripMenuItem1";
            resources.ApplyResources(this.statusCodeToolStripMenuItem1, "statusCodeToolStripMenuItem1");
            this.statusCodeToolStripMenuItem1.Click += new System.EventHandler(this.statusCodeToolStripMenuItem_Click);
            // 
            // statusCodefullToolStripMenuItem
            // 
            this.statusCodefullToolStripMenuItem.Name = "statusCodefullToolStripMenuItem";
            resources.ApplyResources(this.statusCodefullToolStripMenuItem, "statusCodefullToolStripMenuItem");
            this.statusCodefullToolStripMenuItem.Click += new System.EventHandler(this.statusCodefullToolStripMenuItem_Click);
            // 
            // statusCodePerDayToolStripMenuItem
            // 
            this.statusCodePerDayToolStripMenuItem.Name = "statusCodePerDayToolStripMenuItem";
            resources.ApplyResources(this.statusCodePerDayToolStripMenuItem, "statusCodePerDayToolStripMenuItem");
            this.statusCodePerDayToolStripMenuItem.Click += new System.EventHandler(this.statusCodesPerDayToolStripMenuItem_Click);
            // 
            // statusCodePerDayfullToolStripMenuItem
            // 
            this.statusCodePerDayfullToolStripMenuItem.Name = "statusCodePerDayfullToolStripMenuItem";
            resources.ApplyResources(this.statusCodePerDayfullToolStripMenuItem, "statusCodePerDayfullToolStripMenuItem");
            this.statusCodePerDayfullToolStripMenuItem.Click += new System.EventHandler(this.statusCodePerDayfullToolStripMenuItem_Click);
            // 
            // statusCodePerHourToolStripMenuItem
            // 
            this.statusCodePerHourToolStripMenuItem.Name = "statusCodePerHourToolStripMenuItem";
            resources.ApplyResources(this.statusCodePerHourToolStripMenuItem, "statusCodePerHourToolStripMenuItem");
            this.statusCodePerHourToolStripMenuItem.Click += new System.EventHandler(this.statusCodePerHourToolStripMenuItem_Click);
            // 
            // statusCodePerHourfullToolStripMenuItem
            // 
            this.statusCodePerHourfullToolStripMenuItem.Name = "statusCodePerHourfullToolStripMenuItem";
            resources.ApplyResources(this.statusCodePerHourfullToolStripMenuItem, "statusCodePerHourfullToolStripMenuItem");
            this.statusCodePerHourfullToolStripMenuItem.Click += new System.EventHandler(this.statusCodePerHourfullToolStripMenuItem_Click);
            // 
            // usersToolStripMenuItem
            // 
            this.usersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersPerDayToolStripMenuItem,
            this.usersTimeTakenToolStripMenuItem});
            this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
            resources.ApplyResources(this.usersToolStripMenuItem, "usersToolStripMenuItem");
            // 
            // usersPerDayToolStripMenuItem
            // 
            this.usersPerDayToolStripMenuItem.Name = "usersPerDayToolStripMenuItem";
            resources.ApplyResources(this.usersPerDayToolStripMenuItem, "usersPerDayToolStripMenuItem");
            this.usersPerDayToolStripMenuItem.Click += new System.EventHandler(this.usersPerDayToolStripMenuItem_Click);
            // 
            // usersTimeTakenToolStripMenuItem
            // 
            this.usersTimeTakenToolStripMenuItem.Name = "usersTimeTakenToolStripMenuItem";
            resources.ApplyResources(this.usersTimeTakenToolStripMenuItem, "usersTimeTakenToolStripMenuItem");
            this.usersTimeTakenToolStripMenuItem.Click += new System.EventHandler(this.usersTimeTakenToolStripMenuItem_Click);
            // 
            // operatingSystemToolStripMenuItem
            // 
            this.operatingSystemToolStripMenuItem.Name = "operatingSystemToolStripMenuItem";
            resources.ApplyResources(this.operatingSystemToolStripMenuItem, "operatingSystemToolStripMenuItem");
            this.operatingSystemToolStripMenuItem.Click += new System.EventHandler(this.operatingSystemToolStripMenuItem_Click);
            // 
            // bandwidthToolStripMenuItem1
            // 
            this.bandwidthToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bandwidthToolStripMenuItem2,
            this.bandwidthPerHourToolStripMenuItem,
            this.bandwidthByTypeToolStripMenuItem,
            this.bandwidthPerVirtualHostToolStripMenuItem1});
            this.bandwidthToolStripMenuItem1.Name = "bandwidthToolStripMenuItem1";
            resources.ApplyResources(this.bandwidthToolStripMenuItem1, "bandwidthToolStripMenuItem1");
            // 
            // bandwidthToolStripMenuItem2
            // 
            this.bandwidthToolStripMenuItem2.Name = "bandwidthToolStripMenuItem2";
            resources.ApplyResources(this.bandwidthToolStripMenuItem2, "bandwidthToolStripMenuItem2");
            this.bandwidthToolStripMenuItem2.Click += new System.EventHandler(this.bandwidthToolStripMenuItem2_Click);
            // 
            // bandwidthPerHourToolStripMenuItem
            // 
            this.bandwidthPerHourToolStripMenuItem.Name = "bandwidthPerHourToolStripMenuItem";
            resources.ApplyResources(this.bandwidthPerHourToolStripMenuItem, "bandwidthPerHourToolStripMenuItem");
            this.bandwidthPerHourToolStripMenuItem.Click += new System.EventHandler(this.bandwidthPerHourToolStripMenuItem_Click);
            // 
            // bandwidthByTypeToolStripMenuItem
            // 
            this.bandwidthByTypeToolStripMenuItem.Name = "bandwidthByTypeToolStripMenuItem";
            resources.ApplyResources(this.bandwidthByTypeToolStripMenuItem, "bandwidthByTypeToolStripMenuItem");
            this.bandwidthByTypeToolStripMenuItem.Click += new System.EventHandler(this.bandwidthByTypeToolStripMenuItem_Click);
            // 
            // bandwidthPerVirtualHostToolStripMenuItem1
            // 
            this.bandwidthPerVirtualHostToolStripMenuItem1.Name = "bandwidthPerVirtualHostToolStripMenuItem1";
            resources.ApplyResources(this.bandwidthPerVirtualHostToolStripMenuItem1, "bandwidthPerVirtualHostToolStripMenuItem1");
            this.bandwidthPerVirtualHostToolStripMenuItem1.Click += new System.EventHandler(this.bandwidthPerVirtualHostToolStripMenuItem1_Click);
            // 
            // fileTypesPerDayToolStripMenuItem
            // 
            this.fileTypesPerDayToolStripMenuItem.Name = "fileTypesPerDayToolStripMenuItem";
            resources.ApplyResources(this.fileTypesPerDayToolStripMenuItem, "fileTypesPerDayToolStripMenuItem");
            this.fileTypesPerDayToolStripMenuItem.Click += new System.EventHandler(this.fileTypesPerDayToolStripMenuItem_Click);
            // 
            // referersPerDayToolStripMenuItem
            // 
            this.referersPerDayToolStripMenuItem.Name = "referersPerDayToolStripMenuItem";
            resources.ApplyResources(this.referersPerDayToolStripMenuItem, "referersPerDayToolStripMenuItem");
            this.referersPerDayToolStripMenuItem.Click += new System.EventHandler(this.referersPerDayToolStripMenuItem_Click);
            // 
            // statisticsToolStripMenuItem
            // 
            this.statisticsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableAllStatisticsToolStripMenuItem,
            this.statisticsSourceFilteredDataToolStripMenuItem,
            this.toolStripMenuItem24,
            this.hitsToolStripMenuItem,
            this.bandwidthToolStripMenuItem,
            this.statusCodesToolStripMenuItem2,
            this.toolStripMenuItem8,
            this.topToolStripMenuItem,
            this.toolStripMenuItem15,
            this.botsToolStripMenuItem,
            this.countryIPAddressesToolStripMenuItem,
            this.cityIPAddressesToolStripMenuItem,
            this.topErrorIPAddressesToolStripMenuItem,
            this.toolStripMenuItem16,
            this.behaviourToolStripMenuItem,
            this.fileTypesToolStripMenuItem,
            this.hitsCountToolStripMenuItem,
            this.iPv6VsIPv4ToolStripMenuItem,
            this.iPToolStripMenuItem1,
            this.pagesToolStripMenuItem,
            this.referrerToolStripMenuItem1,
            this.requestAnalysisToolStripMenuItem1,
            this.searchTermsToolStripMenuItem,
            this.sizeToolStripMenuItem1,
            this.timeTakenToolStripMenuItem,
            this.distinctToolStripMenuItem,
            this.visitsCountToolStripMenuItem,
            this.virtualHostToolStripMenuItem1});
            this.statisticsToolStripMenuItem.Name = "statisticsToolStripMenuItem";
            resources.ApplyResources(this.statisticsToolStripMenuItem, "statisticsToolStripMenuItem");
            // 
            // enableAllStatisticsToolStripMenuItem
            // 
            this.enableAllStatisticsToolStripMenuItem.Name = "enableAllStatisticsToolStripMenuItem";
            resources.ApplyResources(this.enableAllStatisticsToolStripMenuItem, "enableAllStatisticsToolStripMenuItem");
            this.enableAllStatisticsToolStripMenuItem.Click += new System.EventHandler(this.howToUnlockToolStripMenuItem_Click);
            // 
            // statisticsSourceFilteredDataToolStripMenuItem
            // 
            this.statisticsSourceFilteredDataToolStripMenuItem.CheckOnClick = true;
            this.statisticsSourceFilteredDataToolStripMenuItem.Name = "statisticsSourceFilteredDataToolStripMenuItem";
            resources.ApplyResources(this.statisticsSourceFilteredDataToolStripMenuItem, "statisticsSourceFilteredDataToolStripMenuItem");
            this.statisticsSourceFilteredDataToolStripMenuItem.CheckedChanged += new System.EventHandler(this.statisticsSourceFilteredDataToolStripMenuItem_CheckedChanged);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            resources.ApplyResources(this.toolStripMenuItem24, "toolStripMenuItem24");
            // 
            // hitsToolStripMenuItem
            // 
            this.hitsToolStripMenuItem.Name = "hitsToolStripMenuItem";
            resources.ApplyResources(this.hitsToolStripMenuItem, "hitsToolStripMenuItem");
            this.hitsToolStripMenuItem.Click += new System.EventHandler(this.hitsToolStripMenuItem_Click);
            // 
            // bandwidthToolStripMenuItem
            // 
            this.bandwidthToolStripMenuItem.Name = "bandwidthToolStripMenuItem";
            resources.ApplyResources(this.bandwidthToolStripMenuItem, "bandwidthToolStripMenuItem");
            this.bandwidthToolStripMenuItem.Click += new System.EventHandler(this.bandwidthToolStripMenuItem_Click);
            // 
            // statusCodesToolStripMenuItem2
            // 
            this.statusCodesToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusCodesToolStripMenuItem3,
            this.statusCodesDetailedToolStripMenuItem});
            this.statusCodesToolStripMenuItem2.Name = "statusCodesToolStripMenuItem2";
            resources.ApplyResources(this.statusCodesToolStripMenuItem2, "statusCodesToolStripMenuItem2");
            // 
            // statusCodesToolStripMenuItem3
            // 
            this.statusCodesToolStripMenuItem3.Name = "statusCodesToolStripMenuItem3";
            resources.ApplyResources(this.statusCodesToolStripMenuItem3, "statusCodesToolStripMenuItem3");
            this.statusCodesToolStripMenuItem3.Click += new System.EventHandler(this.statusCodesToolStripMenuItem_Click);
            // 
            // statusCodesDetailedToolStripMenuItem
            // 
            this.statusCodesDetailedToolStripMenuItem.Name = "statusCodesDetailedToolStripMenuItem";
            resources.ApplyResources(this.statusCodesDetailedToolStripMenuItem, "statusCodesDetailedToolStripMenuItem");
            this.statusCodesDetailedToolStripMenuItem.Click += new System.EventHandler(this.statusCodesDetailedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // topToolStripMenuItem
            // 
            this.topToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.top4xxRequestsURLsToolStripMenuItem,
            this.topErrorIPAddresses4xxToolStripMenuItem1,
            this.topCountriesToolStripMenuItem,
            this.topIPAddressesToolStripMenuItem,
            this.topRequetsToolStripMenuItem,
            this.topErrorRequestsToolStripMenuItem1,
            this.topReferersToolStripMenuItem,
            this.topReferersDomainsToolStripMenuItem1,
            this.topUserAgentsToolStripMenuItem1,
            this.topBrowsersToolStripMenuItem,
            this.topUsersToolStripMenuItem});
            this.topToolStripMenuItem.Name = "topToolStripMenuItem";
            resources.ApplyResources(this.topToolStripMenuItem, "topToolStripMenuItem");
            // 
            // top4xxRequestsURLsToolStripMenuItem
            // 
            this.top4xxRequestsURLsToolStripMenuItem.Name = "top4xxRequestsURLsToolStripMenuItem";
            resources.ApplyResources(this.top4xxRequestsURLsToolStripMenuItem, "top4xxRequestsURLsToolStripMenuItem");
            this.top4xxRequestsURLsToolStripMenuItem.Click += new System.EventHandler(this.top404URLsToolStripMenuItem_Click);
            // 
            // topErrorIPAddresses4xxToolStripMenuItem1
            // 
            this.topErrorIPAddresses4xxToolStripMenuItem1.Name = "topErrorIPAddresses4xxToolStripMenuItem1";
            resources.ApplyResources(this.topErrorIPAddresses4xxToolStripMenuItem1, "topErrorIPAddresses4xxToolStripMenuItem1");
            this.topErrorIPAddresses4xxToolStripMenuItem1.Click += new System.EventHandler(this.topErrorIPAddresses4xxToolStripMenuItem_Click);
            // 
            // topCountriesToolStripMenuItem
            // 
            this.topCountriesToolStripMenuItem.Name = "topCountriesToolStripMenuItem";
            resources.ApplyResources(this.topCountriesToolStripMenuItem, "topCountriesToolStripMenuItem");
            this.topCountriesToolStripMenuItem.Click += new System.EventHandler(this.top10CountriesToolStripMenuItem_Click);
            // 
            // topIPAddressesToolStripMenuItem
            // 
            this.topIPAddressesToolStripMenuItem.Name = "topIPAddressesToolStripMenuItem";
            resources.ApplyResources(this.topIPAddressesToolStripMenuItem, "topIPAddressesToolStripMenuItem");
            this.topIPAddressesToolStripMenuItem.Click += new System.EventHandler(this.top10IPAddressesToolStripMenuItem_Click);
            // 
            // topRequetsToolStripMenuItem
            // 
            this.topRequetsToolStripMenuItem.Name = "topRequetsToolStripMenuItem";
            resources.ApplyResources(this.topRequetsToolStripMenuItem, "topRequetsToolStripMenuItem");
            this.topRequetsToolStripMenuItem.Click += new System.EventHandler(this.top10RequestsToolStripMenuItem_Click);
            // 
            // topErrorRequestsToolStripMenuItem1
            // 
            this.topErrorRequestsToolStripMenuItem1.Name = "topErrorRequestsToolStripMenuItem1";
            resources.ApplyResources(this.topErrorRequestsToolStripMenuItem1, "topErrorRequestsToolStripMenuItem1");
            this.topErrorRequestsToolStripMenuItem1.Click += new System.EventHandler(this.topErrorRequestsToolStripMenuItem_Click);
            // 
            // topReferersToolStripMenuItem
            // 
            this.topReferersToolStripMenuItem.Name = "topReferersToolStripMenuItem";
            resources.ApplyResources(this.topReferersToolStripMenuItem, "topReferersToolStripMenuItem");
            this.topReferersToolStripMenuItem.Click += new System.EventHandler(this.top10ReferrersToolStripMenuItem_Click);
            // 
            // topReferersDomainsToolStripMenuItem1
            // 
            this.topReferersDomainsToolStripMenuItem1.Name = "topReferersDomainsToolStripMenuItem1";
            resources.ApplyResources(this.topReferersDomainsToolStripMenuItem1, "topReferersDomainsToolStripMenuItem1");
            this.topReferersDomainsToolStripMenuItem1.Click += new System.EventHandler(this.topReferersDomainsToolStripMenuItem_Click);
            // 
            // topUserAgentsToolStripMenuItem1
            // 
            this.topUserAgentsToolStripMenuItem1.Name = "topUserAgentsToolStripMenuItem1";
            resources.ApplyResources(this.topUserAgentsToolStripMenuItem1, "topUserAgentsToolStripMenuItem1");
            this.topUserAgentsToolStripMenuItem1.Click += new System.EventHandler(this.topUserAgentsToolStripMenuItem_Click);
            // 
            // topBrowsersToolStripMenuItem
            // 
            this.topBrowsersToolStripMenuItem.Name = "topBrowsersToolStripMenuItem";
            resources.ApplyResources(this.topBrowsersToolStripMenuItem, "topBrowsersToolStripMenuItem");
            this.topBrowsersToolStripMenuItem.Click += new System.EventHandler(this.topBrowsersToolStripMenuItem_Click);
            // 
            // topUsersToolStripMenuItem
            // 
            this.topUsersToolStripMenuItem.Name = "topUsersToolStripMenuItem";
            resources.ApplyResources(this.topUsersToolStripMenuItem, "topUsersToolStripMenuItem");
            this.topUsersToolStripMenuItem.Click += new System.EventHandler(this.topUsersToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            // 
            // botsToolStripMenuItem
            // 
            this.botsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.botIPAddressesToolStripMenuItem1,
            this.botIPAddressesusingUserAgentHeaderToolStripMenuItem,
            this.toolStripMenuItem49,
            this.botUserAgentToolStripMenuItem,
            this.botUserAgentusingUserAgentHeaderToolStripMenuItem,
            this.toolStripMenuItem50,
            this.botNameusingUserAgentHeaderToolStripMenuItem});
            this.botsToolStripMenuItem.Name = "botsToolStripMenuItem";
            resources.ApplyResources(this.botsToolStripMenuItem, "botsToolStripMenuItem");
            // 
            // botIPAddressesToolStripMenuItem1
            // 
            this.botIPAddressesToolStripMenuItem1.Name = "botIPAddressesToolStripMenuItem1";
            resources.ApplyResources(this.botIPAddressesToolStripMenuItem1, "botIPAddressesToolStripMenuItem1");
            this.botIPAddressesToolStripMenuItem1.Click += new System.EventHandler(this.botIPAddressesToolStripMenuItem_Click);
            // 
            // botIPAddressesusingUserAgentHeaderToolStripMenuItem
            // 
            this.botIPAddressesusingUserAgentHeaderToolStripMenuItem.Name = "botIPAddressesusingUserAgentHeaderToolStripMenuItem";
            resources.ApplyResources(this.botIPAddressesusingUserAgentHeaderToolStripMenuItem, "botIPAddressesusingUserAgentHeaderToolStripMenuItem");
            this.botIPAddressesusingUserAgentHeaderToolStripMenuItem.Click += new System.EventHandler(this.botIPAddressesusingUserAgentHeaderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem49
            // 
            this.toolStripMenuItem49.Name = "toolStripMenuItem49";
            resources.ApplyResources(this.toolStripMenuItem49, "toolStripMenuItem49");
            // 
            // botUserAgentToolStripMenuItem
            // 
            this.botUserAgentToolStripMenuItem.Name = "botUserAgentToolStripMenuItem";
            resources.ApplyResources(this.botUserAgentToolStripMenuItem, "botUserAgentToolStripMenuItem");
            this.botUserAgentToolStripMenuItem.Click += new System.EventHandler(this.botUserAgentToolStripMenuItem_Click);
            // 
            // botUserAgentusingUserAgentHeaderToolStripMenuItem
            // 
            this.botUserAgentusingUserAgentHeaderToolStripMenuItem.Name = "botUserAgentusingUserAgentHeaderToolStripMenuItem";
            resources.ApplyResources(this.botUserAgentusingUserAgentHeaderToolStripMenuItem, "botUserAgentusingUserAgentHeaderToolStripMenuItem");
            this.botUserAgentusingUserAgentHeaderToolStripMenuItem.Click += new System.EventHandler(this.botUserAgentusingUserAgentHeaderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem50
            // 
            this.toolStripMenuItem50.Name = "toolStripMenuItem50";
            resources.ApplyResources(this.toolStripMenuItem50, "toolStripMenuItem50");
            // 
            // botNameusingUserAgentHeaderToolStripMenuItem
            // 
            this.botNameusingUserAgentHeaderToolStripMenuItem.Name = "botNameusingUserAgentHeaderToolStripMenuItem";
            resources.ApplyResources(this.botNameusingUserAgentHeaderToolStripMenuItem, "botNameusingUserAgentHeaderToolStripMenuItem");
            this.botNameusingUserAgentHeaderToolStripMenuItem.Click += new System.EventHandler(this.botNameusingUserAgentHeaderToolStripMenuItem_Click);
            // 
            // countryIPAddressesToolStripMenuItem
            // 
            this.countryIPAddressesToolStripMenuItem.Name = "countryIPAddressesToolStripMenuItem";
            resources.ApplyResources(this.countryIPAddressesToolStripMenuItem, "countryIPAddressesToolStripMenuItem");
            this.countryIPAddressesToolStripMenuItem.Click += new System.EventHandler(this.countryIPAddressesToolStripMenuItem_Click);
            // 
            // cityIPAddressesToolStripMenuItem
            // 
            this.cityIPAddressesToolStripMenuItem.Name = "cityIPAddressesToolStripMenuItem";
            resources.ApplyResources(this.cityIPAddressesToolStripMenuItem, "cityIPAddressesToolStripMenuItem");
            this.cityIPAddressesToolStripMenuItem.Click += new System.EventHandler(this.cityIPAddressesToolStripMenuItem_Click);
            // 
            // topErrorIPAddressesToolStripMenuItem
            // 
            this.topErrorIPAddressesToolStripMenuItem.Name = "topErrorIPAddressesToolStripMenuItem";
            resources.ApplyResources(this.topErrorIPAddressesToolStripMenuItem, "topErrorIPAddressesToolStripMenuItem");
            this.topErrorIPAddressesToolStripMenuItem.Click += new System.EventHandler(this.topErrorIPAddressesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            // 
            // behaviourToolStripMenuItem
            // 
            this.behaviourToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topBehaviourToolStripMenuItem,
            this.topBehaviourBotsIncludedToolStripMenuItem});
            this.behaviourToolStripMenuItem.Name = "behaviourToolStripMenuItem";
            resources.ApplyResources(this.behaviourToolStripMenuItem, "behaviourToolStripMenuItem");
            // 
            // topBehaviourToolStripMenuItem
            // 
            this.topBehaviourToolStripMenuItem.Name = "topBehaviourToolStripMenuItem";
            resources.ApplyResources(this.topBehaviourToolStripMenuItem, "topBehaviourToolStripMenuItem");
            this.topBehaviourToolStripMenuItem.Click += new System.EventHandler(this.topBehaviourToolStripMenuItem_Click);
            // 
            // topBehaviourBotsIncludedToolStripMenuItem
            // 
            this.topBehaviourBotsIncludedToolStripMenuItem.Name = "topBehaviourBotsIncludedToolStripMenuItem";
            resources.ApplyResources(this.topBehaviourBotsIncludedToolStripMenuItem, "topBehaviourBotsIncludedToolStripMenuItem");
            this.topBehaviourBotsIncludedToolStripMenuItem.Click += new System.EventHandler(this.topBehaviourToolStripMenuItem_Click);
            // 
            // fileTypesToolStripMenuItem
            // 
            this.fileTypesToolStripMenuItem.Name = "fileTypesToolStripMenuItem";
            resources.ApplyResources(this.fileTypesToolStripMenuItem, "fileTypesToolStripMenuItem");
            this.fileTypesToolStripMenuItem.Click += new System.EventHandler(this.fileTypesToolStripMenuItem_Click);
            // 
            // hitsCountToolStripMenuItem
            // 
            this.hitsCountToolStripMenuItem.Name = "hitsCountToolStripMenuItem";
            resources.ApplyResources(this.hitsCountToolStripMenuItem, "hitsCountToolStripMenuItem");
            this.hitsCountToolStripMenuItem.Click += new System.EventHandler(this.hitsCountToolStripMenuItem_Click);
            // 
            // iPv6VsIPv4ToolStripMenuItem
            // 
            this.iPv6VsIPv4ToolStripMenuItem.Name = "iPv6VsIPv4ToolStripMenuItem";
            resources.ApplyResources(this.iPv6VsIPv4ToolStripMenuItem, "iPv6VsIPv4ToolStripMenuItem");
            this.iPv6VsIPv4ToolStripMenuItem.Click += new System.EventHandler(this.iPv6VsIPv4ToolStripMenuItem_Click);
            // 
            // iPToolStripMenuItem1
            // 
            this.iPToolStripMenuItem1.Name = "iPToolStripMenuItem1";
            resources.ApplyResources(this.iPToolStripMenuItem1, "iPToolStripMenuItem1");
            this.iPToolStripMenuItem1.Click += new System.EventHandler(this.iPToolStripMenuItem1_Click);
            // 
            // pagesToolStripMenuItem
            // 
            this.pagesToolStripMenuItem.Name = "pagesToolStripMenuItem";
            resources.ApplyResources(this.pagesToolStripMenuItem, "pagesToolStripMenuItem");
            this.pagesToolStripMenuItem.Click += new System.EventHandler(this.pagesToolStripMenuItem_Click);
            // 
            // referrerToolStripMenuItem1
            // 
            this.referrerToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.externalReferrersToolStripMenuItem,
            this.referrerVisitsToolStripMenuItem1,
            this.referrerHotlinkingToolStripMenuItem});
            this.referrerToolStripMenuItem1.Name = "referrerToolStripMenuItem1";
            resources.ApplyResources(this.referrerToolStripMenuItem1, "referrerToolStripMenuItem1");
            // 
            // externalReferrersToolStripMenuItem
            // 
            this.externalReferrersToolStripMenuItem.Name = "externalReferrersToolStripMenuItem";
            resources.ApplyResources(this.externalReferrersToolStripMenuItem, "externalReferrersToolStripMenuItem");
            this.externalReferrersToolStripMenuItem.Click += new System.EventHandler(this.externalReferrersToolStripMenuItem_Click);
            // 
            // referrerVisitsToolStripMenuItem1
            // 
            this.referrerVisitsToolStripMenuItem1.Name = "referrerVisitsToolStripMenuItem1";
            resources.ApplyResources(this.referrerVisitsToolStripMenuItem1, "referrerVisitsToolStripMenuItem1");
            this.referrerVisitsToolStripMenuItem1.Click += new System.EventHandler(this.referrerVisitsToolStripMenuItem_Click);
            // 
            // referrerHotlinkingToolStripMenuItem
            // 
            this.referrerHotlinkingToolStripMenuItem.Name = "referrerHotlinkingToolStripMenuItem";
            resources.ApplyResources(this.referrerHotlinkingToolStripMenuItem, "referrerHotlinkingToolStripMenuItem");
            this.referrerHotlinkingToolStripMenuItem.Click += new System.EventHandler(this.referrerHotlinkingToolStripMenuItem_Click);
            // 
            // requestAnalysisToolStripMenuItem1
            // 
            this.requestAnalysisToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.requestAnalysisbyPageToolStripMenuItem1,
            this.requestAnalysisbyPathToolStripMenuItem,
            this.requestAnalysisbyPageHostToolStripMenuItem,
            this.requestAnalysisbyPathIPToolStripMenuItem,
            this.toolStripMenuItem47,
            this.requestsLinkedFromExternalReferrersToolStripMenuItem});
            this.requestAnalysisToolStripMenuItem1.Name = "requestAnalysisToolStripMenuItem1";
            resources.ApplyResources(this.requestAnalysisToolStripMenuItem1, "requestAnalysisToolStripMenuItem1");
            // 
            // requestAnalysisbyPageToolStripMenuItem1
            // 
            this.requestAnalysisbyPageToolStripMenuItem1.Name = "requestAnalysisbyPageToolStripMenuItem1";
            resources.ApplyResources(this.requestAnalysisbyPageToolStripMenuItem1, "requestAnalysisbyPageToolStripMenuItem1");
            this.requestAnalysisbyPageToolStripMenuItem1.Click += new System.EventHandler(this.requestAnalysisbyPageToolStripMenuItem1_Click);
            // 
            // requestAnalysisbyPathToolStripMenuItem
            // 
            this.requestAnalysisbyPathToolStripMenuItem.Name = "requestAnalysisbyPathToolStripMenuItem";
            resources.ApplyResources(this.requestAnalysisbyPathToolStripMenuItem, "requestAnalysisbyPathToolStripMenuItem");
            this.requestAnalysisbyPathToolStripMenuItem.Click += new System.EventHandler(this.requestPathsToolStripMenuItem_Click);
            // 
            // requestAnalysisbyPageHostToolStripMenuItem
            // 
            this.requestAnalysisbyPageHostToolStripMenuItem.Name = "requestAnalysisbyPageHostToolStripMenuItem";
            resources.ApplyResources(this.requestAnalysisbyPageHostToolStripMenuItem, "requestAnalysisbyPageHostToolStripMenuItem");
            this.requestAnalysisbyPageHostToolStripMenuItem.Click += new System.EventHandler(this.requestAnalysisbyPageHostToolStripMenuItem_Click);
            // 
            // requestAnalysisbyPathIPToolStripMenuItem
            // 
            this.requestAnalysisbyPathIPToolStripMenuItem.Name = "requestAnalysisbyPathIPToolStripMenuItem";
            resources.ApplyResources(this.requestAnalysisbyPathIPToolStripMenuItem, "requestAnalysisbyPathIPToolStripMenuItem");
            this.requestAnalysisbyPathIPToolStripMenuItem.Click += new System.EventHandler(this.requestAnalysisbyPathIPToolStripMenuItem_Click);
            // 
            // toolStripMenuItem47
            // 
            this.toolStripMenuItem47.Name = "toolStripMenuItem47";
            resources.ApplyResources(this.toolStripMenuItem47, "toolStripMenuItem47");
            // 
            // requestsLinkedFromExternalReferrersToolStripMenuItem
            // 
            this.requestsLinkedFromExternalReferrersToolStripMenuItem.Name = "requestsLinkedFromExternalReferrersToolStripMenuItem";
            resources.ApplyResources(this.requestsLinkedFromExternalReferrersToolStripMenuItem, "requestsLinkedFromExternalReferrersToolStripMenuItem");
            this.requestsLinkedFromExternalReferrersToolStripMenuItem.Click += new System.EventHandler(this.requestsLinkedFromExternalReferrersToolStripMenuItem_Click);
            // 
            // searchTermsToolStripMenuItem
            // 
            this.searchTermsToolStripMenuItem.Name = "searchTermsToolStripMenuItem";
            resources.ApplyResources(this.searchTermsToolStripMenuItem, "searchTermsToolStripMenuItem");
            this.searchTermsToolStripMenuItem.Click += new System.EventHandler(this.searchTermsToolStripMenuItem_Click);
            // 
            // sizeToolStripMenuItem1
            // 
            this.sizeToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sizePerUserToolStripMenuItem,
            this.sizePerRequestToolStripMenuItem});
            this.sizeToolStripMenuItem1.Name = "sizeToolStripMenuItem1";
            resources.ApplyResources(this.sizeToolStripMenuItem1, "sizeToolStripMenuItem1");
            // 
            // sizePerUserToolStripMenuItem
            // 
            this.sizePerUserToolStripMenuItem.Name = "sizePerUserToolStripMenuItem";
            resources.ApplyResources(this.sizePerUserToolStripMenuItem, "sizePerUserToolStripMenuItem");
            this.sizePerUserToolStripMenuItem.Click += new System.EventHandler(this.sizePerUserToolStripMenuItem_Click);
            // 
            // sizePerRequestToolStripMenuItem
            // 
            this.sizePerRequestToolStripMenuItem.Name = "sizePerRequestToolStripMenuItem";
            resources.ApplyResources(this.sizePerRequestToolStripMenuItem, "sizePerRequestToolStripMenuItem");
            this.sizePerRequestToolStripMenuItem.Click += new System.EventHandler(this.sizePerRequestToolStripMenuItem_Click);
            // 
            // timeTakenToolStripMenuItem
            // 
            this.timeTakenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timeTakenForUserToolStripMenuItem,
            this.timeTakenForRequestToolStripMenuItem});
            this.timeTakenToolStripMenuItem.Name = "timeTakenToolStripMenuItem";
            resources.ApplyResources(this.timeTakenToolStripMenuItem, "timeTakenToolStripMenuItem");
            // 
            // timeTakenForUserToolStripMenuItem
            // 
            this.timeTakenForUserToolStripMenuItem.Name = "timeTakenForUserToolStripMenuItem";
            resources.ApplyResources(this.timeTakenForUserToolStripMenuItem, "timeTakenForUserToolStripMenuItem");
            this.timeTakenForUserToolStripMenuItem.Click += new System.EventHandler(this.timeTakenForUserToolStripMenuItem_Click);
            // 
            // timeTakenForRequestToolStripMenuItem
            // 
            this.timeTakenForRequestToolStripMenuItem.Name = "timeTakenForRequestToolStripMenuItem";
            resources.ApplyResources(this.timeTakenForRequestToolStripMenuItem, "timeTakenForRequestToolStripMenuItem");
            this.timeTakenForRequestToolStripMenuItem.Click += new System.EventHandler(this.timeTakenForRequestToolStripMenuItem_Click);
            // 
            // distinctToolStripMenuItem
            // 
            this.distinctToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.countryToolStripMenuItem,
            this.iPAddressesToolStripMenuItem,
            this.requestToolStripMenuItem1,
            this.referrerToolStripMenuItem,
            this.userAgentToolStripMenuItem2,
            this.userToolStripMenuItem1});
            this.distinctToolStripMenuItem.Name = "distinctToolStripMenuItem";
            resources.ApplyResources(this.distinctToolStripMenuItem, "distinctToolStripMenuItem");
            // 
            // countryToolStripMenuItem
            // 
            this.countryToolStripMenuItem.Name = "countryToolStripMenuItem";
            resources.ApplyResources(this.countryToolStripMenuItem, "countryToolStripMenuItem");
            this.countryToolStripMenuItem.Click += new System.EventHandler(this.countryToolStripMenuItem_Click);
            // 
            // iPAddressesToolStripMenuItem
            // 
            this.iPAddressesToolStripMenuItem.Name = "iPAddressesToolStripMenuItem";
            resources.ApplyResources(this.iPAddressesToolStripMenuItem, "iPAddressesToolStripMenuItem");
            this.iPAddressesToolStripMenuItem.Click += new System.EventHandler(this.iPAddressesToolStripMenuItem_Click);
            // 
            // requestToolStripMenuItem1
            // 
            this.requestToolStripMenuItem1.Name = "requestToolStripMenuItem1";
            resources.ApplyResources(this.requestToolStripMenuItem1, "requestToolStripMenuItem1");
            this.requestToolStripMenuItem1.Click += new System.EventHandler(this.requestToolStripMenuItem1_Click);
            // 
            // referrerToolStripMenuItem
            // 
            this.referrerToolStripMenuItem.Name = "referrerToolStripMenuItem";
            resources.ApplyResources(this.referrerToolStripMenuItem, "referrerToolStripMenuItem");
            this.referrerToolStripMenuItem.Click += new System.EventHandler(this.referrerToolStripMenuItem_Click);
            // 
            // userAgentToolStripMenuItem2
            // 
            this.userAgentToolStripMenuItem2.Name = "userAgentToolStripMenuItem2";
            resources.ApplyResources(this.userAgentToolStripMenuItem2, "userAgentToolStripMenuItem2");
            this.userAgentToolStripMenuItem2.Click += new System.EventHandler(this.userAgentToolStripMenuItem2_Click);
            // 
            // userToolStripMenuItem1
            // 
            this.userToolStripMenuItem1.Name = "userToolStripMenuItem1";
            resources.ApplyResources(this.userToolStripMenuItem1, "userToolStripMenuItem1");
            this.userToolStripMenuItem1.Click += new System.EventHandler(this.userToolStripMenuItem1_Click);
            // 
            // visitsCountToolStripMenuItem
            // 
            this.visitsCountToolStripMenuItem.Name = "visitsCountToolStripMenuItem";
            resources.ApplyResources(this.visitsCountToolStripMenuItem, "visitsCountToolStripMenuItem");
            this.visitsCountToolStripMenuItem.Click += new System.EventHandler(this.visitsCountToolStripMenuItem_Click);
            // 
            // virtualHostToolStripMenuItem1
            // 
            this.virtualHostToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hitsPerVirtualHostToolStripMenuItem,
            this.visitsPerVirtualHostToolStripMenuItem,
            this.bandwidthPerVirtualHostToolStripMenuItem});
            this.virtualHostToolStripMenuItem1.Name = "virtualHostToolStripMenuItem1";
            resources.ApplyResources(this.virtualHostToolStripMenuItem1, "virtualHostToolStripMenuItem1");
            // 
            // hitsPerVirtualHostToolStripMenuItem
            // 
            this.hitsPerVirtualHostToolStripMenuItem.Name = "hitsPerVirtualHostToolStripMenuItem";
            resources.ApplyResources(this.hitsPerVirtualHostToolStripMenuItem, "hitsPerVirtualHostToolStripMenuItem");
            this.hitsPerVirtualHostToolStripMenuItem.Click += new System.EventHandler(this.hitsPerVirtualHostToolStripMenuItem_Click);
            // 
            // visitsPerVirtualHostToolStripMenuItem
            // 
            this.visitsPerVirtualHostToolStripMenuItem.Name = "visitsPerVirtualHostToolStripMenuItem";
            resources.ApplyResources(this.visitsPerVirtualHostToolStripMenuItem, "visitsPerVirtualHostToolStripMenuItem");
            this.visitsPerVirtualHostToolStripMenuItem.Click += new System.EventHandler(this.visitsPerVirtualHostToolStripMenuItem_Click);
            // 
            // bandwidthPerVirtualHostToolStripMenuItem
            // 
            this.bandwidthPerVirtualHostToolStripMenuItem.Name = "bandwidthPerVirtualHostToolStripMenuItem";
            resources.ApplyResources(this.bandwidthPerVirtualHostToolStripMenuItem, "bandwidthPerVirtualHostToolStripMenuItem");
            this.bandwidthPerVirtualHostToolStripMenuItem.Click += new System.EventHandler(this.bandwidthPerVirtualHostToolStripMenuItem_Click);
            // 
            // graphToolStripMenuItem
            // 
            this.graphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableGraphToolStripMenuItem,
            this.graphSourceFilteredDataToolStripMenuItem,
            this.toolStripMenuItem52,
            this.drawGraphToolStripMenuItem,
            this.graphExcludingBotsToolStripMenuItem});
            this.graphToolStripMenuItem.Name = "graphToolStripMenuItem";
            resources.ApplyResources(this.graphToolStripMenuItem, "graphToolStripMenuItem");
            // 
            // enableGraphToolStripMenuItem
            // 
            this.enableGraphToolStripMenuItem.Name = "enableGraphToolStripMenuItem";
            resources.ApplyResources(this.enableGraphToolStripMenuItem, "enableGraphToolStripMenuItem");
            this.enableGraphToolStripMenuItem.Click += new System.EventHandler(this.howToUnlockToolStripMenuItem_Click);
            // 
            // graphSourceFilteredDataToolStripMenuItem
            // 
            this.graphSourceFilteredDataToolStripMenuItem.CheckOnClick = true;
            this.graphSourceFilteredDataToolStripMenuItem.Name = "graphSourceFilteredDataToolStripMenuItem";
            resources.ApplyResources(this.graphSourceFilteredDataToolStripMenuItem, "graphSourceFilteredDataToolStripMenuItem");
            this.graphSourceFilteredDataToolStripMenuItem.CheckedChanged += new System.EventHandler(this.graphSourceFilteredDataToolStripMenuItem_CheckedChanged);
            // 
            // toolStripMenuItem52
            // 
            this.toolStripMenuItem52.Name = "toolStripMenuItem52";
            resources.ApplyResources(this.toolStripMenuItem52, "toolStripMenuItem52");
            // 
            // drawGraphToolStripMenuItem
            // 
            this.drawGraphToolStripMenuItem.Name = "drawGraphToolStripMenuItem";
            resources.ApplyResources(this.drawGraphToolStripMenuItem, "drawGraphToolStripMenuItem");
            this.drawGraphToolStripMenuItem.Click += new System.EventHandler(this.drawGraphToolStripMenuItem_Click);
            // 
            // graphExcludingBotsToolStripMenuItem
            // 
            this.graphExcludingBotsToolStripMenuItem.Name = "graphExcludingBotsToolStripMenuItem";
            resources.ApplyResources(this.graphExcludingBotsToolStripMenuItem, "graphExcludingBotsToolStripMenuItem");
            this.graphExcludingBotsToolStripMenuItem.Click += new System.EventHandler(this.drawGraphToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.garveDexHomepageToolStripMenuItem,
            this.donateUsingPayPalToolStripMenuItem,
            this.leaveFeedbackToolStripMenuItem,
            this.contactUsToolStripMenuItem,
            this.toolStripMenuItem6,
            this.howToUnlockToolStripMenuItem,
            this.unlockCodeToolStripMenuItem,
            this.toolStripMenuItem3,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            resources.ApplyResources(this.helpToolStripMenuItem1, "helpToolStripMenuItem1");
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // garveDexHomepageToolStripMenuItem
            // 
            this.garveDexHomepageToolStripMenuItem.Name = "garveDexHomepageToolStripMenuItem";
            resources.ApplyResources(this.garveDexHomepageToolStripMenuItem, "garveDexHomepageToolStripMenuItem");
            this.garveDexHomepageToolStripMenuItem.Click += new System.EventHandler(this.garveDexHomepageToolStripMenuItem_Click);
            // 
            // donateUsingPayPalToolStripMenuItem
            // 
            this.donateUsingPayPalToolStripMenuItem.Name = "donateUsingPayPalToolStripMenuItem";
            resources.ApplyResources(this.donateUsingPayPalToolStripMenuItem, "donateUsingPayPalToolStripMenuItem");
            this.donateUsingPayPalToolStripMenuItem.Click += new System.EventHandler(this.donateUsingPayPalToolStripMenuItem_Click);
            // 
            // leaveFeedbackToolStripMenuItem
            // 
            this.leaveFeedbackToolStripMenuItem.Name = "leaveFeedbackToolStripMenuItem";
            resources.ApplyResources(this.leaveFeedbackToolStripMenuItem, "leaveFeedbackToolStripMenuItem");
            this.leaveFeedbackToolStripMenuItem.Click += new System.EventHandler(this.leaveFeedbackToolStripMenuItem_Click);
            // 
            // contactUsToolStripMenuItem
            // 
            this.contactUsToolStripMenuItem.Name = "contactUsToolStripMenuItem";
            resources.ApplyResources(this.contactUsToolStripMenuItem, "contactUsToolStripMenuItem");
            this.contactUsToolStripMenuItem.Click += new System.EventHandler(this.contactUsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // howToUnlockToolStripMenuItem
            // 
            this.howToUnlockToolStripMenuItem.Name = "howToUnlockToolStripMenuItem";
            resources.ApplyResources(this.howToUnlockToolStripMenuItem, "howToUnlockToolStripMenuItem");
            this.howToUnlockToolStripMenuItem.Click += new System.EventHandler(this.howToUnlockToolStripMenuItem_Click);
            // 
            // unlockCodeToolStripMenuItem
            // 
            this.unlockCodeToolStripMenuItem.Name = "unlockCodeToolStripMenuItem";
            resources.ApplyResources(this.unlockCodeToolStripMenuItem, "unlockCodeToolStripMenuItem");
            this.unlockCodeToolStripMenuItem.Click += new System.EventHandler(this.unlockCodeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatusStripNotify,
            this.toolStripStatusSpace,
            this.toolStripStatusCount,
            this.toolStripStatusLBFilter,
            this.toolStripStatusDonate,
            this.toolStripStatusLabel1});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // lbStatusStripNotify
            // 
            this.lbStatusStripNotify.Name = "lbStatusStripNotify";
            resources.ApplyResources(this.lbStatusStripNotify, "lbStatusStripNotify");
            // 
            // toolStripStatusSpace
            // 
            this.toolStripStatusSpace.Name = "toolStripStatusSpace";
            resources.ApplyResources(this.toolStripStatusSpace, "toolStripStatusSpace");
            this.toolStripStatusSpace.Spring = true;
            // 
            // toolStripStatusCount
            // 
            this.toolStripStatusCount.Name = "toolStripStatusCount";
            resources.ApplyResources(this.toolStripStatusCount, "toolStripStatusCount");
            // 
            // toolStripStatusLBFilter
            // 
            this.toolStripStatusLBFilter.Name = "toolStripStatusLBFilter";
            resources.ApplyResources(this.toolStripStatusLBFilter, "toolStripStatusLBFilter");
            // 
            // toolStripStatusDonate
            // 
            this.toolStripStatusDonate.AutoToolTip = true;
            this.toolStripStatusDonate.IsLink = true;
            this.toolStripStatusDonate.LinkColor = System.Drawing.Color.DodgerBlue;
            this.toolStripStatusDonate.Name = "toolStripStatusDonate";
            resources.ApplyResources(this.toolStripStatusDonate, "toolStripStatusDonate");
            this.toolStripStatusDonate.Click += new System.EventHandler(this.toolStripStatusDonate_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // contextMenuStripItems
            // 
            this.contextMenuStripItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openReferrerToolStripMenuItem,
            this.iPAddressToHostToolStripMenuItem1,
            this.toolStripMenuItem10,
            this.copyIPToolStripMenuItem,
            this.copyReferrerToolStripMenuItem,
            this.copyRequestToolStripMenuItem,
            this.copyUserAgentToolStripMenuItem,
            this.toolStripMenuItem11,
            this.clearFilterToolStripMenuItem,
            this.toolStripMenuItem53,
            this.findSimilarToolStripMenuItem,
            this.findSimilarwithHostToolStripMenuItem});
            this.contextMenuStripItems.Name = "contextMenuStripItems";
            resources.ApplyResources(this.contextMenuStripItems, "contextMenuStripItems");
            // 
            // openReferrerToolStripMenuItem
            // 
            this.openReferrerToolStripMenuItem.Name = "openReferrerToolStripMenuItem";
            resources.ApplyResources(this.openReferrerToolStripMenuItem, "openReferrerToolStripMenuItem");
            this.openReferrerToolStripMenuItem.Click += new System.EventHandler(this.openReferrerToolStripMenuItem_Click);
            // 
            // iPAddressToHostToolStripMenuItem1
            // 
            this.iPAddressToHostToolStripMenuItem1.Name = "iPAddressToHostToolStripMenuItem1";
            resources.ApplyResources(this.iPAddressToHostToolStripMenuItem1, "iPAddressToHostToolStripMenuItem1");
            this.iPAddressToHostToolStripMenuItem1.Click += new System.EventHandler(this.iPAddressToHostToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // copyIPToolStripMenuItem
            // 
            this.copyIPToolStripMenuItem.Name = "copyIPToolStripMenuItem";
            resources.ApplyResources(this.copyIPToolStripMenuItem, "copyIPToolStripMenuItem");
            this.copyIPToolStripMenuItem.Click += new System.EventHandler(this.copyIPToolStripMenuItem_Click);
            // 
            // copyReferrerToolStripMenuItem
            // 
            this.copyReferrerToolStripMenuItem.Name = "copyReferrerToolStripMenuItem";
            resources.ApplyResources(this.copyReferrerToolStripMenuItem, "copyReferrerToolStripMenuItem");
            this.copyReferrerToolStripMenuItem.Click += new System.EventHandler(this.copyReferrerToolStripMenuItem_Click);
            // 
            // copyRequestToolStripMenuItem
            // 
            this.copyRequestToolStripMenuItem.Name = "copyRequestToolStripMenuItem";
            resources.ApplyResources(this.copyRequestToolStripMenuItem, "copyRequestToolStripMenuItem");
            this.copyRequestToolStripMenuItem.Click += new System.EventHandler(this.copyRequestToolStripMenuItem_Click);
            // 
            // copyUserAgentToolStripMenuItem
            // 
            this.copyUserAgentToolStripMenuItem.Name = "copyUserAgentToolStripMenuItem";
            resources.ApplyResources(this.copyUserAgentToolStripMenuItem, "copyUserAgentToolStripMenuItem");
            this.copyUserAgentToolStripMenuItem.Click += new System.EventHandler(this.copyUserAgentToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // clearFilterToolStripMenuItem
            // 
            this.clearFilterToolStripMenuItem.Name = "clearFilterToolStripMenuItem";
            resources.ApplyResources(this.clearFilterToolStripMenuItem, "clearFilterToolStripMenuItem");
            this.clearFilterToolStripMenuItem.Click += new System.EventHandler(this.clearFilterToolStripMenuItem_Click);
            // 
            // toolStripMenuItem53
            // 
            this.toolStripMenuItem53.Name = "toolStripMenuItem53";
            resources.ApplyResources(this.toolStripMenuItem53, "toolStripMenuItem53");
            // 
            // findSimilarToolStripMenuItem
            // 
            this.findSimilarToolStripMenuItem.Name = "findSimilarToolStripMenuItem";
            resources.ApplyResources(this.findSimilarToolStripMenuItem, "findSimilarToolStripMenuItem");
            this.findSimilarToolStripMenuItem.Click += new System.EventHandler(this.findSimilarToolStripMenuItem_Click);
            // 
            // findSimilarwithHostToolStripMenuItem
            // 
            this.findSimilarwithHostToolStripMenuItem.Name = "findSimilarwithHostToolStripMenuItem";
            resources.ApplyResources(this.findSimilarwithHostToolStripMenuItem, "findSimilarwithHostToolStripMenuItem");
            this.findSimilarwithHostToolStripMenuItem.Click += new System.EventHandler(this.findSimilarwithHostToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStripNotifyIcon;
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // contextMenuStripNotifyIcon
            // 
            this.contextMenuStripNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.exitToolStripMenuItem1});
            this.contextMenuStripNotifyIcon.Name = "contextMenuStripNotifyIcon";
            resources.ApplyResources(this.contextMenuStripNotifyIcon, "contextMenuStripNotifyIcon");
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            resources.ApplyResources(this.showToolStripMenuItem, "showToolStripMenuItem");
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // styleController1
            // 
            this.styleController1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.styleController1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.styleController1.LookAndFeel.SkinName = "Office 2013";
            this.styleController1.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Flat;

            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GARVEDEXToolStripContainer500);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.GARVEDEXToolStripContainer500.TopToolStripPanel.ResumeLayout(false);
            this.GARVEDEXToolStripContainer500.TopToolStripPanel.PerformLayout();
            this.GARVEDEXToolStripContainer500.ResumeLayout(false);
            this.GARVEDEXToolStripContainer500.PerformLayout();
            this.toolStripAFilter.ResumeLayout(false);
            this.toolStripAFilter.PerformLayout();
            this.toolStripSort.ResumeLayout(false);
            this.toolStripSort.PerformLayout();
            this.toolStripRefresh.ResumeLayout(false);
            this.toolStripRefresh.PerformLayout();
            this.toolStipFilter.ResumeLayout(false);
            this.toolStipFilter.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contextMenuStripItems.ResumeLayout(false);
            this.contextMenuStripNotifyIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer GARVEDEXToolStripContainer500;
        private System.Windows.Forms.ToolStrip toolStripAFilter;
        private System.Windows.Forms.ToolStripLabel toolStripLabel12;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripDropDownButton tsddDate;
        private System.Windows.Forms.ToolStripMenuItem includeDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excludeDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ignoreDateToolStripMenuItem;
        private ColorToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel13;
        private System.Windows.Forms.ToolStripDropDownButton tsddRequest;
        private System.Windows.Forms.ToolStripMenuItem includeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem excludeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem ignoreToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem includeRegexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excludeRegexToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox toolStripTBoxRequest2;
        private ColorToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripLabel toolStripLabel14;
        private System.Windows.Forms.ToolStripDropDownButton tsddUserAgent;
        private System.Windows.Forms.ToolStripMenuItem includeToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem excludeToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem ignoreToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem includeRegexToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excludeRegexToolStripMenuItem1;
        private System.Windows.Forms.ToolStripTextBox toolStripTBoxUserAgent2;
        private ColorToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripLabel toolStripLabel15;
        private System.Windows.Forms.ToolStripDropDownButton tsddReferer;
        private System.Windows.Forms.ToolStripMenuItem includeToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem excludeToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem ignoreToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem includeRegexToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem excludeRegexToolStripMenuItem2;
        private System.Windows.Forms.ToolStripTextBox toolStripTBoxReferer2;
        private ColorToolStripSeparator toolStripSeparatorUser;
        private System.Windows.Forms.ToolStripLabel toolStripLabelUser;
        private System.Windows.Forms.ToolStripDropDownButton tsddUser;
        private System.Windows.Forms.ToolStripMenuItem includeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excludeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ignoreToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem includeRegexToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem excludeRegexToolStripMenuItem3;
        private System.Windows.Forms.ToolStripTextBox toolStripTBoxUser2;
        private ColorToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabelVHost;
        private System.Windows.Forms.ToolStripDropDownButton tsddVHost;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem42;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem43;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem44;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem45;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem46;
        private System.Windows.Forms.ToolStripTextBox toolStripTBoxVHost2;
        private ColorToolStripSeparator toolStripSeparatorVHost;
        private System.Windows.Forms.ToolStrip toolStripSort;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonSort;
        private System.Windows.Forms.ToolStripMenuItem sizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refererToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem countryToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userAgentToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPAddressToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusCodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeTakenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem virtualHostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsBtnSortAsc;
        private System.Windows.Forms.ToolStripButton tsBtnSortDsc;
        private System.Windows.Forms.ToolStrip toolStripRefresh;
        private System.Windows.Forms.ToolStripButton toolStripBtnRefresh;
        private System.Windows.Forms.ToolStripButton toolStripBtnScroll;
        private System.Windows.Forms.ToolStripButton toolStripRefreshNow;
        private ColorToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip toolStipFilter;
        private System.Windows.Forms.ToolStripLabel toolStripLabel9;
        private System.Windows.Forms.ToolStripLabel toolStripLabel10;
        private System.Windows.Forms.ToolStripDropDownButton tsddStatus;
        private System.Windows.Forms.ToolStripMenuItem includeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excludeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ignoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox2;
        private ColorToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripLabel toolStripLabel11;
        private System.Windows.Forms.ToolStripDropDownButton tsddIPAddress;
        private System.Windows.Forms.ToolStripMenuItem includeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem excludeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ignoreToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem includeRegexToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem excludeRegexToolStripMenuItem4;
        private ColorToolStripSeparator toolStripMenuItem39;
        private System.Windows.Forms.ToolStripMenuItem uniqueIPsToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox toolStripTboxIP2;
        private System.Windows.Forms.ToolStripDropDownButton toolSDDBtnGetIPAddrs2;
        private System.Windows.Forms.ToolStripMenuItem botsToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem botsbyUserAgentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem countryToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem topIPAddressesToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem errorIPAddressesToolStripMenuItem2;
        private ColorToolStripSeparator toolStripMenuItem36;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem2;
        private ColorToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDDBtnRequestType;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem28;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem29;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem30;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem31;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem32;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem33;
        private ColorToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton toolStripBtnApplyFilter2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private ColorToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem loadFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveFilterToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem resetListToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem toolStripBtnAFEnabled2;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton toolStripBtnAddL;
        private System.Windows.Forms.ToolStripButton toolStripBtnAddErrLog;
        private System.Windows.Forms.ToolStripButton toolStripBtnSplitLog;
        private ColorToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripBtnFind;
        private System.Windows.Forms.ToolStripButton toolStripBtnHighlt;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addErrorLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem appendLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addRemoteLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addRemoteErrorLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeLogToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem splitLogFileToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportSelectedToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem viewFTPMessageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minimiseToTrayToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAdvancedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyIPsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyRequestsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyUserAgentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyReferersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem clearSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem countSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toggleSelectionToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findNextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findAllToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem countListToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem iPAddressToCountryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPAddressToHostToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem51;
        private System.Windows.Forms.ToolStripMenuItem logLineHighlightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyLogLineHighlightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearLogLineHighlightToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolbarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHideGeneralToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHideFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHideSortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHideAdvancedFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHideFunctionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableAllReportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportSourceFilteredDataToolStripMenuItem;
        private ColorToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem userAgentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userAgentToolStripMenuItem3;
        private ColorToolStripSeparator toolStripMenuItem37;
        private System.Windows.Forms.ToolStripMenuItem desktopBrowserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mobileBrowserhitsToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem38;
        private System.Windows.Forms.ToolStripMenuItem byRequestToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem byCountryhitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitMonthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByCountryToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem visitsByCountryToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem visitsByCountryReducedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem visitsByTopCountriesToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem35;
        private System.Windows.Forms.ToolStripMenuItem visitsPerRegionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem browsersToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem desktopBrowsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mobileBrowsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mobileVsDesktopToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem byRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem byCountryToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem visitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByIPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByReferrerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsFromCountryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vistsByUserAgentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vistsByUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsUniqueHitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uniqueHitsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem uniqueHitsbotsExcludedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem uniqueHitsstartDateToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem uniqueHitsbyMonthToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem40;
        private System.Windows.Forms.ToolStripMenuItem visitsByIPToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem visitsByRequestToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem visitsByRefererToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByCountryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByUserAgentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByIPRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByRequestAndUserAgentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByCountryRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsByUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hitsPerHourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromIPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forRequestsubstringToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem41;
        private System.Windows.Forms.ToolStripMenuItem anyallLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromIPnoDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromUsernoDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forRequestnoDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forRequestnoDatesubstringToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hitsPerMinuteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromIPToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromUserToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem forRequestToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem forRequestsubstringToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hitsEachToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hitsEachMonthToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hitsEachWeekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsPerHourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem fromIPToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem fromUserToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem forRequestToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem forRequestsubstringToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem botsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem botHitsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem botHitsbyUserAgentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPV6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPv6VisitsPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPv6VisitsPerDayuniqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topIPVisitsPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topErrorIPVisitsPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPVistsPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestAnalysisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestAnalysisbyPageToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem topRequestsPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topErrorRequestsPerDayToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem34;
        private System.Windows.Forms.ToolStripMenuItem requestsPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestsTimeTakenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeTakenToolStripMenuItem2;
        private ColorToolStripSeparator toolStripMenuItem48;
        private System.Windows.Forms.ToolStripMenuItem requestsLinkedByExternalURLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem traficSourcesToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem worldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualCountryVisitsstartDateToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem searchVisitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchVisitsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem searchVisitsPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spiderVisitsToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem statusCodesToolStripMenuItem1;
        private ColorToolStripSeparator toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem statusCodeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem statusCodefullToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusCodePerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusCodePerDayfullToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusCodePerHourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusCodePerHourfullToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersTimeTakenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem operatingSystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bandwidthToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bandwidthToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem bandwidthPerHourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bandwidthByTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bandwidthPerVirtualHostToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fileTypesPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referersPerDayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statisticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableAllStatisticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statisticsSourceFilteredDataToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem hitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bandwidthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusCodesToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem statusCodesToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem statusCodesDetailedToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem topToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem top4xxRequestsURLsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topErrorIPAddresses4xxToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem topCountriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topIPAddressesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topRequetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topErrorRequestsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem topReferersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topReferersDomainsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem topUserAgentsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem topBrowsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topUsersToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem botsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem botIPAddressesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem botIPAddressesusingUserAgentHeaderToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem49;
        private System.Windows.Forms.ToolStripMenuItem botUserAgentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem botUserAgentusingUserAgentHeaderToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem50;
        private System.Windows.Forms.ToolStripMenuItem botNameusingUserAgentHeaderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem countryIPAddressesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cityIPAddressesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topErrorIPAddressesToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem behaviourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topBehaviourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topBehaviourBotsIncludedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hitsCountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPv6VsIPv4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referrerToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem externalReferrersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referrerVisitsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem referrerHotlinkingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestAnalysisToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem requestAnalysisbyPageToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem requestAnalysisbyPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestAnalysisbyPageHostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestAnalysisbyPathIPToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem47;
        private System.Windows.Forms.ToolStripMenuItem requestsLinkedFromExternalReferrersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchTermsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sizePerUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizePerRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeTakenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeTakenForUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeTakenForRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem distinctToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem countryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPAddressesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem referrerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userAgentToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem userToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem visitsCountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem virtualHostToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hitsPerVirtualHostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitsPerVirtualHostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bandwidthPerVirtualHostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphSourceFilteredDataToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem52;
        private System.Windows.Forms.ToolStripMenuItem drawGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphExcludingBotsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem garveDexHomepageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem donateUsingPayPalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leaveFeedbackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactUsToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem howToUnlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockCodeToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lbStatusStripNotify;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusSpace;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusCount;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLBFilter;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusDonate;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripItems;
        private System.Windows.Forms.ToolStripMenuItem openReferrerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPAddressToHostToolStripMenuItem1;
        private ColorToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem copyIPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyReferrerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyRequestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyUserAgentToolStripMenuItem;
        private ColorToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem clearFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem53;
        private System.Windows.Forms.ToolStripMenuItem findSimilarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findSimilarwithHostToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNotifyIcon;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private DevExpress.XtraEditors.StyleController styleController1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
    }
}
