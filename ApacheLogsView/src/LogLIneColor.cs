/*
 * Shows a modal dialog that edits one log-line highlight rule: a column, its match text, whether
 * that text is a regex, and a colour. ShowLogLineColorDialog copies the incoming rule into the
 * matching row of four checkbox, text and colour rows, shows the form, and on OK copies a checked
 * row back into the same rule. _applyFilterState and _applyHCCState translate between the rule's
 * include state and a row's two checkboxes. The CheckedChanged handlers keep each row's editors
 * enabled only while its item box is checked. Between load and save, each row's colour is held in
 * its colour button's BackColor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ApacheLogsView
{
    /// <summary>
    /// Each of the four rows pairs an item checkbox with a regex checkbox, a TextEdit for the
    /// criteria and a colour button. The rows are independent, so several can be checked at once
    /// even though only one is saved.
    /// </summary>
    public class LogLineColor : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public LogLineColor()
        {
            InitializeComponent();
            // The boxes start unchecked, so these calls disable each row's text, regex and colour
            // controls before any criteria is loaded. Later changes to Checked raise
            // CheckedChanged through the designer-wired handlers.
            cBoxRequest_CheckedChanged(null, null);
            cBoxIP_CheckedChanged(null, null);
            cBoxUserAgent_CheckedChanged(null, null);
            cBoxReferrer_CheckedChanged(null, null);

            // The theme is applied after the designer controls exist so that it reaches all of
            // them.
            if (MainForm.DarkMode) DarkTheme.EnableDarkMode(this);
        }

        /// <summary>
        /// All four colour buttons share this handler. The chosen colour is kept in the button's
        /// BackColor and read back into hcc on OK. Cancelling the picker leaves the colour
        /// unchanged.
        /// </summary>
        private void btnXXColor_Click(object sender, System.EventArgs e)
        {
            Button b = sender as Button;
            if (b != null)
            {
                // Seeding the picker with the button's current colour makes it open on that
                // colour. The sender cast means a click from anything other than a Button does
                // nothing.
                colorDialog1.Color = b.BackColor;

                if (colorDialog1.ShowDialog(this) != DialogResult.OK)
                    return;

                b.BackColor = colorDialog1.Color;
            }
        }

        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // btnApply has no DialogResult set in the designer, so it is set here. Closing the
            // form ends ShowDialog with this value.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing the modal form with Cancel makes ShowDialog return Cancel, which
            // ShowLogLineColorDialog treats as leaving hcc alone. Closing with the title-bar
            // button also yields Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Any state other than IncludeRegex or Include clears both boxes.
        /// </summary>
        private static void _applyFilterState(GARVEDEX.Parser.IncludeExcludeIgnore state, CheckBox itemCBox, CheckBox regexCBox)
        {
            // Setting Checked raises the item box's CheckedChanged, so a rule loaded as Include or
            // IncludeRegex also enables the row's text, regex box and colour button. Example:
            // IncludeRegex on the Referer row checks cBoxReferrer and cBoxRegexReferer and enables
            // tBoxReferrer and btnRefererColor.
            if (state == GARVEDEX.Parser.IncludeExcludeIgnore.IncludeRegex)
            {
                itemCBox.Checked = true;
                regexCBox.Checked = true;
            }
            else if (state == GARVEDEX.Parser.IncludeExcludeIgnore.Include)
            {
                itemCBox.Checked = true;
                regexCBox.Checked = false;
            }
            else
            {
                itemCBox.Checked = false;
                regexCBox.Checked = false;
            }
        }

        /// <summary>
        /// This is the inverse of _applyFilterState. A checked regex box with an unchecked item box
        /// still yields Ignore.
        /// </summary>
        private static GARVEDEX.Parser.IncludeExcludeIgnore _applyHCCState(CheckBox itemCBox, CheckBox regexCBox)
        {
            // Starting from Ignore means the result is only ever Ignore, Include or IncludeRegex.
            // A rule loaded with any other state and then saved comes back as one of these three.
            GARVEDEX.Parser.IncludeExcludeIgnore state = GARVEDEX.Parser.IncludeExcludeIgnore.Ignore;

            if (itemCBox.Checked && regexCBox.Checked)
                state = GARVEDEX.Parser.IncludeExcludeIgnore.IncludeRegex;
            else if (itemCBox.Checked)
                state = GARVEDEX.Parser.IncludeExcludeIgnore.Include;
            return state;
        }

        /// <summary>
        /// The dialog edits a single rule. hcc is written only when the user confirms with OK and
        /// at least one item box is checked. Cancel returns with hcc untouched.
        /// </summary>
        public static DialogResult ShowLogLineColorDialog(ref GARVEDEX.Parser.HighlightColorCriteria hcc, bool unlocked)
        {
            // The dialog is released when the method returns.
            using LogLineColor llcf = new LogLineColor();

            // Load Criteria
            if (hcc.Column == GARVEDEX.Parser.LogLineCriteria.IP)
            {
                // Column holds a single value, so at most one of the four blocks runs and only
                // that row is pre-filled. The other rows keep their designer defaults and start
                // unchecked and disabled.
                llcf.btnIPColor.BackColor = hcc.ColorCode;
                llcf.tBoxIP.Text = hcc.Criteria;
                _applyFilterState(hcc.IncludeType, llcf.cBoxIP, llcf.cBoxRegexIPAddress);
            }
            if (hcc.Column == GARVEDEX.Parser.LogLineCriteria.Request)
            {
                llcf.btnRequestColor.BackColor = hcc.ColorCode;
                llcf.tBoxRequest.Text = hcc.Criteria;
                _applyFilterState(hcc.IncludeType, llcf.cBoxRequest, llcf.cBoxRegexRequest);
            }
            if (hcc.Column == GARVEDEX.Parser.LogLineCriteria.UserAgent)
            {
                llcf.tBoxUserAgent.Text = hcc.Criteria;
                llcf.btnUserAgentColor.BackColor = hcc.ColorCode;
                _applyFilterState(hcc.IncludeType, llcf.cBoxUserAgent, llcf.cBoxRegexUserAgent);
            }
            if (hcc.Column == GARVEDEX.Parser.LogLineCriteria.Referer)
            {
                llcf.btnRefererColor.BackColor = hcc.ColorCode;
                llcf.tBoxReferrer.Text = hcc.Criteria;
                _applyFilterState(hcc.IncludeType, llcf.cBoxReferrer, llcf.cBoxRegexReferer);
            }

            // Without a licence only the Request, Referrer and UserAgent item boxes are disabled.
            // The IP row stays usable.
            if (!unlocked)
            {
                // Setting Enabled does not change Checked. A rule already loaded into one of these
                // rows therefore stays checked, keeps its editors enabled from the earlier
                // CheckedChanged, and is written back on OK.
                llcf.cBoxRequest.Enabled = false;
                llcf.cBoxReferrer.Enabled = false;
                llcf.cBoxUserAgent.Enabled = false;
            } // Pro Feutures Disable

            // ShowDialog blocks until btnApply or btnCancel sets DialogResult and closes the form.
            DialogResult r = llcf.ShowDialog();
            if (r == DialogResult.OK)
            {
                // Example: a rule loaded on Referer with the IP box also checked writes IP first.
                // The Referer block then overwrites all four fields, so hcc ends up as the Referer
                // rule.
                if (llcf.cBoxIP.Checked)
                {
                    hcc.Column = GARVEDEX.Parser.LogLineCriteria.IP;
                    hcc.ColorCode = llcf.btnIPColor.BackColor;
                    hcc.Criteria = llcf.tBoxIP.Text;
                    hcc.IncludeType = _applyHCCState(llcf.cBoxIP, llcf.cBoxRegexIPAddress);
                }
                if (llcf.cBoxRequest.Checked)
                {
                    hcc.Column = GARVEDEX.Parser.LogLineCriteria.Request;
                    hcc.ColorCode = llcf.btnRequestColor.BackColor;
                    hcc.Criteria = llcf.tBoxRequest.Text;
                    hcc.IncludeType = _applyHCCState(llcf.cBoxRequest, llcf.cBoxRegexRequest);
                }
                if (llcf.cBoxReferrer.Checked)
                {
                    hcc.Column = GARVEDEX.Parser.LogLineCriteria.Referer;
                    hcc.ColorCode = llcf.btnRefererColor.BackColor;
                    hcc.Criteria = llcf.tBoxReferrer.Text;
                    hcc.IncludeType = _applyHCCState(llcf.cBoxReferrer, llcf.cBoxRegexReferer);
                }
                // The four checks run in a fixed order and each overwrites hcc, so when several
                // boxes are checked the last one wins: UserAgent, then Referer, then Request, then
                // IP. If no box is checked, hcc keeps its incoming values.
                if (llcf.cBoxUserAgent.Checked)
                {
                    hcc.Column = GARVEDEX.Parser.LogLineCriteria.UserAgent;
                    hcc.ColorCode = llcf.btnUserAgentColor.BackColor;
                    hcc.Criteria = llcf.tBoxUserAgent.Text;
                    hcc.IncludeType = _applyHCCState(llcf.cBoxUserAgent, llcf.cBoxRegexUserAgent);
                }
                return r;
            }
            else
            {   // Cancelled, not applying any changes.
                return r;
            }
        }

        #region DynamicControls
        /// <summary>
        /// Disabling a row only greys its controls; their text, colour and regex state are kept.
        /// Rechecking the item box restores them, and unchecked rows are ignored on OK.
        /// </summary>
        private void cBoxRequest_CheckedChanged(object sender, System.EventArgs e)
        {
            cBoxRegexRequest.Enabled = cBoxRequest.Checked;
            tBoxRequest.Enabled = cBoxRequest.Checked;
            btnRequestColor.Enabled = cBoxRequest.Checked;
        }

        private void cBoxIP_CheckedChanged(object sender, System.EventArgs e)
        {
            cBoxRegexIPAddress.Enabled = cBoxIP.Checked;
            tBoxIP.Enabled = cBoxIP.Checked;
            btnIPColor.Enabled = cBoxIP.Checked;
        }

        private void cBoxReferrer_CheckedChanged(object sender, System.EventArgs e)
        {
            cBoxRegexReferer.Enabled = cBoxReferrer.Checked;
            tBoxReferrer.Enabled = cBoxReferrer.Checked;
            btnRefererColor.Enabled = cBoxReferrer.Checked;
        }

        private void cBoxUserAgent_CheckedChanged(object sender, System.EventArgs e)
        {
            cBoxRegexUserAgent.Enabled = cBoxUserAgent.Checked;
            tBoxUserAgent.Enabled = cBoxUserAgent.Checked;
            btnUserAgentColor.Enabled = cBoxUserAgent.Checked;
        }
        #endregion

        #region Windows Forms Designer

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. base.Dispose then
            // disposes the form's child controls, including the TextEdit controls.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Only the four item boxes get CheckedChanged handlers; the
        /// regex boxes have none and are read only by _applyHCCState. All four colour buttons share
        /// btnXXColor_Click. btnCancel carries DialogResult.Cancel, while btnApply sets OK in its
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogLineColor));
            this.cBoxRegexUserAgent = new System.Windows.Forms.CheckBox();
            this.cBoxUserAgent = new System.Windows.Forms.CheckBox();
            this.tBoxUserAgent = new DevExpress.XtraEditors.TextEdit();
            this.cBoxRegexReferer = new System.Windows.Forms.CheckBox();
            this.cBoxRegexRequest = new System.Windows.Forms.CheckBox();
            this.cBoxReferrer = new System.Windows.Forms.CheckBox();
            this.tBoxReferrer = new DevExpress.XtraEditors.TextEdit();
            this.tBoxIP = new DevExpress.XtraEditors.TextEdit();
            this.cBoxIP = new System.Windows.Forms.CheckBox();
            this.cBoxRequest = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.tBoxRequest = new DevExpress.XtraEditors.TextEdit();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnIPColor = new System.Windows.Forms.Button();
            this.btnRequestColor = new System.Windows.Forms.Button();
            this.btnRefererColor = new System.Windows.Forms.Button();
            this.btnUserAgentColor = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cBoxRegexIPAddress = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxUserAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxReferrer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxRequest.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cBoxRegexUserAgent
            // 
            this.cBoxRegexUserAgent.AutoSize = true;
            this.cBoxRegexUserAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.cBoxRegexUserAgent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cBoxRegexUserAgent.Location = new System.Drawing.Point(104, 220);
            this.cBoxRegexUserAgent.Name = "cBoxRegexUserAgent";
            this.cBoxRegexUserAgent.Size = new System.Drawing.Size(52, 17);
            this.cBoxRegexUserAgent.TabIndex = 29;
            this.cBoxRegexUserAgent.Text = "regex";
            this.cBoxRegexUserAgent.UseVisualStyleBackColor = true;
            // 
            // cBoxUserAgent
            // 
            this.cBoxUserAgent.AutoSize = true;
            this.cBoxUserAgent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cBoxUserAgent.Location = new System.Drawing.Point(29, 220);
            this.cBoxUserAgent.Name = "cBoxUserAgent";
            this.cBoxUserAgent.Size = new System.Drawing.Size(80, 17);
            this.cBoxUserAgent.TabIndex = 27;
            this.cBoxUserAgent.Text = "UserAgent";
            this.cBoxUserAgent.UseVisualStyleBackColor = true;
            this.cBoxUserAgent.CheckedChanged += new System.EventHandler(this.cBoxUserAgent_CheckedChanged);
            // 
            // tBoxUserAgent
            // 
            this.tBoxUserAgent.Location = new System.Drawing.Point(29, 243);
            this.tBoxUserAgent.Name = "tBoxUserAgent";
            this.tBoxUserAgent.Size = new System.Drawing.Size(461, 20);
            this.tBoxUserAgent.TabIndex = 28;
            // 
            // cBoxRegexReferer
            // 
            this.cBoxRegexReferer.AutoSize = true;
            this.cBoxRegexReferer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.cBoxRegexReferer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cBoxRegexReferer.Location = new System.Drawing.Point(104, 168);
            this.cBoxRegexReferer.Name = "cBoxRegexReferer";
            this.cBoxRegexReferer.Size = new System.Drawing.Size(52, 17);
            this.cBoxRegexReferer.TabIndex = 26;
            this.cBoxRegexReferer.Text = "regex";
            this.cBoxRegexReferer.UseVisualStyleBackColor = true;
            // 
            // cBoxRegexRequest
            // 
            this.cBoxRegexRequest.AutoSize = true;
            this.cBoxRegexRequest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.cBoxRegexRequest.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cBoxRegexRequest.Location = new System.Drawing.Point(104, 46);
            this.cBoxRegexRequest.Name = "cBoxRegexRequest";
            this.cBoxRegexRequest.Size = new System.Drawing.Size(52, 17);
            this.cBoxRegexRequest.TabIndex = 25;
            this.cBoxRegexRequest.Text = "regex";
            this.cBoxRegexRequest.UseVisualStyleBackColor = true;
            // 
            // cBoxReferrer
            // 
            this.cBoxReferrer.AutoSize = true;
            this.cBoxReferrer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cBoxReferrer.Location = new System.Drawing.Point(29, 168);
            this.cBoxReferrer.Name = "cBoxReferrer";
            this.cBoxReferrer.Size = new System.Drawing.Size(63, 17);
            this.cBoxReferrer.TabIndex = 23;
            this.cBoxReferrer.Text = "Referer";
            this.cBoxReferrer.UseVisualStyleBackColor = true;
            this.cBoxReferrer.CheckedChanged += new System.EventHandler(this.cBoxReferrer_CheckedChanged);
            // 
            // tBoxReferrer
            // 
            this.tBoxReferrer.Location = new System.Drawing.Point(29, 191);
            this.tBoxReferrer.Name = "tBoxReferrer";
            this.tBoxReferrer.Size = new System.Drawing.Size(461, 20);
            this.tBoxReferrer.TabIndex = 24;
            // 
            // tBoxIP
            // 
            this.tBoxIP.Location = new System.Drawing.Point(29, 130);
            this.tBoxIP.Name = "tBoxIP";
            this.tBoxIP.Size = new System.Drawing.Size(461, 20);
            this.tBoxIP.TabIndex = 20;
            // 
            // cBoxIP
            // 
            this.cBoxIP.AutoSize = true;
            this.cBoxIP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cBoxIP.Location = new System.Drawing.Point(28, 105);
            this.cBoxIP.Name = "cBoxIP";
            this.cBoxIP.Size = new System.Drawing.Size(79, 17);
            this.cBoxIP.TabIndex = 19;
            this.cBoxIP.Text = "IP Address";
            this.cBoxIP.UseVisualStyleBackColor = true;
            this.cBoxIP.CheckedChanged += new System.EventHandler(this.cBoxIP_CheckedChanged);
            // 
            // cBoxRequest
            // 
            this.cBoxRequest.AutoSize = true;
            this.cBoxRequest.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cBoxRequest.Location = new System.Drawing.Point(29, 46);
            this.cBoxRequest.Name = "cBoxRequest";
            this.cBoxRequest.Size = new System.Drawing.Size(68, 17);
            this.cBoxRequest.TabIndex = 17;
            this.cBoxRequest.Text = "Request";
            this.cBoxRequest.UseVisualStyleBackColor = true;
            this.cBoxRequest.CheckedChanged += new System.EventHandler(this.cBoxRequest_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(506, 291);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnApply.Location = new System.Drawing.Point(415, 291);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 21;
            this.btnApply.Text = "OK";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // tBoxRequest
            // 
            this.tBoxRequest.Location = new System.Drawing.Point(29, 69);
            this.tBoxRequest.Name = "tBoxRequest";
            this.tBoxRequest.Size = new System.Drawing.Size(461, 20);
            this.tBoxRequest.TabIndex = 18;
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            // 
            // btnIPColor
            // 
            this.btnIPColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIPColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnIPColor.Location = new System.Drawing.Point(523, 127);
            this.btnIPColor.Name = "btnIPColor";
            this.btnIPColor.Size = new System.Drawing.Size(75, 23);
            this.btnIPColor.TabIndex = 30;
            this.btnIPColor.Text = "Color";
            this.btnIPColor.UseVisualStyleBackColor = true;
            this.btnIPColor.Click += new System.EventHandler(this.btnXXColor_Click);
            // 
            // btnRequestColor
            // 
            this.btnRequestColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRequestColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRequestColor.Location = new System.Drawing.Point(523, 67);
            this.btnRequestColor.Name = "btnRequestColor";
            this.btnRequestColor.Size = new System.Drawing.Size(75, 23);
            this.btnRequestColor.TabIndex = 31;
            this.btnRequestColor.Text = "Color";
            this.btnRequestColor.UseVisualStyleBackColor = true;
            this.btnRequestColor.Click += new System.EventHandler(this.btnXXColor_Click);
            // 
            // btnRefererColor
            // 
            this.btnRefererColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefererColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRefererColor.Location = new System.Drawing.Point(523, 188);
            this.btnRefererColor.Name = "btnRefererColor";
            this.btnRefererColor.Size = new System.Drawing.Size(75, 23);
            this.btnRefererColor.TabIndex = 32;
            this.btnRefererColor.Text = "Color";
            this.btnRefererColor.UseVisualStyleBackColor = true;
            this.btnRefererColor.Click += new System.EventHandler(this.btnXXColor_Click);
            // 
            // btnUserAgentColor
            // 
            this.btnUserAgentColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUserAgentColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUserAgentColor.Location = new System.Drawing.Point(523, 241);
            this.btnUserAgentColor.Name = "btnUserAgentColor";
            this.btnUserAgentColor.Size = new System.Drawing.Size(75, 23);
            this.btnUserAgentColor.TabIndex = 33;
            this.btnUserAgentColor.Text = "Color";
            this.btnUserAgentColor.UseVisualStyleBackColor = true;
            this.btnUserAgentColor.Click += new System.EventHandler(this.btnXXColor_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(266, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Select a criteria from below and the color to apply.";
            // 
            // cBoxRegexIPAddress
            // 
            this.cBoxRegexIPAddress.AutoSize = true;
            this.cBoxRegexIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.cBoxRegexIPAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cBoxRegexIPAddress.Location = new System.Drawing.Point(104, 105);
            this.cBoxRegexIPAddress.Name = "cBoxRegexIPAddress";
            this.cBoxRegexIPAddress.Size = new System.Drawing.Size(52, 17);
            this.cBoxRegexIPAddress.TabIndex = 35;
            this.cBoxRegexIPAddress.Text = "regex";
            this.cBoxRegexIPAddress.UseVisualStyleBackColor = true;
            // 
            // LogLineColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 326);
            this.Controls.Add(this.cBoxRegexIPAddress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnUserAgentColor);
            this.Controls.Add(this.btnRefererColor);
            this.Controls.Add(this.btnRequestColor);
            this.Controls.Add(this.btnIPColor);
            this.Controls.Add(this.cBoxRegexUserAgent);
            this.Controls.Add(this.cBoxUserAgent);
            this.Controls.Add(this.tBoxUserAgent);
            this.Controls.Add(this.cBoxRegexReferer);
            this.Controls.Add(this.cBoxRegexRequest);
            this.Controls.Add(this.cBoxReferrer);
            this.Controls.Add(this.tBoxReferrer);
            this.Controls.Add(this.tBoxIP);
            this.Controls.Add(this.cBoxIP);
            this.Controls.Add(this.cBoxRequest);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tBoxRequest);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogLineColor";
            this.Text = "Highlight Criteria";
            ((System.ComponentModel.ISupportInitialize)(this.tBoxUserAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxReferrer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBoxRequest.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private CheckBox cBoxRegexUserAgent;
        private CheckBox cBoxUserAgent;
        private DevExpress.XtraEditors.TextEdit tBoxUserAgent;
        private CheckBox cBoxRegexReferer;
        private CheckBox cBoxRegexRequest;
        private CheckBox cBoxReferrer;
        private DevExpress.XtraEditors.TextEdit tBoxReferrer;
        private DevExpress.XtraEditors.TextEdit tBoxIP;
        private CheckBox cBoxIP;
        private CheckBox cBoxRequest;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private DevExpress.XtraEditors.TextEdit tBoxRequest;
        /// <summary>
        /// Shared by all four colour buttons. btnXXColor_Click reseeds its Color from the clicked
        /// button each time, so no colour carries over between rows.
        /// </summary>
        private ColorDialog colorDialog1;
        private Button btnIPColor;
        private Button btnRequestColor;
        private Button btnRefererColor;
        private Button btnUserAgentColor;
        private Label label1;
        private CheckBox cBoxRegexIPAddress;
    }
}
