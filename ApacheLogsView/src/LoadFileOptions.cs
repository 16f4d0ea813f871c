/*
 * A modal options dialog for loading a log file. It collects a log format, either a built-in
 * choice, a preset from a fixed list, or a LogFormat line the user typed; whether to read every
 * entry or only a date and time range; and an optional time shift in hours.
 * ShowLoadFileOptionsForm creates the dialog, restores earlier choices from a Prefs object, shows
 * it, and on OK turns the checked radio button and combo text into the returned values and writes
 * them back into Prefs. The constructor fills the preset list and loads the saved custom formats.
 * button1_Click checks a custom line and saves the custom list before closing with OK. The
 * CheckedChanged handlers keep each editor's enabled state in line with its radio button or
 * checkbox, and the constructor and Load also call them directly.
 */
namespace ApacheLogsView
{
    using System;
    using GARVEDEX.Parser;
    using DevExpress.XtraEditors;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// ShowLoadFileOptionsForm creates an instance, shows it and disposes it. It reads the controls
    /// after ShowDialog returns and before the using block ends.
    /// </summary>
    public class LoadFileOptions : Form
    {
        /// <summary>
        /// The first three presets name formats other than Apache instead of holding a LogFormat
        /// line. They map to the parser names "iis6", "nginx" and "glassfish".
        /// </summary>
        private const string LogFormatIIS6 = "Internet Information Services IIS v6";
        private const string LogFormatNGINX = "Nginx";
        private const string LogFormatGlassfish = "Glassfish Application Server";
        /// <summary>
        /// Each constant is shown in cboxOther, compared at the end of ShowLoadFileOptionsForm and
        /// stored as p.addlogFormat. Changing its text means a saved preference no longer selects
        /// it.
        /// </summary>
        private const string LogFormatCVH = "LogFormat \"%v %h %l %u %t \"%r\" %>s %b \\\"%{Referer}i\\\" \\\"%{User-Agent}i\\\"\" cvh";
        private const string LogFormatCVH2 = "LogFormat \"%h %l %u %t \"%r\" %>s %b %v \\\"%{Referer}i\\\" \\\"%{User-Agent}i\\\"\"";
        /// <summary>
        /// LogFormatCVH1 is added to cboxOther before LogFormatCVH, so the list order differs from
        /// the declaration order. Matching uses only the text, so the order matters only for which
        /// item is at index 0.
        /// </summary>
        private const string LogFormatCVH1 = "LogFormat \"%v %h %l %u %t \\\"%r\\\" %>s %b\"";
        private const string LogFormatDB1 = "LogFormat \\\"%h\\\"|\\\"%l\\\"|\\\"%u\\\"|\\\"%t\\\"|\\\"%r\\\"|\\\"%>s\\\"|\\\"%b\\\"|\\\"%{Referer}i\\\"|\\\"%{User-Agent}i\\\"";
        private const string LogFormatRES1 = "LogFormat \"%rh %u %t \"%r\" %>s %b %v \\\"%{Referer}i\\\" \\\"%{User-Agent}i\\\"\"";
        /// <summary>
        /// LogFormatT maps to "rest" and LogFormatT2 maps to "rest2". The returned name does not
        /// follow the constant's name.
        /// </summary>
        private const string LogFormatT = "LogFormat \"%h %l %u %t %T \\\"%r %>s %b";
        private const string LogFormatT2 = "LogFormat \"%h %l %u %t %T \\\"%r %>s %b \\\"%{Referer}i\\\" \\\"%{User-agent}i\\\"";
        private const string LogFormatUN = "LogFormat \"%{X-Real-Forwarded-For}i %{Host}i %t \\\"%r\\\" %>s %b \\\"%{Referer}i\\\" \\\"%{User-Agent}i\\\"";
        private const string LogFormatCIO = "LogFormat \"%h %l %u %t \\\"%r\\\" %>s %b \\\"%{X-Forwarded-For}i\\\" \\\"%{Referer}i\\\" \\\"%{HOST}i\\\" \\\"%{User-Agent}i\\\" %I %O\" combinedio";
        private const string LogFormatC1 = "LogFormat \"%h %t %>s %T \\\"%r\\\" %b %D \" common";

