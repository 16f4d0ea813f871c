/*
 * A modal settings dialog built entirely in code. The constructor fills a two-column
 * TableLayoutPanel through Row (a label plus a control) and Check (a checkbox across both
 * columns), each control starting from a Prefs value. ShowPrefForm is the entry point: on OK it
 * calls Apply to write the controls back into that same Prefs object and saves it. If Reset was
 * used it also rewrites the column file, and it warns about a restart when Apply reports a
 * start-only change. The font string, working column list and reset flag live in fields, so the
 * button handlers and Apply share them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ApacheLogsView.Properties;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    /// <summary>
    /// Edits the settings the program reads, saves them and hands them back. The dark theme is
    /// applied only to an unlocked copy (MainForm_Load), so a locked copy cannot choose it; a store
    /// copy is updated by the store, so it does not look for updates itself.
    /// </summary>
    public class Preferences : Form
    {
        /// <summary>
        /// Controls go into cells in the order they are added, so the order of Row and Check calls
        /// in the constructor is the screen layout.
        /// </summary>
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly CheckBox chkMonitor, chkRefresh, chkScroll, chkTruncate, chkClean, chkUpdates, chkCity, chkCustom;
        private readonly NumericUpDown numRefresh, numTruncate, numTop;
        private readonly ComboBox cboTheme = new ComboBox();
        private readonly Button btnFont = new Button();
        /// <summary>
        /// The first five buttons hold the 1xx to 5xx status colours and the last eight hold error
        /// colours 1 to 8. That index order must agree with the array built in the constructor and
        /// with the assignments in Apply.
        /// </summary>
        private readonly Button[] colors = new Button[13];
        private readonly CheckedListBox lstColumns = new CheckedListBox();
        /// <summary>
        /// This is a working list: lstColumns item i - 1 stands for columns[i], and columns[0], the
        /// host, is never listed.
        /// </summary>
        private List<LogColumn> columns;
        /// <summary>
        /// This is the font as a TypeConverter string. Null or whitespace means the default font.
        /// </summary>
        private string font;
        /// <summary>
        /// This is set by reset_Click. ShowPrefForm then saves a fresh PrefsColumns after saving
        /// the preferences.
        /// </summary>
        private bool resetColumns;

        private Preferences(Prefs p, bool store, bool unlocked)
        {
            Text = "Preferences";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 630);
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            table.ColumnCount = 2;
            table.Padding = new Padding(8);

            chkMonitor = Check("Open the logs of the last session at start", p.monitorAuto);
            chkRefresh = Check("Refresh the logs automatically", p.refreshAuto);
            // Num clamps the stored value into its range, so a stored refresh of 0 shows as 1.
            numRefresh = Row("Refresh every (seconds)", Num(p.refreshtimeout, 1, 3600));
            chkScroll = Check("Scroll to the last line", p.scroll_last);
            chkTruncate = Check("Read only the end of large logs", p.trunctateLogs);
            numTruncate = Row("Bytes read from the end", Num(p.truncateSize, 1024, int.MaxValue));
            // The arrows move by 1048576 bytes, whole mebibytes, instead of the default step of 1.
            numTruncate.Increment = 1048576;
            chkClean = Check("Delete uncompressed copies of compressed logs", p.cleancompressed);
            numTop = Row("Entries in top lists", Num(p.topNumber, 1, 10000));
            chkCity = Check("Look up cities (GeoLite2 City database)", p.useCity);
            chkCustom = Check("Parse custom columns", p.parseCustomColumns);
            // A store copy starts unchecked and cannot be changed, so Apply saves checkupdates as
            // false for it.
            chkUpdates = Check("Check for updates at start", p.checkupdates && !store);
            chkUpdates.Enabled = !store;

            cboTheme.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTheme.Items.AddRange(new object[] { "Default", "Dark" });
            // Any stored theme other than "Dark" shows as Default.
            cboTheme.SelectedIndex = p.Theme == "Dark" ? 1 : 0;
            cboTheme.Enabled = unlocked;
            Row(unlocked ? "Theme" : "Theme (unlocked version)", cboTheme);

            font = p.font;
            btnFont.AutoSize = true;
            btnFont.Text = string.IsNullOrWhiteSpace(font) ? "Default" : font;
            btnFont.Click += btnFont_Click;
            Row("Log font", btnFont);

            // This order must stay the same as the colors array: status classes first, then error
            // colours.
            Color[] c = { p.C1xx, p.C2xx, p.C3xx, p.C4xx, p.C5xx, p.EC1, p.EC2, p.EC3, p.EC4, p.EC5, p.EC6, p.EC7, p.EC8 };
            FlowLayoutPanel status = new FlowLayoutPanel(), errors = new FlowLayoutPanel();
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = new Button();
                colors[i].FlatStyle = FlatStyle.Flat;
                colors[i].Size = new Size(24, 20);
                colors[i].BackColor = c[i];
                colors[i].Click += color_Click;
                (i < 5 ? status : errors).Controls.Add(colors[i]);
            }
            status.AutoSize = errors.AutoSize = true;
            Row("Status colours 1xx-5xx", status);
            Row("Error log colours 1-8", errors);

            // A new list object is made, so reassigning columns through CheckLogColumns or Reset
            // never replaces p.logColumns before Apply.
            columns = new List<LogColumn>(p.logColumns);
            FillColumns();
            lstColumns.CheckOnClick = true;
            lstColumns.Size = new Size(220, 150);
            Row("Columns shown", lstColumns);
            Button reset = new Button();
            reset.Text = "Reset columns";
            reset.AutoSize = true;
            reset.Click += reset_Click;
            // The empty label keeps the button in the second column, under the list.
            Row(string.Empty, reset);

            Button ok = new Button(), cancel = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 35;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // MainForm.DarkMode is read here, so the dialog follows the theme the program is
            // running with, not the one picked in it.
            if (MainForm.DarkMode) DarkTheme.EnableDarkMode(this);
        }

        /// <summary>
        /// The label and the control take the next two cells of one row. The typed return lets
        /// callers keep the control as a field.
        /// </summary>
        private T Row<T>(string label, T control) where T : Control
        {
            Label l = new Label();
            l.Text = label;
            l.AutoSize = true;
            l.Anchor = AnchorStyles.Left;
            table.Controls.Add(l);
            table.Controls.Add(control);
            return control;
        }

        private CheckBox Check(string text, bool value)
        {
            CheckBox chk = new CheckBox();
            chk.Text = text;
            chk.Checked = value;
            chk.AutoSize = true;
            table.Controls.Add(chk);
            // Spanning both columns fills the whole row, so the next Row call starts on a fresh
            // line.
            table.SetColumnSpan(chk, 2);
            return chk;
        }

        private static NumericUpDown Num(int value, int min, int max)
        {
            NumericUpDown num = new NumericUpDown();
            num.Minimum = min;
            num.Maximum = max;
            // NumericUpDown throws when Value is set outside Minimum and Maximum, so the value is
            // clamped first. For example, 0 with a range of 1 to 3600 becomes 1.
            num.Value = Math.Max(min, Math.Min(max, value));
            num.Width = 100;
            return num;
        }

        /// <summary>
        /// Every column but the host, which is always shown first (LogColumn.CheckLogColumns).
        /// </summary>
        private void FillColumns()
        {
            // CheckLogColumns takes the list by ref, so it may hand back a different list. The
            // items are built from whatever it leaves.
            LogColumn.CheckLogColumns(ref columns);
            lstColumns.Items.Clear();
            // Starting at 1 leaves out the host. A column is checked when its Show is 0 or more,
            // and -1 means hidden.
            for (int i = 1; i < columns.Count; i++)
            {
                lstColumns.Items.Add(LogColumn.GetColumnName(columns[i].Column), columns[i].Show >= 0);
            }
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            TypeConverter cvt = TypeDescriptor.GetConverter(typeof(Font));
            using (FontDialog fd = new FontDialog())
            {
                try
                {
                    // A font string that does not parse is ignored, and the dialog opens with its
                    // own default font.
                    if (!string.IsNullOrWhiteSpace(font)) fd.Font = (Font)cvt.ConvertFromString(font);
                }
                catch
                {
                }
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    // ConvertToString writes the same form that ConvertFromString reads back at
                    // the next click, and the button shows it.
                    font = btnFont.Text = cvt.ConvertToString(fd.Font);
                }
            }
        }

        private void color_Click(object sender, EventArgs e)
        {
            using (ColorDialog cd = new ColorDialog())
            {
                // The button's BackColor is both the colour shown and the value Apply later reads,
                // so no other store is needed.
                cd.Color = ((Button)sender).BackColor;
                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    ((Button)sender).BackColor = cd.Color;
                }
            }
        }

        private void reset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Resources.Preferences_ResetColumns, "http Logs Viewer", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The default columns replace the working list and the checkboxes are rebuilt from
                // them. resetColumns makes ShowPrefForm rewrite the column file after OK.
                columns = LogColumn.ResetLogColumns();
                FillColumns();
                resetColumns = true;
            }
        }

        /// <summary>
        /// Writes the dialog into p; true when a changed setting is read only at start.
        /// </summary>
        private bool Apply(Prefs p)
        {
            // A disabled combo box, as in a locked copy, keeps the stored theme whatever is
            // selected in it.
            string theme = cboTheme.Enabled ? (string)cboTheme.SelectedItem : p.Theme;
            // This compares old values with new ones before anything is written. The theme counts
            // only by whether it is "Dark", so a change from an empty theme to "Default" needs no
            // restart.
            bool restart = p.refreshtimeout != (int)numRefresh.Value || p.useCity != chkCity.Checked ||
                p.parseCustomColumns != chkCustom.Checked || (p.Theme == "Dark") != (theme == "Dark");
            p.monitorAuto = chkMonitor.Checked;
            p.refreshAuto = chkRefresh.Checked;
            p.refreshtimeout = (int)numRefresh.Value;
            p.scroll_last = chkScroll.Checked;
            p.trunctateLogs = chkTruncate.Checked;
            p.truncateSize = (int)numTruncate.Value;
            p.cleancompressed = chkClean.Checked;
            p.topNumber = (int)numTop.Value;
            p.useCity = chkCity.Checked;
            p.parseCustomColumns = chkCustom.Checked;
            p.checkupdates = chkUpdates.Checked;
            p.Theme = theme;
            p.font = font;
            p.C1xx = colors[0].BackColor;
            p.C2xx = colors[1].BackColor;
            p.C3xx = colors[2].BackColor;
            p.C4xx = colors[3].BackColor;
            p.C5xx = colors[4].BackColor;
            p.EC1 = colors[5].BackColor;
            p.EC2 = colors[6].BackColor;
            p.EC3 = colors[7].BackColor;
            p.EC4 = colors[8].BackColor;
            p.EC5 = colors[9].BackColor;
            p.EC6 = colors[10].BackColor;
            p.EC7 = colors[11].BackColor;
            p.EC8 = colors[12].BackColor;

            // Shown columns keep their place; a newly shown one goes last.
            int next = 1;
            // next becomes one past the highest Show, and at least 1. Show values of 0, 2, 5 and
            // -1 give next = 6.
            foreach (LogColumn lc in columns) next = Math.Max(next, lc.Show + 1);
            for (int i = 1; i < columns.Count; i++)
            {
                // An unchecked column is hidden with -1. A checked one below 1 is numbered from
                // next, so two newly shown columns would get 6 and 7, while columns already shown
                // keep their numbers.
                if (!lstColumns.GetItemChecked(i - 1)) columns[i].Show = -1;
                else if (columns[i].Show < 1) columns[i].Show = next++;
            }
            p.logColumns = columns;
            return restart;
        }

        /// <summary>
        /// The same Prefs object comes back either way. After Cancel it is untouched, and after OK
        /// it holds the dialog's values.
        /// </summary>
        public static Prefs ShowPrefForm(Prefs prefs, bool store, bool unlocked)
        {
            using (Preferences f = new Preferences(prefs, store, unlocked))
            {
                if (f.ShowDialog(MainForm._MainForm) != DialogResult.OK)
                {
                    return prefs;
                }
                bool restart = f.Apply(prefs);
                // The preferences are saved before any restart message, so a restart right away
                // already reads the new values.
                Prefs.Save(Prefs.Filename, prefs);
                if (f.resetColumns)
                {
                    PrefsColumns.Save(PrefsColumns.Filename, new PrefsColumns());
                }
                if (restart)
                {
                    MessageBox.Show(MainForm._MainForm, Resources.Preferences_RestartGARVEDEX, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return prefs;
            }
        }
    }
}
