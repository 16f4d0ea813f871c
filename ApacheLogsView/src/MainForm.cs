using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTab;
using GARVEDEX.Parser;
using ApacheLogsView.Properties;
using System.Linq;
using GARVEDEX.Report;
using GARVEDEX.ReportLibrary;
using System.Diagnostics.Contracts;
using GARVEDEX.RTF;
using GARVEDEX.Common;
using Debug = GARVEDEX.Common.Debug;

namespace ApacheLogsView
{
    public partial class MainForm : Form
    {
        const string _alvtsm = "GARVEDEXToolStrip503";
        bool unlockedVersion = false;
        bool storeVersion = false;
        public static bool DarkMode = false;
        Thread tlf;
        private readonly List<LoggerInfo> loggers = new List<LoggerInfo>();
        private IP2Country ip2country;
        private Parser parser;
        private Prefs prefs;
        private PrefsColumns prefsColumns;
        public static MainForm _MainForm;
        private Color BGColor = Color.White;
        private LogLineCriteria sortCriteria = LogLineCriteria.LineNumber;
        private volatile bool searchContinue = true;

        /// <summary>
        /// Dialogs, the clipboard and COM-based controls need a single-threaded apartment, so any
        /// thread that shows UI must be STA before it starts.
        /// </summary>
        private Thread RunThread(ThreadStart ts)
        {
            Thread thread = new Thread(ts);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        public MainForm()
        {
            _MainForm = this;
            // The splash form runs on its own thread from the start of construction. The finally
            // block at the end of the Load handler closes it, so it goes away even when loading
            // fails.
            tlf = new Thread(LoadForm.LoadFormShow);
            tlf.Start();
            InitializeComponent();
            DevExpress.UserSkins.BonusSkins.Register();
            Text = "http Logs Viewer";
            // The tab control is built here rather than in the designer. BeginInit and EndInit
            // bracket the docking setup so the control lays itself out once, not on every property
            // change.
            tabControl1 = new XtraTabControl();
            var obj = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            obj.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedPageChanged);
            tabControl1.CloseButtonClick += new System.EventHandler(this.tabControl1_CloseButtonClick);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();

            this.GARVEDEXToolStripContainer500.ContentPanel.Controls.Add(this.tabControl1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeader;
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();

            SqlServerTypes.Utilities.LoadNativeAssemblies(AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                // Layout is suspended while the toolbars are cleared and re-added in a fixed order
                // with default positions. The finally block resumes layout even when restoring the
                // saved settings throws.
                this.GARVEDEXToolStripContainer500.SuspendLayout();
                this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Clear();
                this.toolStripMain.Location = new System.Drawing.Point(3, 0);
                this.toolStipFilter.Location = new System.Drawing.Point(136, 0);
                this.toolStripRefresh.Location = new System.Drawing.Point(800, 0);
                this.toolStripSort.Location = new System.Drawing.Point(887, 0);
                this.toolStripAFilter.Location = new System.Drawing.Point(3, 25);
                this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStripMain);
                this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStipFilter);
                this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStripRefresh);
                this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStripSort);
                this.GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(this.toolStripAFilter);