        /// <summary>
        /// Unlike most presets, CTT and CJ have no quote after "LogFormat". They are still matched
        /// by exact text, so adding one would change the key.
        /// </summary>
        private const string LogFormatCTT =
            "LogFormat %h %l %u %t \\\"%r\\\" %>s %b \\\"%{Referer}i\\\" \\\"%{User-Agent}i\\\" %D";

        private const string LogFormatCJ =
            "LogFormat %h %l %u %t \\\"%r\\\" %>s %b %D \\\"%{Referer}i\\\" \\\"%{User-Agent}i\\\"";

        /// <summary>
        /// LogFormatD maps to the parser name "cd".
        /// </summary>
        private const string LogFormatD = "LogFormat \"%h %l %u %D %t \\\"%r\\\" %>s %b";

        private IContainer components;
        private RadioButton rb_combined;
        private RadioButton rb_common;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button button1;
        private Label label4;
        private GroupControl groupControl1;
        private GroupControl groupControl2;
        private Label label6;
        private Label label5;
        private RadioButton rb_read_dt;
        private RadioButton rb_read_all;
        private DateEdit dtEnd;
        private DateEdit dtStart;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private ComboBox cboxOther;
        private RadioButton rb_other;
        private RadioButton rb_w3c;
        private LinkLabel linkLabel1;
        private TimeEdit timeEditStart;
        private TimeEdit timeEditEnd;
        private RadioButton rb_Custom;
        private LinkLabel linkLabel2;
        private ComboBox cBoxFormatCustom;
        private Label label7;
        /// <summary>
        /// Holds the time shift in hours with two decimal places. InitializeComponent sets its
        /// Minimum to -100; the decimal bits hold 100 with the sign bit set.
        /// </summary>
        private NumericUpDown numUpDownTimeAdjust;
        private CheckBox cboxAdjustDate;

        public LoadFileOptions()
        {
            // Must run first, because every following line uses controls it creates.
            this.InitializeComponent();
            // IIS6 is added first, so index 0 makes it the default preset when no saved preset is
            // restored.
            this.cboxOther.Items.Add(LogFormatIIS6);
            this.cboxOther.Items.Add(LogFormatNGINX);
            this.cboxOther.Items.Add(LogFormatGlassfish);
            this.cboxOther.Items.Add(LogFormatCVH1);
            
            this.cboxOther.Items.Add(LogFormatCVH);
            this.cboxOther.Items.Add(LogFormatCVH2);
            this.cboxOther.Items.Add(LogFormatDB1);
            this.cboxOther.Items.Add(LogFormatRES1);
            this.cboxOther.Items.Add(LogFormatT);
            this.cboxOther.Items.Add(LogFormatT2);
            this.cboxOther.Items.Add(LogFormatUN);
            this.cboxOther.Items.Add(LogFormatCIO);
            this.cboxOther.Items.Add(LogFormatC1);
            this.cboxOther.Items.Add(LogFormatCTT);
            this.cboxOther.Items.Add(LogFormatCJ);
            this.cboxOther.Items.Add(LogFormatD);
            // With DropDownList and index 0 there is always a selection, so
            // SelectedItem.ToString() in ShowLoadFileOptionsForm has an item to read.
            this.cboxOther.SelectedIndex = 0;
            // CheckedChanged fires only when a radio button's state changes, so the handlers are
            // called directly to set the enabled state from the start.
            this.rb_other_CheckedChanged(null, null);
            this.rb_Custom_CheckedChanged(null, null);

            // A null or empty saved list leaves the custom combo empty with no selection.
            var clf = CustomLogFormats.Load(CustomLogFormats.Filename);
            if (clf.LogFormats != null && clf.LogFormats.Count > 0)
            {
                // BeginUpdate and EndUpdate batch the redraws while many saved formats are added.
                this.cBoxFormatCustom.BeginUpdate();
                foreach (var item in clf.LogFormats)
                {
                    this.cBoxFormatCustom.Items.Add(item);
                }
                this.cBoxFormatCustom.EndUpdate();
                // Selecting the first saved format puts its text into the editable box, so OK can
                // use it without further input.
                this.cBoxFormatCustom.SelectedIndex = 0;
            }

            // Closing the window any other way than button1 leaves Cancel. Only button1_Click sets
            // OK.
            this.DialogResult = DialogResult.Cancel;
            // Makes the adjustment box match the checkbox's initial state. ShowLoadFileOptionsForm
            // sets Checked afterwards, which raises the event again if the state changes.
            this.cboxAdjustDate_CheckedChanged(null, null);

            // Applied last so that every control already exists when the theme is set.
            if (ApacheLogsView.MainForm.DarkMode)
                DarkTheme.EnableDarkMode(this);
        }

