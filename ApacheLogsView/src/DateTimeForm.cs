/*
 * Shows a modal dialog for picking a start date and, optionally, an end date, each with an
 * optional time of day, or for ignoring dates altogether. Callers go through the static
 * ShowDateTimeForm. It fills in the labels and calendar selections, then calls setLayout, which
 * collapses the form to one calendar when the second label is empty. It then shows the dialog over
 * MainForm._MainForm and reads the result back through workDates. Only a valid click on button1
 * sets DialogResult to OK. workDates runs after the dialog closes whatever the result, so the ref
 * arguments are rewritten even when the user cancels.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Calendar;

namespace ApacheLogsView
{
    /// <summary>
    /// Class displays form with two date pickers
    /// </summary>
    public class DateTimeForm : Form
    {
        #region Private vars
        private System.ComponentModel.IContainer components;        
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MonthCalendar monthCalendar2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cBoxAllDates;
        private System.Windows.Forms.Label lbDTStart;       
        private System.Windows.Forms.Label lbDTEnd;
        private System.Windows.Forms.Label label3;

        private TimeEdit timeEditStart;
        private System.Windows.Forms.CheckBox cBoxTimeStart;
        private System.Windows.Forms.CheckBox cBoxTimeEnd;
        private TimeEdit timeEditEnd;
        #endregion

        /// <summary>
        /// Creator
        /// </summary>
        public DateTimeForm()
        {
            InitializeComponent();

            // button1_Click is the only place in this class that sets OK, so Cancel is the result
            // unless the user confirms a valid range.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // The handlers are called directly so each time editor's Enabled state matches its
            // checkbox before the form appears. The handlers ignore the null sender and arguments.
            cBoxTimeStart_CheckedChanged(null, null);
            cBoxTimeEnd_CheckedChanged(null, null);

            if (MainForm.DarkMode)
            {
                DarkTheme.EnableDarkMode(this);

                // MonthCalendar wraps a native control, so its dark theme is applied through its
                // window handle rather than by DarkTheme.EnableDarkMode.
                DarkTheme.SetWindowTheme(monthCalendar1.Handle, "DarkMode_Explorer", null);
                DarkTheme.SetWindowTheme(monthCalendar2.Handle, "DarkMode_Explorer", null);
            }
        }

        /// <summary>
        /// Hide second calendar and adjust form size
        /// </summary>
        private void setLayout()
        {
            // An empty second label means single-date mode. The end-date controls are hidden, and
            // the form narrows to the first calendar's right edge plus 70 pixels. For example,
            // with Left 10 and Width 230 the form becomes 310 wide, and a 75-pixel button is
            // placed at 155 - 37 = 118.
            if (string.IsNullOrEmpty(this.label2.Text))
            {
                this.monthCalendar2.Visible = false;
                this.label2.Visible = false;
                this.timeEditEnd.Visible = false;
                this.cBoxTimeEnd.Visible = false;
                this.Width = this.monthCalendar1.Left + this.monthCalendar1.Width + 70;
                this.button1.Left = (this.Width / 2) - (this.button1.Width / 2);
                this.cBoxAllDates.Text = "Do not use start date";
            }
        }

        /// <summary>
        /// Show a modal form presenting two date pickers
        /// </summary>
        /// <param name="title">Form title</param>
        /// <param name="label">Text for label over start date picker</param>
        /// <param name="value">Selection value</param>
        public static DialogResult ShowDateTimeForm(string title, string label, ref DateTime value, bool darkMode)
        {
            // dt only fills the ref end parameter. This overload passes an empty second label, so
            // the end calendar is hidden, and the end value written back to dt is not returned.
            DateTime dt = DateTime.Now;
            return DateTimeForm.ShowDateTimeForm(title, label, String.Empty, ref value, ref dt);
        }

        /// <summary>
        /// Returns dates according to set values in controls.
        /// 
        /// The dates could be:
        /// 
        /// DateTimePicker.value
        /// 
        /// OR
        ///    
        /// DateTimePicker.value + TimePicker1.value
        /// 
        /// OR
        /// 
        /// DateTimePicker.value + TimePicker2.value
        /// 
        /// OR
        /// 
        /// DateTimePicker.value + TimePicker1.value + TimePicker2.value
        /// </summary>
        /// <returns></returns>
        private void workDates(out DateTime start, out DateTime end)
        {
            // Only Hour, Minute and Second of these values are used later, so the year and day in
            // the fallback constants have no effect.
            DateTime st;

            // Get time
            if (this.cBoxTimeStart.Checked)
            {
                st = this.timeEditStart.Time;
            }
            else
            {
                // With the start time unchecked, the start of the chosen day is taken as 00:01:01.
                st = new DateTime(2000, 1, 1, 0, 1, 1);
            }

            DateTime et;

            // Get time
            if (this.cBoxTimeEnd.Checked)
            {
                et = this.timeEditEnd.Time;                
            }
            else
            {
                // With the end time unchecked, the end of the chosen day is taken as 23:59:59, so
                // a single day spans 00:01:01 to 23:59:59.
                et = new DateTime(2000, 1, 1, 23, 59, 59);
            }

            // Get date
            if (this.cBoxAllDates.Checked)
            {
                // All-dates mode ignores the calendars and times and returns fixed bounds from
                // 1970-01-01 00:01:01 to 2030-01-01 23:59:59.
                start = new DateTime(1970, 1, 1, 0, 1, 1);
                end = new DateTime(2030, 1, 1, 23, 59, 59);
            }
            else
            {
                DateTime tmp = this.monthCalendar1.SelectionStart;
                // The calendar supplies the date and st supplies the time. For example, a selected
                // day with the start time unchecked becomes that day at 00:01:01.
                start = new DateTime(tmp.Year, tmp.Month, tmp.Day, st.Hour, st.Minute, st.Second);

                // In single-date mode monthCalendar2 is hidden but still read, so end keeps the
                // day that ShowDateTimeForm loaded into it.
                tmp = this.monthCalendar2.SelectionStart;
                end = new DateTime(tmp.Year, tmp.Month, tmp.Day, et.Hour, et.Minute, et.Second);
            }
        }

        /// <summary>
        /// Show a modal form presenting two date pickers
        /// </summary>
        /// <param name="title">Form title</param>
        /// <param name="label">Text for label over start date picker</param>
        /// <param name="label2">Text for label over end date picker. If not set, there is no end date</param>
        /// <param name="start">Start selection</param>
        /// <param name="end">End selection</param>
        public static DialogResult ShowDateTimeForm(string title, string label, string label2, ref DateTime start, ref DateTime end)
        {
            // The dialog is released when the method returns.
            using DateTimeForm dtf = new DateTimeForm();
            dtf.Text = title;
            dtf.label1.Text = label;
            dtf.label2.Text = label2;
            // Start and end are set to the same day to give a one-day selection, which matches
            // MaxSelectionCount of 1.
            dtf.monthCalendar1.SelectionStart = start;
            dtf.monthCalendar1.SelectionEnd = start;
            dtf.monthCalendar2.SelectionStart = end;
            dtf.monthCalendar2.SelectionEnd = end;
            // Must run after label2.Text is assigned, because setLayout decides single-date mode
            // from that text.
            dtf.setLayout();
            dtf.ShowDialog(MainForm._MainForm);
            // The controls are read even after Cancel, so start and end are overwritten. Callers
            // should check the returned result before using them.
            dtf.workDates(out start, out end);
            return dtf.DialogResult;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DateTime st, et;
            this.workDates(out st, out et);

            // The comparison includes the time of day. On the same day, a start of 10:00 and an
            // end of 09:00 are rejected. In single-date mode the hidden end is not compared.
            if (!string.IsNullOrEmpty(this.label2.Text) && st > et)
            {
                MessageBox.Show(this, "End Date cannot be smaller than Start Date", "Date Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Setting DialogResult on a modal form closes it and makes ShowDialog return.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void cBoxAllDates_CheckedChanged(object sender, EventArgs e)
        {
            // Checking All dates disables every date and time control. Unchecking it re-enables
            // all of them, including both time editors.
            bool state = this.cBoxAllDates.Checked;

            this.monthCalendar1.Enabled = !state;
            this.monthCalendar2.Enabled = !state;
            this.timeEditStart.Enabled = !state;
            this.timeEditEnd.Enabled = !state;
            this.cBoxTimeStart.Enabled = !state;
            this.cBoxTimeEnd.Enabled = !state;

            if (this.cBoxAllDates.Checked)
            {
                this.lbDTStart.Text = "All";
                this.lbDTEnd.Text = String.Empty;
                return;
            }
            
            // The summary labels show the start and end days in short date format.
            this.lbDTStart.Text = this.monthCalendar1.SelectionStart.ToShortDateString();
            this.lbDTEnd.Text = this.monthCalendar2.SelectionStart.ToShortDateString();
        }

        private void monthCalendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            // Both calendars share this handler, and it refreshes the summary labels in the same
            // way as cBoxAllDates_CheckedChanged.
            if (sender is MonthCalendar)
            {
                if (this.cBoxAllDates.Checked)
                {
                    this.lbDTStart.Text = "All";
                    this.lbDTEnd.Text = String.Empty;
                    return;
                }

                this.lbDTStart.Text = this.monthCalendar1.SelectionStart.ToShortDateString();
                this.lbDTEnd.Text = this.monthCalendar2.SelectionStart.ToShortDateString();
            }
        }

        private void cBoxTimeStart_CheckedChanged(object sender, EventArgs e)
        {
            this.timeEditStart.Enabled = this.cBoxTimeStart.Checked;
        }

        private void cBoxTimeEnd_CheckedChanged(object sender, EventArgs e)
        {
            this.timeEditEnd.Enabled = this.cBoxTimeEnd.Checked;
        }

        /// <summary>
        /// Disposes the components container when called with disposing true, then lets the base
        /// form release its own resources.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTimeForm));
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.monthCalendar2 = new System.Windows.Forms.MonthCalendar();
            this.label2 = new System.Windows.Forms.Label();
            this.cBoxAllDates = new System.Windows.Forms.CheckBox();
            this.lbDTStart = new System.Windows.Forms.Label();
            this.lbDTEnd = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.timeEditStart = new DevExpress.XtraEditors.TimeEdit();
            this.cBoxTimeStart = new System.Windows.Forms.CheckBox();
            this.cBoxTimeEnd = new System.Windows.Forms.CheckBox();
            this.timeEditEnd = new DevExpress.XtraEditors.TimeEdit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditEnd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.monthCalendar1, "monthCalendar1");
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_DateChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // monthCalendar2
            // 
            resources.ApplyResources(this.monthCalendar2, "monthCalendar2");
            this.monthCalendar2.MaxSelectionCount = 1;
            this.monthCalendar2.Name = "monthCalendar2";
            this.monthCalendar2.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_DateChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cBoxAllDates
            // 
            resources.ApplyResources(this.cBoxAllDates, "cBoxAllDates");
            this.cBoxAllDates.Name = "cBoxAllDates";
            this.cBoxAllDates.UseVisualStyleBackColor = true;
            this.cBoxAllDates.CheckedChanged += new System.EventHandler(this.cBoxAllDates_CheckedChanged);
            // 
            // lbDTStart
            // 
            resources.ApplyResources(this.lbDTStart, "lbDTStart");
            this.lbDTStart.Name = "lbDTStart";
            // 
            // lbDTEnd
            // 
            resources.ApplyResources(this.lbDTEnd, "lbDTEnd");
            this.lbDTEnd.Name = "lbDTEnd";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // timeEditStart
            // 
            resources.ApplyResources(this.timeEditStart, "timeEditStart");
            this.timeEditStart.Name = "timeEditStart";
            // 
            // cBoxTimeStart
            // 
            resources.ApplyResources(this.cBoxTimeStart, "cBoxTimeStart");
            this.cBoxTimeStart.Name = "cBoxTimeStart";
            this.cBoxTimeStart.UseVisualStyleBackColor = true;
            this.cBoxTimeStart.CheckedChanged += new System.EventHandler(this.cBoxTimeStart_CheckedChanged);
            // 
            // cBoxTimeEnd
            // 
            resources.ApplyResources(this.cBoxTimeEnd, "cBoxTimeEnd");
            this.cBoxTimeEnd.Name = "cBoxTimeEnd";
            this.cBoxTimeEnd.UseVisualStyleBackColor = true;
            this.cBoxTimeEnd.CheckedChanged += new System.EventHandler(this.cBoxTimeEnd_CheckedChanged);
            // 
            // timeEditEnd
            // 
            resources.ApplyResources(this.timeEditEnd, "timeEditEnd");
            this.timeEditEnd.Name = "timeEditEnd";
            // 
            // DateTimeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cBoxTimeEnd);
            this.Controls.Add(this.timeEditEnd);
            this.Controls.Add(this.cBoxTimeStart);
            this.Controls.Add(this.timeEditStart);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbDTEnd);
            this.Controls.Add(this.lbDTStart);
            this.Controls.Add(this.cBoxAllDates);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.monthCalendar2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.monthCalendar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DateTimeForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.timeEditStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditEnd.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
