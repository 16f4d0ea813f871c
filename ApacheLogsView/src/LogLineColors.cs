/*
 * Lists a log's highlight rules, one row per rule with its Describe text and its colour as the row
 * background. Add, Edit and Remove work on a private copy of the rules. Add and Edit open
 * LogLineColor.ShowLogLineColorDialog, passing the unlocked flag on, and the list is redrawn after
 * each change. ShowHighlightColorDialog hands the copy back to the caller only when the form
 * closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    /// <summary>
    /// The highlight rules of a log: each rule is added or edited with LogLineColor, which also
    /// keeps a locked user to the rules it allows. The list is changed only on OK.
    /// </summary>
    public class LogLineColors : Form
    {
        private readonly ListView lvRules = new ListView();
        /// <summary>
        /// Holds the copies. FillList adds rows in list order, so a row's index is the rule's index
        /// here, which Edit and Remove rely on.
        /// </summary>
        private readonly HighlightColorCriteriaList rules = new HighlightColorCriteriaList();
        /// <summary>
        /// Only passed to LogLineColor. This form applies no limit of its own.
        /// </summary>
        private readonly bool unlocked;

        private LogLineColors(HighlightColorCriteriaList list, bool unlocked)
        {
            this.unlocked = unlocked;
            // work on copies, so Cancel leaves the log's rules as they were
            foreach (HighlightColorCriteria hcc in list.HighlightCriteria)
            {
                HighlightColorCriteria copy = new HighlightColorCriteria();
                copy.Column = hcc.Column;
                copy.ColorCode = hcc.ColorCode;
                copy.Criteria = hcc.Criteria;
                copy.IncludeType = hcc.IncludeType;
                rules.HighlightCriteria.Add(copy);
            }
            Text = "Highlight Criteria";
            Font = new Font("Segoe UI", 8.25F);
            ClientSize = new Size(520, 260);
            MaximizeBox = false;
            MinimizeBox = false;
            lvRules.View = View.Details;
            lvRules.FullRowSelect = true;
            lvRules.MultiSelect = false;
            lvRules.HideSelection = false;
            lvRules.Bounds = new Rectangle(12, 12, 400, 236);
            lvRules.Columns.Add("Type", 90);
            lvRules.Columns.Add("Column", 90);
            lvRules.Columns.Add("Criteria", 200);
            // Double-click edits the selected row, as the Edit button does.
            lvRules.DoubleClick += btnEdit_Click;
            Controls.Add(lvRules);
            AddButton("Add", 12, btnAdd_Click);
            AddButton("Edit", 41, btnEdit_Click);
            AddButton("Remove", 70, btnRemove_Click);
            // OK and Cancel get no click handler. Their DialogResult closes the modal form.
            AcceptButton = AddButton("OK", 196, null);
            CancelButton = AddButton("Cancel", 225, null);
            ((Button)AcceptButton).DialogResult = DialogResult.OK;
            ((Button)CancelButton).DialogResult = DialogResult.Cancel;
            FillList();
            if (MainForm.DarkMode) DarkTheme.EnableDarkMode(this);
        }

        private Button AddButton(string text, int top, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Bounds = new Rectangle(424, top, 84, 23);
            if (click != null) b.Click += click;
            Controls.Add(b);
            return b;
        }

        private void FillList()
        {
            lvRules.Items.Clear();
            foreach (HighlightColorCriteria hcc in rules.HighlightCriteria)
            {
                ListViewItem item = new ListViewItem(hcc.Describe());
                // The row is painted in the rule's colour, so the list previews each highlight.
                item.BackColor = hcc.ColorCode;
                lvRules.Items.Add(item);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            HighlightColorCriteria hcc = new HighlightColorCriteria();
            // a rule for which no column was checked stays Ignore and is not added
            if (LogLineColor.ShowLogLineColorDialog(ref hcc, unlocked) == DialogResult.OK && hcc.IncludeType != IncludeExcludeIgnore.Ignore)
            {
                rules.HighlightCriteria.Add(hcc);
                FillList();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lvRules.SelectedIndices.Count == 0)
            {
                return;
            }
            // The selected row's index picks the rule, because rows follow list order.
            HighlightColorCriteria hcc = rules.HighlightCriteria[lvRules.SelectedIndices[0]];
            if (LogLineColor.ShowLogLineColorDialog(ref hcc, unlocked) == DialogResult.OK)
            {
                FillList();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lvRules.SelectedIndices.Count == 0)
            {
                return;
            }
            // The same index mapping applies, and the rows are rebuilt so later indices match the
            // list again.
            rules.HighlightCriteria.RemoveAt(lvRules.SelectedIndices[0]);
            FillList();
        }

        public static DialogResult ShowHighlightColorDialog(ref HighlightColorCriteriaList list, bool unlocked)
        {
            using (LogLineColors f = new LogLineColors(list, unlocked))
            {
                DialogResult r = f.ShowDialog();
                if (r == DialogResult.OK)
                {
                    // On OK, the caller's reference is replaced by the edited copy, so the caller
                    // gets a new list object. On Cancel, the reference is left untouched.
                    list = f.rules;
                }
                return r;
            }
        }
    }
}