        /// <summary>
        /// Runs when the form is first shown inside ShowDialog. By then ShowLoadFileOptionsForm has
        /// already restored the format radio and the adjustment, so this handler resets only the
        /// range part.
        /// </summary>
        private void LoadFileOptions_Load(object sender, EventArgs e)
        {
            // Reading everything is the default on every open, and the range is not remembered.
            // The default range runs from two days ago at 00:00:01 to today at 23:59:59, which
            // covers three calendar days.
            this.rb_read_all.Checked = true;
            // For example, on day D at 14:30, dt1 is D-2 at 14:30. Only its year, month and day
            // are kept on the next line.
            var dt1 = DateTime.Now.Subtract(new TimeSpan(2, 0, 0, 0));
            var dt2 = DateTime.Now;
            this.dtStart.DateTime = new DateTime(dt1.Year, dt1.Month, dt1.Day, 0, 0, 1);
            this.dtEnd.DateTime = new DateTime(dt2.Year, dt2.Month, dt2.Day, 23, 59, 59);

            // The TimeEdits start with the time parts of the default range. Only their time part
            // is used later.
            this.timeEditStart.Time = this.dtStart.DateTime;
            this.timeEditEnd.Time = this.dtEnd.DateTime;

            // Called directly so the range editors are disabled even if setting Checked above
            // raised no change event.
            this.rb_read_X_CheckedChanged(sender, e);
            // Runs again so that cboxOther's enabled state matches the radio restored from Prefs,
            // even when rb_other was never toggled.
            this.rb_other_CheckedChanged(null, null);


            Focus();
        }