                // Saved toolbar positions stored under the _alvtsm key override the defaults set
                // above. A failure here is only logged, so the defaults stay in place.
                ToolStripManager.LoadSettings(this, _alvtsm);
            }
            catch (Exception ex)
            {
                Debug.Error("ToolStrip Manager : " + ex.Message);

            }
            finally
            {
                this.GARVEDEXToolStripContainer500.ResumeLayout();
            }
            // Every form starts in the locked state. The Load handler unlocks it only after the
            // stored key, or the store check, succeeds.
            UnLockGARVEDEX(false);
            this.toolStripComboBox2.Items.AddRange(StatusToolStripCodes.AccessCodes);
            this.tsddStatus.Image = Resources.column;
            this.tsddIPAddress.Image = Resources.column;
            this.tsddReferer.Image = Resources.column;
            this.tsddRequest.Image = Resources.column;
            this.tsddUserAgent.Image = Resources.column;
            this.tsddDate.Image = Resources.column;
            this.tsddUser.Image = Resources.column;
            this.tsddVHost.Image = Resources.column;
        }

        private void toolStripStatusDonate_Click(object sender, EventArgs e)
        {
            if (this.unlockedVersion)
            {
                OpenUrl("http://www.product-site.example");
            }
            else
            {
                OpenUrl("http://www.product-site.example/purchase.php");
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

            try
            {
                // With the default-configuration switch, stored preferences are deleted before
                // loading, so Load then starts from fresh values.
                if (Program.DefaltConf)
                {
                    Prefs.DeletePrefs();
                }

                Debug.Info("Started..");

                Prefs tempPrefs = Prefs.Load(Prefs.Filename);

                //upgrade for existing users
                if (string.IsNullOrEmpty(tempPrefs.InstallID))
                {
                    tempPrefs.InstallID = Guid.NewGuid().ToString();
                }

                // Saved sizes of 50 or less are ignored, and a window narrower or shorter than 50
                // falls back to 957 by 595. This stops a corrupt or zero size from leaving the
                // window unusable.
                if (tempPrefs.sizex > 50)
                {
                    Width = tempPrefs.sizex;
                }
                if (tempPrefs.sizey > 50)
                {
                    Height = tempPrefs.sizey;
                }
                if (this.Width < 50)
                {
                    Width = 957;
                }
                if (this.Height < 50)
                {
                    Height = 595;
                }
                if (tempPrefs.maximised)
                {
                    WindowState = FormWindowState.Maximized;
                }
                // Only non-negative coordinates are restored; a negative x or y leaves the default
                // position.
                if (tempPrefs.x >= 0 && tempPrefs.y >= 0)
                {
                    Location = new Point(tempPrefs.x, tempPrefs.y);
                }

                prefs = tempPrefs;

                // Any failure while decoding or checking the key counts as locked rather than
                // stopping the load.
                try
                {
                    if (!string.IsNullOrEmpty(prefs.Key))
                    {
                        string UnlockSerial = KeyDE.DecodeKey(prefs.Key);
                        this.unlockedVersion = KeyDE.CheckKey(UnlockSerial);
                    }

                }
                catch (Exception)
                {
                    this.unlockedVersion = false;
                }

                if (this.unlockedVersion)
                {

                    // The dark theme is applied only for an unlocked version. The stored theme
                    // name must be exactly "Dark".
                    if (prefs.Theme == "Dark")
                        DarkMode = true;

                    if (DarkMode)
                    {
                        tabControl1.LookAndFeel.SkinName = "Metropolis Dark";
                        tabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
                        LogLine.DarkMode = DarkMode;
                        BGColor = DarkTheme.BGColor;
                        DarkTheme.EnableDarkMode(this);
                        DarkTheme.EnableDarkTheme(this.contextMenuStripItems);
                        DarkTheme.EnableDarkTheme(this.contextMenuStripNotifyIcon);
                    }
                }

                // A missing or empty column list is replaced with the default columns, so the
                // filter and column code below always has columns to read.
                if (prefs.logColumns == null || prefs.logColumns.Count <= 0)
                {
                    prefs.logColumns = LogColumn.ResetLogColumns();
                }


                Debug.Info("Loading Custom Columns");
                prefsColumns = PrefsColumns.Load(PrefsColumns.Filename);

                setReportStatisticsDS();

                // DummyListView reads the same Prefs instance, so later changes to prefs are seen
                // there too.
                DummyListView.prefs = tempPrefs;

                Debug.Info("Loading IP DB");
                ip2country = new IP2Country(true, prefs.useCity);

                parser = new Parser(ip2country);
                parser.ParseCustomColumns = prefs.parseCustomColumns;
                Statistics.topNumber = prefs.topNumber;

                try
                {
                    if (tempPrefs.monitorAuto)
                    {
                        Debug.Info("Opening Logs...");
                        // Each saved log is opened on its own. A failure in one is swallowed so
                        // the remaining logs still load. In low-memory mode a collection runs
                        // after each log.
                        foreach (LoggerInfo li in tempPrefs.logsToView)
                        {
                            if (li.Highlight != null)
                            {
                                HighlightList(li.Highlight, true);
                            }
                            try
                            {
                                addLog(li);
                                if (Program.LowMemory)
                                {
                                    GC.Collect();
                                }
                            }
                            catch
                            {

                            }
                        }
                    }

                    if (Program.filesToOpen != null)
                        foreach (string x in Program.filesToOpen)
                        {
                            try
                            {
                                // Files given on the command line are sniffed to pick the access
                                // or error parser. Each file opens in its own tab, because append
                                // is false.
                                bool isErrorLog = parser.IsErrorLog(x);

                                addLog(x, !isErrorLog, false);
                                if (Program.LowMemory)
                                {
                                    GC.Collect();
                                }
                            }
                            catch
                            {
                                MessageBox.Show(Resources.MainForm_SkippedLoadingFiles);
                            }
                        }
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.MainForm_SkippedLoadingFiles);
                }

                // The saved tab index is used only when it lies inside the range of tabs actually
                // opened. With 3 tabs, selTab 3 is ignored.
                if ((prefs.selTab >= 0) && (tabControl1.TabPages.Count > prefs.selTab))
                {
                    tabControl1.SelectedTabPageIndex = prefs.selTab;
                }

                try
                {
                    // The store check runs after the logs load and overrides the key result. A
                    // store build is always treated as unlocked, and its purchase UI is hidden.
                    if (GARVEDEX.WinStore.IsStoreApp.IsWindowsStoreApp)
                    {
                        this.unlockedVersion = true;
                        this.storeVersion = true;
                        HideUnlockInstructions();
                    }
                }
                catch
                {
                }

                // For a locked version DarkMode is reset, even if the "Dark" theme was stored.
                if (!this.unlockedVersion)
                {
                    lbStatusStripNotify.Text = Resources.MainForm_Welcome + " http Logs Viewer..." + Resources.MainForm_Donate;
                    UnLockGARVEDEX(false);
                    DarkMode = false;
                }
                else
                {
                    lbStatusStripNotify.Text = Resources.MainForm_Welcome + " http Logs Viewer";
                    UnLockGARVEDEX(true);
                }

                Debug.Info("Apply L...");
                _applyFilterButton(false);
                _autoHideUnusedFilter();
                Debug.Info("Apply L Done");
               

            }
            catch (Exception ex)
            {
                Debug.Error("Error Load: " + ex.Message);
                // This guarantees prefs is non-null for the code below, even when loading failed
                // before it was assigned.
                if (prefs == null)
                {
                    prefs = new Prefs();
                }
            }
            finally
            {
                LoadForm.CloseLoadForm();
            }

            if (prefs.checkupdates)
            {
                Thread th = new Thread(new ThreadStart(checkupdate));
                th.Start();

            }
            if (!this.storeVersion)
            {
                // A ".chk" file next to the prefs containing exactly "0" clears the key and opens
                // the unlock dialog. If that dialog leaves the version unlocked while the file
                // still exists, the application exits.
                if (System.IO.File.Exists(Prefs.Filename + ".chk"))
                {
                    Debug.Info("Config Check");
                    if (System.IO.File.ReadAllText(Prefs.Filename + ".chk") == "0")
                    {
                        MessageBox.Show(this, Resources.MainForm_ConfigCheck, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        prefs.Key = string.Empty;
                        unlockCodeToolStripMenuItem_Click(this, null);

                        if (System.IO.File.Exists(Prefs.Filename + ".chk") && this.unlockedVersion)
                            Application.Exit();
                    }
                    else
                    {
                        if (unlockedVersion)
                        {
                            Thread th2 = new Thread(new ThreadStart(callHome));
                            th2.Start();
                        }
                    }

                }
            }
            else
            {
                if (this.unlockedVersion)
                {
                    Thread th3 = new Thread(new ThreadStart(callHome));
                    th3.Start();
                }

            }


            // refreshtimeout is in seconds; a value of 5 gives a 5000 ms interval.
            timer1.Interval = prefs.refreshtimeout * 1000;
            timer1.Enabled = true;
            timer1.Start();

            GC.Collect();
            // This second size check, at 10 or less, catches a size that was shrunk after the
            // earlier check of 50.
            if (Width <= 10)
            {
                this.Width = 668;
            }
            if (this.Height <= 10)
            {
                this.Height = 460;
            }
            menuStrip1.Visible = true;
            this.toolStripBtnScroll.CheckState = prefs.scroll_last ? CheckState.Checked : CheckState.Unchecked;
            this.toolStripBtnRefresh.CheckState = prefs.refreshAuto ? CheckState.Checked : CheckState.Unchecked;
          
            Debug.Info("Started..OK");
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Memory is freed only once the form is shown, after all the startup loading has
            // finished.
            Utilities.FreeMem(true);
            if (Program.ToTray)
            {
                minimiseToTrayToolStripMenuItem_Click(sender, e);
            }
            else
            {
                this.Focus();
            }
        }


        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void HideUnlockInstructions()
        {
            this.unlockCodeToolStripMenuItem.Visible = false;
            this.howToUnlockToolStripMenuItem.Visible = false;
            this.donateUsingPayPalToolStripMenuItem.Visible = false;
            this.toolStripStatusDonate.Visible = false;
            this.toolStripMenuItem6.Visible = false;
        }

        /// <summary>
        /// The User and VHost filter controls are shown only when that column has Show &gt; 0. If
        /// several entries exist for the same column, any visible one shows the filter.
        /// </summary>
        private void _autoHideUnusedFilter()
        {
            bool userCol = false;
            bool vhost = false;

            foreach (LogColumn lc in prefs.logColumns)
            {
                if (lc.Column == LogColumnDef.USER)
                {
                    if (lc.Show > 0)
                    {
                        userCol = true;

                    }
                }
                else if (lc.Column == LogColumnDef.VIRTUALHOST)
                {
                    if (lc.Show > 0)
                    {
                        vhost = true;

                    }
                }
            }

            toolStripLabelUser.Visible = userCol;
            tsddUser.Visible = userCol;
            toolStripTBoxUser2.Visible = userCol;
            toolStripSeparatorUser.Visible = userCol;

            toolStripLabelVHost.Visible = vhost;
            tsddVHost.Visible = vhost;
            toolStripTBoxVHost2.Visible = vhost;
            toolStripSeparatorVHost.Visible = vhost;
        }


        /// <summary>
        /// The count is pre-incremented, so the first maxEnabled items are never touched. With
        /// maxEnabled 5, items 1 to 5 keep their state and item 6 onward get the flag. With -1 or
        /// 0, every item gets it.
        /// </summary>
        private static void _DisableAllItems(ToolStripMenuItem tsmi, bool enable, int maxEnabled)
        {
            int count = 0;
            foreach (ToolStripItem i in tsmi.DropDown.Items)
            {
                if (++count > maxEnabled)
                    i.Enabled = enable;
            }
        }

        private void UnLockGARVEDEX(bool enable)
        {

            if (enable)
            {
                toolStripStatusDonate.Text = "iannet";
                toolStripStatusLabel1.Visible = false;
            }
            else
            {
                toolStripStatusDonate.Text = Resources.MainForm_Unlock;
                toolStripStatusLabel1.Visible = true;
            }

            // Only dropdown children are toggled here. The parent items are re-enabled below so
            // that locked submenus still open and show their disabled entries.
            _DisableAllItems(statisticsToolStripMenuItem, enable, 5);
            _DisableAllItems(topToolStripMenuItem, enable, 1);
            _DisableAllItems(distinctToolStripMenuItem, enable, -1);
            _DisableAllItems(timeTakenToolStripMenuItem, enable, -1);
            _DisableAllItems(sizeToolStripMenuItem1, enable, -1);
            _DisableAllItems(botsToolStripMenuItem, enable, -1);
            _DisableAllItems(requestAnalysisToolStripMenuItem1, enable, -1);
            _DisableAllItems(referrerToolStripMenuItem1, enable, -1);
            _DisableAllItems(statusCodesToolStripMenuItem2, enable, -1);
            _DisableAllItems(behaviourToolStripMenuItem, enable, -1);
            _DisableAllItems(virtualHostToolStripMenuItem1, enable, -1);

            topToolStripMenuItem.Enabled = true;
            distinctToolStripMenuItem.Enabled = true;
            timeTakenToolStripMenuItem.Enabled = true;
            sizeToolStripMenuItem1.Enabled = true;
            botsToolStripMenuItem.Enabled = true;
            requestAnalysisToolStripMenuItem1.Enabled = true;
            referrerToolStripMenuItem1.Enabled = true;
            statusCodesToolStripMenuItem2.Enabled = true;
            behaviourToolStripMenuItem.Enabled = true;
            virtualHostToolStripMenuItem1.Enabled = true;

            _DisableAllItems(userAgentToolStripMenuItem, enable, 1);
            _DisableAllItems(visitsByCountryToolStripMenuItem1, enable, -1);
            _DisableAllItems(reportsToolStripMenuItem, enable, -1);

            _DisableAllItems(visitsToolStripMenuItem, enable, -1);
            _DisableAllItems(hitsPerHourToolStripMenuItem, enable, -1);
            _DisableAllItems(hitsPerMinuteToolStripMenuItem, enable, -1);
            _DisableAllItems(visitsUniqueHitsToolStripMenuItem, enable, -1);
            _DisableAllItems(iPV6ToolStripMenuItem, enable, -1);
            _DisableAllItems(browsersToolStripMenuItem1, enable, -1);
            _DisableAllItems(statusCodesToolStripMenuItem1, enable, -1);
            _DisableAllItems(bandwidthToolStripMenuItem1, enable, -1);
            _DisableAllItems(searchVisitsToolStripMenuItem, enable, -1);

            _DisableAllItems(iPToolStripMenuItem, enable, -1);
            _DisableAllItems(requestsToolStripMenuItem, enable, -1);
            _DisableAllItems(usersToolStripMenuItem, enable, -1);
            _DisableAllItems(hitsEachToolStripMenuItem, enable, -1);
            _DisableAllItems(botsToolStripMenuItem1, enable, -1);
            _DisableAllItems(visitsPerHourToolStripMenuItem, enable, -1);

            visitsByCountryToolStripMenuItem1.Enabled = true;

            userAgentToolStripMenuItem.Enabled = true;
            visitMonthToolStripMenuItem.Enabled = true;
            visitsUniqueHitsToolStripMenuItem.Enabled = true;
            hitsPerHourToolStripMenuItem.Enabled = true;
            hitsPerMinuteToolStripMenuItem.Enabled = true;
            visitsByCountryToolStripMenuItem2.Enabled = true;
            worldToolStripMenuItem.Enabled = true;
            visitsToolStripMenuItem.Enabled = true;
            iPV6ToolStripMenuItem.Enabled = true;
            browsersToolStripMenuItem1.Enabled = true;
            statusCodesToolStripMenuItem1.Enabled = true;
            bandwidthToolStripMenuItem1.Enabled = true;
            searchVisitsToolStripMenuItem.Enabled = true;

            iPToolStripMenuItem.Enabled = true;
            requestsToolStripMenuItem.Enabled = true;
            usersToolStripMenuItem.Enabled = true;
            hitsEachToolStripMenuItem.Enabled = true;
            botsToolStripMenuItem1.Enabled = true;
            visitsPerHourToolStripMenuItem.Enabled = true;
            statisticsSourceFilteredDataToolStripMenuItem.Enabled = true;
            reportSourceFilteredDataToolStripMenuItem.Enabled = true;

            // The first four graph entries stay available in the locked version.
            _DisableAllItems(graphToolStripMenuItem, enable, 4);

            toolStripBtnAFEnabled2.Enabled = enable;
            toolStripBtnAFEnabled2.ToolTipText = Resources.MainForm_ActivateAF;
            // When locked, the advanced filter is also unchecked, so a filter left active cannot
            // keep applying.
            if (!enable)
            {
                toolStripBtnAFEnabled2.Checked = false;
                toolStripBtnAFEnabled2.ToolTipText = Resources.MainForm_AFLocked;
            }
            toolStripTBoxReferer2.Enabled = enable;
            toolStripTBoxRequest2.Enabled = enable;
            toolStripTBoxUserAgent2.Enabled = enable;
            toolStripTBoxUser2.Enabled = enable;
            toolStripTBoxVHost2.Enabled = enable;
            tsddReferer.Enabled = enable;
            tsddUser.Enabled = enable;
            tsddVHost.Enabled = enable;
            tsddRequest.Enabled = enable;
            tsddUserAgent.Enabled = enable;
            tsddDate.Enabled = enable;

            // The "enable all" entries appear only while locked, and they are always clickable.
            enableAllReportsToolStripMenuItem.Visible = !enable;
            enableAllReportsToolStripMenuItem.Enabled = true;

            enableAllStatisticsToolStripMenuItem.Visible = !enable;
            enableAllStatisticsToolStripMenuItem.Enabled = true;

            enableGraphToolStripMenuItem.Visible = !enable;
            enableGraphToolStripMenuItem.Enabled = true;
        }

        private void toolStripBtnAddErrLog_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Files|*.*|Log files|*.log|Txt files|*.txt|GZip files|*.gz";
            ofd.Title = Resources.MainForm_OpenErrorLog;

            if (ofd.ShowDialog(_MainForm) != DialogResult.OK)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;

                string filename = ofd.FileName;
                addLog(filename, false, false);
            }
            finally
            {
                Cursor = Cursors.Default;

            }
            Utilities.FreeMem(true);
        }

        private void appendLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no log open there is nothing to append to, so this falls back to opening the
            // files as a new log.
            if (getCurrentLoggerInfo() == null)
            {
                addLogToolStripMenuItem_Click(sender, e);
                return;
            }

         
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Files|*.*|Log files|*.log|Txt files|*.txt|GZip files|*.gz";
            ofd.Title = Resources.MainForm_OpenAccessLog;
            ofd.Multiselect = true;
            if (ofd.ShowDialog(_MainForm) != DialogResult.OK)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;

                foreach (string filename in ofd.FileNames)
                {
                    // Every selected file is appended to the current log. DoEvents keeps the UI
                    // painting between files.
                    addLog(filename, true, true);
                    Application.DoEvents();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            Utilities.FreeMem(true);
        }

        private void addRemoteLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first argument tells the dialog that the version is locked.
            FtpLog ftp = new FtpLog(!this.unlockedVersion, true);
            if (ftp.ShowDialog(_MainForm) == DialogResult.OK)
            {

                string strippedProto = "ftp://";

                strippedProto = string.Concat(
                    strippedProto,
                    ftp.User,
                    ":",
                    ftp.Pass,
                    "@",
                    ftp.Host,
                    ":",
                    ftp.Port,
                    ftp.FullPath);

                RemoteInfo ri = new RemoteInfo();
                ri.Protocol = ftp.Protocol;
                ri.Host = ftp.Host;
                ri.Port = ftp.Port;
                ri.User = ftp.User;
                // RemoteInfo keeps the password in encrypted form, to be stored with the logger.
                ri.Pass = StringCipher.Encrypt(ftp.Pass, "PASSPHRASE_PLACEHOLDER");
                ri.Path = ftp.FullPath;
                ri.KeyFile = ftp.KeyFile;

                try
                {
                    Cursor = Cursors.WaitCursor;
                    addLog(strippedProto, true,
                        false, ri);
                }
                finally
                {
                    Cursor = Cursors.Default;           
                }

                CheckEmptyLoadedList();
            }
        }

        private void CheckEmptyLoadedList()
        {
            var loglineList = getActiveLogLineList();
            // A null list means no active tab, so no warning is shown. The warning appears only
            // for a tab that loaded zero lines.
            if (loglineList != null && loglineList.Count <= 0) {
                MessageBox.Show(this, "Warning: Seems like log file could not be parsed and no logs have been loaded. " +
                    "\r\nPlease try again and check that you selected the correct format. " +
                    "\r\nFor help click on Help..Contact Us", "http Logs Viewer",
                MessageBoxButtons.OK, MessageBoxIcon.Warning); 
            }
        }

        private void addRemoteErrorLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FtpLog ftp = new FtpLog(!this.unlockedVersion, false);
            if (ftp.ShowDialog(_MainForm) == DialogResult.OK)
            {

                string strippedProto = "ftp://";
                strippedProto = string.Concat(
                    strippedProto,
                    ftp.User,
                    ":",
                    ftp.Pass,
                    "@",
                    ftp.Host,
                    ":",
                    ftp.Port,
                    ftp.FullPath);

                RemoteInfo ri = new RemoteInfo();
                ri.Protocol = ftp.Protocol;
                ri.Host = ftp.Host;
                ri.Port = ftp.Port;
                ri.User = ftp.User;
                ri.Pass = StringCipher.Encrypt(ftp.Pass, "PASSPHRASE_PLACEHOLDER");
                ri.Path = ftp.FullPath;
                ri.KeyFile = ftp.KeyFile;

                try
                {
                    Cursor = Cursors.WaitCursor;                   
                    addLog(strippedProto, false,
                        false, ri);

                }
                finally
                {
                    Cursor = Cursors.Default;
                }

                CheckEmptyLoadedList();
            }
        }

        private void addLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Files|*.*|Log files|*.log|Txt files|*.txt|GZip files|*.gz";
            ofd.Title = Resources.MainForm_OpenAccessLog;
            ofd.Multiselect = true;

            if (ofd.ShowDialog(_MainForm) != DialogResult.OK)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                bool appendFiles = false;
                // The first file opens a new log and each later file is appended to it. Selecting
                // a.log and b.log gives one tab holding both.
                foreach (string filename in ofd.FileNames)
                {
                    addLog(filename, true, appendFiles);
                    Application.DoEvents();
                    appendFiles = true;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            CheckEmptyLoadedList();
            Utilities.FreeMem(true);
        }

        private void addErrorLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripBtnAddErrLog_Click(sender, e);
        }



        /// <summary>
        /// Builds a filename-safe prefix from the directory part of a path. For example,
        /// "C:\logs\web\access.log" gives "C:_logs_web_". A path with no directory part, or one
        /// that throws, gives an empty string.
        /// </summary>
        private static string GetLastDir(string path)
        {
            try
            {
                string fileName = Path.GetDirectoryName(path);
                if (fileName.Length > 0)
                {
                    fileName = fileName.Replace(' ', '_').Replace('\\', '_').Replace('/', '_').
                        Replace('?', '_').Replace('*', '_').Replace('>', '_').Replace('<', '_');
                    return fileName.Trim() + "_";
                }
                return string.Empty;
            }
            catch
            {
            }
            return string.Empty;
        }


        private bool addLog(string filename, bool accesslog, bool append)
        {
            return addLog(filename, accesslog, append, null);

        }
    }
}
