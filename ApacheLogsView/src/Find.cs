/*
 * Shows a modal search dialog that gathers HTTP log search criteria into a SearchRequest. Each
 * criterion has a checkbox that enables its inputs. btnFind_Click builds a fresh SearchRequest
 * from the checked criteria and sets the matching has flags, but keeps the dialog open if none are
 * checked. The static ShowFindDialog pre-fills the IP and request, adjusts the form for non-access
 * logs, and shows it over MainForm._MainForm. It returns the request on OK and null otherwise.
 * Find_Load aligns every input's Enabled state with its checkbox once, and the per-checkbox
 * handlers keep them aligned afterwards.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ApacheLogsView
{
    /// <summary>
    /// Form for defining search criteria for http logs.
    /// 
    /// If hasXYZ is false, this criteria should not be included in search.
    /// 
    /// </summary>    
    public class Find : Form
    {
        #region Privates
        /// <summary>
        /// Assigned only in btnFind_Click. ShowFindDialog hands it out only when the dialog result
        /// is OK.
        /// </summary>
        private SearchRequest sr;

        private System.ComponentModel.IContainer components;     
        private DevExpress.XtraEditors.TextEdit tBoxRequest;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.CheckBox cBoxRequest;        
        private System.Windows.Forms.CheckBox cBoxDate;
        private System.Windows.Forms.CheckBox cBoxIP;
        private DevExpress.XtraEditors.TextEdit tBoxIP;
        private System.Windows.Forms.CheckBox cBoxReferrer;
        private DevExpress.XtraEditors.TextEdit tBoxReferrer;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbuttonDown;
        private System.Windows.Forms.RadioButton rbuttonUp;
        private System.Windows.Forms.ComboBox cboxDateCompare;
        private System.Windows.Forms.CheckBox cBoxContainsRequest;
        private System.Windows.Forms.CheckBox cBoxContainsReferer;
        private System.Windows.Forms.CheckBox cBoxContainsUserAgent;
        private System.Windows.Forms.CheckBox cBoxUserAgent;
        private TextEdit tBoxUserAgent;
        #endregion

        /// <summary>
        /// Creator
        /// </summary>
        public Find()
        {
            InitializeComponent();

            // Searching downward is the default direction.
            this.rbuttonDown.Checked = true;

            // The combo box holds GLE values themselves, which is what lets btnFind_Click cast
            // SelectedItem straight back to GLE.
            this.cboxDateCompare.Items.Add(GLE.Equal);
            this.cboxDateCompare.Items.Add(GLE.Greater);
            this.cboxDateCompare.Items.Add(GLE.Less);

            // A preselected item, together with the DropDownList style, ensures SelectedItem is a
            // GLE when the date criterion is used.
            this.cboxDateCompare.SelectedItem = GLE.Equal;

            if (MainForm.DarkMode)
            {
                DarkTheme.EnableDarkMode(this);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives btnCancel a Cancel DialogResult and makes it the form's
            // CancelButton, so Escape ends here too.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }       

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Each click starts a new request, so criteria unchecked since an earlier failed
            // attempt do not carry over.
            this.sr = new SearchRequest();

            // Search for exact request
            if (cBoxRequest.Checked)
            {
                this.sr.request = this.tBoxRequest.Text;
                this.sr.hasRequest = true;
                // Each contains flag is the inverse of its checkbox. cBoxContainsRequest starts
                // unchecked, so containsRequest defaults to true. The referrer and user-agent
                // boxes start checked, so their flags default to false.
                this.sr.containsRequest = !this.cBoxContainsRequest.Checked;
            }

            // Search for date
            if (cBoxDate.Checked)
            {
                DateTime d = this.dateTimePicker1.Value;
                // Only the picked day is kept, and its time is fixed at 00:01:01. For example, a
                // picker value at 14:30 becomes the same day at 00:01:01.
                this.sr.date = new DateTime(d.Year, d.Month, d.Day, 0, 1, 1);
                this.sr.dateCompare = (GLE)cboxDateCompare.SelectedItem;
                this.sr.hasDate = true;
            }

            // Search for IP
            if (cBoxIP.Checked)
            {
                this.sr.ip = this.tBoxIP.Text;
                this.sr.hasIP = true;
            }

            // Search for referrer
            if (this.cBoxReferrer.Checked)
            {
                this.sr.referrer = this.tBoxReferrer.Text;
                this.sr.hasReferrer = true;
                this.sr.containsReferer = !this.cBoxContainsReferer.Checked;
            }

            // Search for user agent
            if (this.cBoxUserAgent.Checked)
            {
                this.sr.userAgent = this.tBoxUserAgent.Text;
                this.sr.hasUserAgent = true;
                this.sr.containsUserAgent = !this.cBoxContainsUserAgent.Checked;
            }

            // If no criterion is checked, a warning is shown and the dialog stays open with no
            // DialogResult set.
            if (!this.sr.hasDate && !this.sr.hasIP && !this.sr.hasReferrer && !this.sr.hasRequest && !this.sr.hasUserAgent)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.Find_NoCriteria, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            // The direction is recorded only after validation succeeds. The Up radio button
            // decides it, so any state other than Up means down.
            this.sr.down = !this.rbuttonUp.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public static SearchRequest ShowFindDialog(bool accesslog)
        {
            // Passing null request and ip leaves all criteria unchecked.
            return Find.ShowFindDialog(accesslog, null, null);
        }
        public static SearchRequest ShowFindDialog(bool accesslog, string request, string ip)
        {
            // The dialog is released when the method returns.
            using Find form = new Find();

            // if ip is not null or empty, set and check this property
            if (!String.IsNullOrEmpty(ip))
            {
                // Setting Checked raises CheckedChanged, which enables the IP box. Find_Load later
                // applies the same state.
                form.tBoxIP.Text = ip;
                form.cBoxIP.Checked = true;
            }

            // if request is not null or empty, set and check this property
            if (!String.IsNullOrEmpty(request))
            {
                // Checking the request box also enables the request text box and its contains
                // checkbox through cBoxRequest_CheckedChanged.
                form.tBoxRequest.Text = request;
                form.cBoxRequest.Checked = true;
            }
            
            // If it is not access log, disable referrer and change label for request
            if (!accesslog)
            {
                // For non-access logs the request checkbox is relabelled from resources and the
                // referrer checkbox is disabled. Because that checkbox is unchecked, Find_Load
                // also leaves the referrer inputs disabled.
                form.cBoxRequest.Text = ApacheLogsView.Properties.Resources.Find_Request;
                form.cBoxReferrer.Enabled = false;                
            }

            // Show form and return search criteria if chosen
            form.ShowDialog(MainForm._MainForm);
            // OK is set only by btnFind_Click after at least one criterion was chosen, so a
            // non-null return always has at least one has flag true.
            if (form.DialogResult == DialogResult.OK)
            {
                return form.sr;
            }
            else
            {
                return null;
            }
        }

        private void cBoxRequest_CheckedChanged(object sender, EventArgs e)
        {
            this.tBoxRequest.Enabled = this.cBoxRequest.Checked;
            this.cBoxContainsRequest.Enabled = this.cBoxRequest.Checked;
        }

        private void cBoxDate_CheckedChanged(object sender, EventArgs e)
        {
            this.dateTimePicker1.Enabled = this.cBoxDate.Checked;
            this.cboxDateCompare.Enabled = this.cBoxDate.Checked;
        }

        private void cBoxIP_CheckedChanged(object sender, EventArgs e)
        {
            this.tBoxIP.Enabled = this.cBoxIP.Checked;
        }

        /// <summary>
        /// Load runs during ShowDialog, after ShowFindDialog's pre-fills, so the initial Enabled
        /// states reflect the pre-checked criteria.
        /// </summary>
        private void Find_Load(object sender, EventArgs e)
        {
            this.tBoxRequest.Enabled = this.cBoxRequest.Checked;
            this.dateTimePicker1.Enabled = this.cBoxDate.Checked;
            this.cboxDateCompare.Enabled = this.cBoxDate.Checked;
            this.tBoxIP.Enabled = this.cBoxIP.Checked;
            this.tBoxReferrer.Enabled = this.cBoxReferrer.Checked;
            this.tBoxUserAgent.Enabled = this.cBoxUserAgent.Checked;

            this.cBoxContainsReferer.Enabled = this.cBoxReferrer.Checked;
            this.cBoxContainsRequest.Enabled = this.cBoxRequest.Checked;
            this.cBoxContainsUserAgent.Enabled = this.cBoxUserAgent.Checked;
        }

        private void checkBoxReferrer_CheckedChanged(object sender, EventArgs e)
        {
            this.tBoxReferrer.Enabled = this.cBoxReferrer.Checked;
            this.cBoxContainsReferer.Enabled = this.cBoxReferrer.Checked;
        }

        private void cBoxUserAgent_CheckedChanged(object sender, EventArgs e)
        {
            this.tBoxUserAgent.Enabled = this.cBoxUserAgent.Checked;
            this.cBoxContainsUserAgent.Enabled = this.cBoxUserAgent.Checked;
        }

        /// <summary>
        /// Disposes the components container, which owns the tooltip, when called with disposing
        /// true, then disposes the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Find));
            this.tBoxRequest = new DevExpress.XtraEditors.TextEdit();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cBoxRequest = new System.Windows.Forms.CheckBox();            
            this.cBoxDate = new System.Windows.Forms.CheckBox();
            this.cBoxIP = new System.Windows.Forms.CheckBox();
            this.tBoxIP = new DevExpress.XtraEditors.TextEdit();
            this.cBoxReferrer = new System.Windows.Forms.CheckBox();
            this.tBoxReferrer = new DevExpress.XtraEditors.TextEdit();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);            
            this.cBoxUserAgent = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbuttonDown = new System.Windows.Forms.RadioButton();
            this.rbuttonUp = new System.Windows.Forms.RadioButton();
            this.cboxDateCompare = new System.Windows.Forms.ComboBox();
            this.cBoxContainsRequest = new System.Windows.Forms.CheckBox();
            this.cBoxContainsReferer = new System.Windows.Forms.CheckBox();
            this.cBoxContainsUserAgent = new System.Windows.Forms.CheckBox();
            this.tBoxUserAgent = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxRequest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxReferrer.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxUserAgent.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tBoxRequest
            // 
            resources.ApplyResources(this.tBoxRequest, "tBoxRequest");
            this.tBoxRequest.Name = "tBoxRequest";
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // cBoxRequest
            // 
            resources.ApplyResources(this.cBoxRequest, "cBoxRequest");
            this.cBoxRequest.Name = "cBoxRequest";
            this.toolTip1.SetToolTip(this.cBoxRequest, resources.GetString("cBoxRequest.ToolTip"));
            this.cBoxRequest.UseVisualStyleBackColor = true;
            this.cBoxRequest.CheckedChanged += new System.EventHandler(this.cBoxRequest_CheckedChanged);
            // 
            // cBoxDate
            // 
            resources.ApplyResources(this.cBoxDate, "cBoxDate");
            this.cBoxDate.Name = "cBoxDate";
            this.cBoxDate.UseVisualStyleBackColor = true;
            this.cBoxDate.CheckedChanged += new System.EventHandler(this.cBoxDate_CheckedChanged);
            // 
            // cBoxIP
            // 
            resources.ApplyResources(this.cBoxIP, "cBoxIP");
            this.cBoxIP.Name = "cBoxIP";
            this.toolTip1.SetToolTip(this.cBoxIP, resources.GetString("cBoxIP.ToolTip"));
            this.cBoxIP.UseVisualStyleBackColor = true;
            this.cBoxIP.CheckedChanged += new System.EventHandler(this.cBoxIP_CheckedChanged);
            // 
            // tBoxIP
            // 
            resources.ApplyResources(this.tBoxIP, "tBoxIP");
            this.tBoxIP.Name = "tBoxIP";
            // 
            // cBoxReferrer
            // 
            resources.ApplyResources(this.cBoxReferrer, "cBoxReferrer");
            this.cBoxReferrer.Name = "cBoxReferrer";
            this.toolTip1.SetToolTip(this.cBoxReferrer, resources.GetString("cBoxReferrer.ToolTip"));
            this.cBoxReferrer.UseVisualStyleBackColor = true;
            this.cBoxReferrer.CheckedChanged += new System.EventHandler(this.checkBoxReferrer_CheckedChanged);
            // 
            // tBoxReferrer
            // 
            resources.ApplyResources(this.tBoxReferrer, "tBoxReferrer");
            this.tBoxReferrer.Name = "tBoxReferrer";
            // 
            // cBoxUserAgent
            // 
            resources.ApplyResources(this.cBoxUserAgent, "cBoxUserAgent");
            this.cBoxUserAgent.Name = "cBoxUserAgent";
            this.toolTip1.SetToolTip(this.cBoxUserAgent, resources.GetString("cBoxUserAgent.ToolTip"));
            this.cBoxUserAgent.UseVisualStyleBackColor = true;
            this.cBoxUserAgent.CheckedChanged += new System.EventHandler(this.cBoxUserAgent_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbuttonDown);
            this.groupBox1.Controls.Add(this.rbuttonUp);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbuttonDown
            // 
            resources.ApplyResources(this.rbuttonDown, "rbuttonDown");
            this.rbuttonDown.Name = "rbuttonDown";
            this.rbuttonDown.TabStop = true;
            this.rbuttonDown.UseVisualStyleBackColor = true;
            // 
            // rbuttonUp
            // 
            resources.ApplyResources(this.rbuttonUp, "rbuttonUp");
            this.rbuttonUp.Name = "rbuttonUp";
            this.rbuttonUp.TabStop = true;
            this.rbuttonUp.UseVisualStyleBackColor = true;
            // 
            // cboxDateCompare
            // 
            this.cboxDateCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxDateCompare.FormattingEnabled = true;
            resources.ApplyResources(this.cboxDateCompare, "cboxDateCompare");
            this.cboxDateCompare.Name = "cboxDateCompare";
            // 
            // cBoxContainsRequest
            // 
            resources.ApplyResources(this.cBoxContainsRequest, "cBoxContainsRequest");
            this.cBoxContainsRequest.Name = "cBoxContainsRequest";
            this.cBoxContainsRequest.UseVisualStyleBackColor = true;
            // 
            // cBoxContainsReferer
            // 
            resources.ApplyResources(this.cBoxContainsReferer, "cBoxContainsReferer");
            this.cBoxContainsReferer.Checked = true;
            this.cBoxContainsReferer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxContainsReferer.Name = "cBoxContainsReferer";
            this.cBoxContainsReferer.UseVisualStyleBackColor = true;
            // 
            // cBoxContainsUserAgent
            // 
            resources.ApplyResources(this.cBoxContainsUserAgent, "cBoxContainsUserAgent");
            this.cBoxContainsUserAgent.Checked = true;
            this.cBoxContainsUserAgent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxContainsUserAgent.Name = "cBoxContainsUserAgent";
            this.cBoxContainsUserAgent.UseVisualStyleBackColor = true;
            // 
            // tBoxUserAgent
            // 
            resources.ApplyResources(this.tBoxUserAgent, "tBoxUserAgent");
            this.tBoxUserAgent.Name = "tBoxUserAgent";
            // 
            // Find
            // 
            this.AcceptButton = this.btnFind;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cBoxContainsUserAgent);
            this.Controls.Add(this.cBoxUserAgent);
            this.Controls.Add(this.tBoxUserAgent);
            this.Controls.Add(this.cBoxContainsReferer);
            this.Controls.Add(this.cBoxContainsRequest);
            this.Controls.Add(this.cboxDateCompare);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cBoxReferrer);
            this.Controls.Add(this.tBoxReferrer);
            this.Controls.Add(this.tBoxIP);
            this.Controls.Add(this.cBoxIP);
            this.Controls.Add(this.cBoxDate);
            this.Controls.Add(this.cBoxRequest);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.tBoxRequest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Find";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Find_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tBoxRequest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxReferrer.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxUserAgent.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// This class represent search request for http logs
    /// If hasXYZ==false, this criteria should be ignored by search engine
    /// </summary>
    public class SearchRequest
    {
        /// <summary>
        /// Each value field is meaningful only when its matching has flag is true. btnFind_Click
        /// leaves the fields of unchecked criteria at their defaults.
        /// </summary>
        public String request;
        public String ip;
        public DateTime date;
        /// <summary>
        /// Tells how log dates are compared with date. btnFind_Click sets it from the combo box
        /// only when the date criterion is checked.
        /// </summary>
        public GLE dateCompare;
        public String referrer;
        public String userAgent;
        /// <summary>
        /// True searches downward. btnFind_Click always sets it explicitly before returning OK.
        /// </summary>
        public bool down = true;
        public bool hasDate;
        public bool hasRequest;
        /// <summary>
        /// Taken from the inverted contains checkbox. Its meaning for matching depends on the
        /// search code that consumes it.
        /// </summary>
        public bool containsRequest;
        public bool hasIP;
        public bool hasReferrer;
        public bool containsReferer;
        public bool hasUserAgent;
        public bool containsUserAgent;

        /// <summary>
        /// Resets everything to an empty request. Referrer and date are not assigned here, so they
        /// keep their field defaults of null and DateTime.MinValue.
        /// </summary>
        public SearchRequest()
        {
            this.request = null;
            this.ip = null;
            this.userAgent = null;
            this.hasIP = false;
            this.hasDate = false;
            this.hasRequest = false;
            this.hasReferrer = false;
            this.hasUserAgent = false;
            this.containsReferer = false;
            this.containsRequest = false;
            this.containsUserAgent = false;
            this.dateCompare = GLE.Equal;
        }
    }    
}