        /// <summary>
        /// True for null, empty or all-whitespace text.
        /// </summary>
        static bool stringNullOrWhiteSpace(string s)
        {
            if (string.IsNullOrEmpty(s))
                return true;
            if (s.Trim().Length == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Handles OK. Each early return leaves DialogResult at Cancel and keeps the dialog open,
        /// so the user can correct the custom text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.rb_Custom.Checked)
            {
                if (stringNullOrWhiteSpace(cBoxFormatCustom.Text))
                {
                    MessageBox.Show("Empty LogFormat", "Error");
                    return;
                }
                else
                {
                    // Case-sensitive and culture-sensitive. "logformat" or leading spaces are
                    // rejected.
                    if (cBoxFormatCustom.Text.StartsWith("LogFormat") == false)
                    {
                        MessageBox.Show("Custom Log Format must start with LogFormat", "Error");
                        return;
                    }
                }
            }

            // The custom list is saved on every OK, even with another format chosen, as long as
            // the list has entries or text was typed.
            if (this.cBoxFormatCustom.Items.Count > 0 || !stringNullOrWhiteSpace(this.cBoxFormatCustom.Text))
            {
                // The saved list is rebuilt from scratch out of the combo's non-blank items and
                // the current text. Whatever was on disk before is replaced by this list.
                var clf = new CustomLogFormats();
                foreach (var item in this.cBoxFormatCustom.Items)
                {
                    string s = (string)(item);
                    if (!stringNullOrWhiteSpace(s))
                        clf.AddToList(s);
                }
                // The current text is added after the existing items, so a newly typed format is
                // kept too.
                clf.AddToList(cBoxFormatCustom.Text);
                CustomLogFormats.Save(CustomLogFormats.Filename, clf);
            }

            // Setting OK before Close is what makes ShowDialog return OK to
            // ShowLoadFileOptionsForm.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        
        /// <summary>
        /// Shows the dialog and returns true only on OK. On OK the choices are also written back
        /// into p, so the next call restores them. On cancel p is untouched, readall is true, and
        /// both dates are default(DateTime).
        /// </summary>
        public static bool ShowLoadFileOptionsForm(out string format, out bool readall, out DateTime dtstart,
            out DateTime dtend, out double dtadjust, Prefs p)
        {
            // These defaults are what the caller receives on cancel, because the OK branch is the
            // only place that changes them.
            format = "common";
            dtadjust = 0.0;
            // The dialog is released when the method returns.
            using var form1 = new LoadFileOptions();
            // Codes 0 to 4 stand for combined, common, w3c, other and custom, the same codes
            // written back after OK. Any other stored value falls back to common.
            switch (p.addlogType)
            {
                case 0:
                    form1.rb_combined.Checked = true;
                    break;

                case 1:
                    form1.rb_common.Checked = true;
                    break;

                case 2:
                    form1.rb_w3c.Checked = true;
                    break;

                case 3:
                    form1.rb_other.Checked = true;
                    if (string.IsNullOrWhiteSpace(p.addlogFormat) == false)
                    {
                        // cboxOther is a DropDownList, so only a saved text equal to one of the
                        // preset constants can become the selection. Otherwise the index 0 item
                        // set by the constructor stays selected.
                        form1.cboxOther.SelectedItem = p.addlogFormat;
                    }
                    break;

                case 4:
                    form1.rb_Custom.Checked = true;
                    if (string.IsNullOrWhiteSpace(p.addlogFormat) == false)
                    {
                        // When the saved line is among the loaded custom items, it becomes the
                        // selected item and therefore the box's text.
                        form1.cBoxFormatCustom.SelectedItem = p.addlogFormat;
                    }
                    break;

                default:
                    form1.rb_common.Checked = true;
                    break;
            }

            // NumericUpDown.Value throws if the stored adjustment is outside the control's
            // Minimum/Maximum. This happens before the dialog is shown.
            form1.numUpDownTimeAdjust.Value = p.addLogTimeAdjust;
            // A saved adjustment opens ticked, so OK applies it again.
            form1.cboxAdjustDate.Checked = p.addLogTimeAdjust != 0;

            // Blocks until the dialog closes, with the main form as owner. The controls stay
            // readable afterwards, because form1 is disposed only when the method returns.
            var res = form1.ShowDialog(MainForm._MainForm);
            // Assigned after ShowDialog, so the out values are set on the cancel path as well.
            readall = true;
            dtstart = new DateTime();
            dtend = new DateTime();
            if (res == DialogResult.OK)
            {
                // All five format radios sit in groupControl1 and so exclude each other. The
                // switch above checks one of them, so exactly one branch runs.
                if (form1.rb_common.Checked)
                {
                    p.addlogType = 1;
                    p.addlogFormat = string.Empty;
                    format = "common";
                }
                else if (form1.rb_combined.Checked)
                {
                    p.addlogType = 0;
                    p.addlogFormat = string.Empty;
                    format = "combined";
                }
                else if (form1.rb_w3c.Checked)
                {
                    p.addlogType = 2;
                    p.addlogFormat = string.Empty;
                    format = "w3c";
                }
                else if (form1.rb_other.Checked)
                {
                    p.addlogType = 3;
                    // For a DropDownList, Text equals the selected item's text. The stored value
                    // can therefore reselect the same preset in case 3 next time.
                    p.addlogFormat = form1.cboxOther.Text;

                    // The branch is picked by comparing the selected item's text with these
                    // constants, so each constant is both the text shown and the key that selects
                    // the parser name. If nothing matches, format keeps its "common" default.
                    if (form1.cboxOther.SelectedItem.ToString() == LogFormatIIS6)
                    {
                        format = "iis6";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatNGINX)
                    {
                        format = "nginx";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatGlassfish)
                    {
                        format = "glassfish";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatCVH)
                    {
                        format = "cvh";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatCVH2)
                    {
                        format = "cvh2";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatCVH1)
                    {
                        format = "cvh1";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatDB1)
                    {
                        format = "db1";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatRES1)
                    {
                        format = "res1";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatT)
                    {
                        // The parser name "rest" comes from the T constant, not from the
                        // constant's name.
                        format = "rest";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatT2)
                    {
                        format = "rest2";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatUN)
                    {
                        format = "un";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatCIO)
                    {
                        format = "cio";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatC1)
                    {
                        format = "c1";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatCTT)
                    {
                        format = "ctt";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatCJ)
                    {
                        format = "cj";
                    }
                    else if (form1.cboxOther.SelectedItem.ToString() == LogFormatD)
                    {
                        format = "cd";
                    }
                }
                else if (form1.rb_Custom.Checked)
                {
                    p.addlogType = 4;
                    // For custom formats the whole LogFormat line is returned as format.
                    // button1_Click has already required it to start with "LogFormat".
                    p.addlogFormat = form1.cBoxFormatCustom.Text;
                    format = form1.cBoxFormatCustom.Text;
                }

                // Either rb_read_all or rb_read_dt is checked, because Load sets rb_read_all and
                // both sit in groupControl2.
                if (form1.rb_read_all.Checked)
                {
                    readall = true;
                }
                else
                {
                    readall = false;
                }

                // The range is built even when reading everything, so callers should check readall
                // before using it.
                var startDate = form1.dtStart.DateTime;
                var endDate = form1.dtEnd.DateTime;
                // TimeEdit.Time is a DateTime, and only its hour, minute and second are used
                // below.
                var startTime = form1.timeEditStart.Time;
                var endTime = form1.timeEditEnd.Time;
                // Date comes from the DateEdit and time of day from the TimeEdit. Any time held in
                // the DateEdit and any milliseconds are dropped.
                dtstart = new DateTime(startDate.Year, startDate.Month, startDate.Day, startTime.Hour, startTime.Minute, startTime.Second);
                // For example, dtEnd on day D with timeEditEnd at 18:05:42.300 gives dtend of D at
                // 18:05:42.
                dtend = new DateTime(endDate.Year, endDate.Month, endDate.Day, endTime.Hour, endTime.Minute, endTime.Second);
                if (form1.cboxAdjustDate.Checked)
                {
                    // Hours, with up to two decimals. For example, 1.50 becomes 1.5 hours, that is
                    // 90 minutes.
                    dtadjust = Convert.ToDouble(form1.numUpDownTimeAdjust.Value);
                    // Stored as the decimal from the control, so the next dialog can assign it
                    // back to Value without conversion.
                    p.addLogTimeAdjust = form1.numUpDownTimeAdjust.Value;
                }
                else
                {
                    // With adjustment off, dtadjust stays 0.0 and 0 is remembered, so the next
                    // dialog opens with 0.
                    p.addLogTimeAdjust = 0;
                }


                return true;
            }
            return false;
        }

        /// <summary>
        /// Wired to both rb_read_all and rb_read_dt, so one switch runs it twice. Both runs decide
        /// from rb_read_all alone and reach the same state.
        /// </summary>
        private void rb_read_X_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rb_read_all.Checked)
            {
                this.dtEnd.Enabled = false;
                this.dtStart.Enabled = false;
                this.timeEditEnd.Enabled = false;
                this.timeEditStart.Enabled = false;
            }
            else
            {
                this.dtEnd.Enabled = true;
                this.dtStart.Enabled = true;
                this.timeEditEnd.Enabled = true;
                this.timeEditStart.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the preset list editable only while "other" is chosen. The constructor and Load
        /// call it directly so the state is right from the start.
        /// </summary>
        private void rb_other_CheckedChanged(object sender, EventArgs e)
        {
            this.cboxOther.Enabled = this.rb_other.Checked;
        }

        /// <summary>
        /// Opens a help page on log files through MainForm.OpenUrl.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MainForm.OpenUrl("http://www.product-site.example/logfiles.php");
        }

        /// <summary>
        /// Enables the custom LogFormat combo only while the custom radio is checked. The
        /// constructor calls it directly, so the combo starts disabled.
        /// </summary>
        private void rb_Custom_CheckedChanged(object sender, EventArgs e)
        {
            this.cBoxFormatCustom.Enabled = this.rb_Custom.Checked;
        }

        /// <summary>
        /// Opens a help page on LogFormat syntax through MainForm.OpenUrl.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MainForm.OpenUrl("http://www.product-site.example/logformat.php");
        }

        private void cBoxFormatCustom_KeyDown(object sender, KeyEventArgs e)
        {
            // Removes the entry from the list only. The file changes at the next OK, because
            // button1_Click rebuilds the saved list from Items. Cancelling keeps the entry on
            // disk.
            if (e.KeyCode == Keys.Delete)
            {
                // SelectedIndex is -1 when the text was typed rather than picked from the list. In
                // that case Delete edits the text and no item is removed.
                if (cBoxFormatCustom.SelectedIndex != -1)
                {
                    cBoxFormatCustom.Items.Remove(cBoxFormatCustom.SelectedItem);
                }
            }
        }

        /// <summary>
        /// While unchecked, the value cannot be edited and ShowLoadFileOptionsForm ignores it and
        /// stores 0.
        /// </summary>
        private void cboxAdjustDate_CheckedChanged(object sender, EventArgs e)
        {
            this.numUpDownTimeAdjust.Enabled = this.cboxAdjustDate.Checked;
        }

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base Form dispose itself
        /// and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies sizes and texts from the form's resources, and places the
        /// format radios in groupControl1 and the range and adjustment editors in groupControl2.
        /// That grouping makes each set of radios exclusive. Only rb_other, rb_Custom, rb_read_all,
        /// rb_read_dt and cboxAdjustDate get CheckedChanged handlers; rb_combined, rb_common and
        /// rb_w3c need none, since they control no editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(LoadFileOptions));
            this.rb_combined = new System.Windows.Forms.RadioButton();
            this.rb_common = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.cBoxFormatCustom = new System.Windows.Forms.ComboBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.rb_Custom = new System.Windows.Forms.RadioButton();
            this.rb_w3c = new System.Windows.Forms.RadioButton();
            this.cboxOther = new System.Windows.Forms.ComboBox();
            this.rb_other = new System.Windows.Forms.RadioButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.label7 = new System.Windows.Forms.Label();
            this.numUpDownTimeAdjust = new System.Windows.Forms.NumericUpDown();
            this.cboxAdjustDate = new System.Windows.Forms.CheckBox();
            this.timeEditEnd = new DevExpress.XtraEditors.TimeEdit();
            this.timeEditStart = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rb_read_dt = new System.Windows.Forms.RadioButton();
            this.rb_read_all = new System.Windows.Forms.RadioButton();
            this.dtEnd = new DevExpress.XtraEditors.DateEdit();
            this.dtStart = new DevExpress.XtraEditors.DateEdit();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize) (this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownTimeAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.timeEditEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.timeEditStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dtEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dtEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dtStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dtStart.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rb_combined
            // 
            resources.ApplyResources(this.rb_combined, "rb_combined");
            this.rb_combined.Name = "rb_combined";
            this.rb_combined.TabStop = true;
            this.rb_combined.UseVisualStyleBackColor = true;
            // 
            // rb_common
            // 
            resources.ApplyResources(this.rb_common, "rb_common");
            this.rb_common.Name = "rb_common";
            this.rb_common.TabStop = true;
            this.rb_common.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupControl1
            // 
            this.groupControl1.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("groupControl1.Appearance.Font")));
            this.groupControl1.Appearance.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Font = ((System.Drawing.Font) (resources.GetObject("groupControl1.AppearanceCaption.Font")));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.cBoxFormatCustom);
            this.groupControl1.Controls.Add(this.linkLabel2);
            this.groupControl1.Controls.Add(this.rb_Custom);
            this.groupControl1.Controls.Add(this.rb_w3c);
            this.groupControl1.Controls.Add(this.cboxOther);
            this.groupControl1.Controls.Add(this.rb_other);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.rb_combined);
            this.groupControl1.Controls.Add(this.rb_common);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // cBoxFormatCustom
            // 
            this.cBoxFormatCustom.FormattingEnabled = true;
            resources.ApplyResources(this.cBoxFormatCustom, "cBoxFormatCustom");
            this.cBoxFormatCustom.Name = "cBoxFormatCustom";
            this.cBoxFormatCustom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxFormatCustom_KeyDown);
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked +=
                new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // rb_Custom
            // 
            resources.ApplyResources(this.rb_Custom, "rb_Custom");
            this.rb_Custom.Name = "rb_Custom";
            this.rb_Custom.TabStop = true;
            this.rb_Custom.UseVisualStyleBackColor = true;
            this.rb_Custom.CheckedChanged += new System.EventHandler(this.rb_Custom_CheckedChanged);
            // 
            // rb_w3c
            // 
            resources.ApplyResources(this.rb_w3c, "rb_w3c");
            this.rb_w3c.Name = "rb_w3c";
            this.rb_w3c.TabStop = true;
            this.rb_w3c.UseVisualStyleBackColor = true;
            // 
            // cboxOther
            // 
            this.cboxOther.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxOther, "cboxOther");
            this.cboxOther.Name = "cboxOther";
            // 
            // rb_other
            // 
            resources.ApplyResources(this.rb_other, "rb_other");
            this.rb_other.Name = "rb_other";
            this.rb_other.TabStop = true;
            this.rb_other.UseVisualStyleBackColor = true;
            this.rb_other.CheckedChanged += new System.EventHandler(this.rb_other_CheckedChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("groupControl2.Appearance.Font")));
            this.groupControl2.Appearance.Options.UseFont = true;
            this.groupControl2.AppearanceCaption.Font = ((System.Drawing.Font) (resources.GetObject("groupControl2.AppearanceCaption.Font")));
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.Controls.Add(this.label7);
            this.groupControl2.Controls.Add(this.numUpDownTimeAdjust);
            this.groupControl2.Controls.Add(this.cboxAdjustDate);
            this.groupControl2.Controls.Add(this.timeEditEnd);
            this.groupControl2.Controls.Add(this.timeEditStart);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Controls.Add(this.label6);
            this.groupControl2.Controls.Add(this.label5);
            this.groupControl2.Controls.Add(this.rb_read_dt);
            this.groupControl2.Controls.Add(this.rb_read_all);
            this.groupControl2.Controls.Add(this.dtEnd);
            this.groupControl2.Controls.Add(this.dtStart);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numUpDownTimeAdjust
            // 
            this.numUpDownTimeAdjust.DecimalPlaces = 2;
            resources.ApplyResources(this.numUpDownTimeAdjust, "numUpDownTimeAdjust");
            this.numUpDownTimeAdjust.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numUpDownTimeAdjust.Name = "numUpDownTimeAdjust";
            // 
            // cboxAdjustDate
            // 
            resources.ApplyResources(this.cboxAdjustDate, "cboxAdjustDate");
            this.cboxAdjustDate.Name = "cboxAdjustDate";
            this.cboxAdjustDate.UseVisualStyleBackColor = true;
            this.cboxAdjustDate.CheckedChanged += new System.EventHandler(this.cboxAdjustDate_CheckedChanged);
            // 
            // timeEditEnd
            // 
            resources.ApplyResources(this.timeEditEnd, "timeEditEnd");
            this.timeEditEnd.Name = "timeEditEnd";
            // 
            // timeEditStart
            // 
            resources.ApplyResources(this.timeEditStart, "timeEditStart");
            this.timeEditStart.Name = "timeEditStart";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // rb_read_dt
            // 
            resources.ApplyResources(this.rb_read_dt, "rb_read_dt");
            this.rb_read_dt.Name = "rb_read_dt";
            this.rb_read_dt.TabStop = true;
            this.rb_read_dt.UseVisualStyleBackColor = true;
            this.rb_read_dt.CheckedChanged += new System.EventHandler(this.rb_read_X_CheckedChanged);
            // 
            // rb_read_all
            // 
            resources.ApplyResources(this.rb_read_all, "rb_read_all");
            this.rb_read_all.Name = "rb_read_all";
            this.rb_read_all.TabStop = true;
            this.rb_read_all.UseVisualStyleBackColor = true;
            this.rb_read_all.CheckedChanged += new System.EventHandler(this.rb_read_X_CheckedChanged);
            // 
            // dtEnd
            // 
            resources.ApplyResources(this.dtEnd, "dtEnd");
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject("dtEnd.Properties.Buttons"))))});
            this.dtEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // dtStart
            // 
            resources.ApplyResources(this.dtStart, "dtStart");
            this.dtStart.Name = "dtStart";
            this.dtStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject("dtStart.Properties.Buttons"))))});
            this.dtStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked +=
                new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // LoadFileOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LoadFileOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.LoadFileOptions_Load);
            ((System.ComponentModel.ISupportInitialize) (this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownTimeAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.timeEditEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.timeEditStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dtEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dtEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dtStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dtStart.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
