using System;
using System.Drawing;
using System.Windows.Forms;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        /// <summary>Sets the window's cursor from a worker thread (through Invoke).</summary>
        public delegate void UpdateCursorDelegate(Cursor c);

        /// <summary>Shows a message box from a worker thread (through Invoke).</summary>
        public delegate void ShowMessageBoxDelegate(string msg, string title);

        // Report definitions embedded in the program, named as the others are.
        private const string REP_RCriteria = "ApacheLogsView.RCriteria.rdlc";
        private const string REP_RepHitsMonth = "ApacheLogsView.RepHitsMonth.rdlc";
        private const string REP_RepHitsMonthUnique = "ApacheLogsView.RepHitsMonthUnique.rdlc";
        private const string REP_RepHitsMonthUnique_noday = "ApacheLogsView.RepHitsMonthUnique_noday.rdlc";
        private const string REP_RepRequest = "ApacheLogsView.RepRequest.rdlc";
        private const string REP_RepUserAgents = "ApacheLogsView.RepUserAgents.rdlc";
        private const string REP_ReportGenericTypes = "ApacheLogsView.ReportGenericTypes.rdlc";
        private const string REP_ReportHitsMonths = "ApacheLogsView.ReportHitsMonths.rdlc";
        private const string REP_ReportTimeTaken = "ApacheLogsView.ReportTimeTaken.rdlc";
        private const string REP_ReportVisitCountry = "ApacheLogsView.ReportVisitCountry.rdlc";

        /// <summary>
        /// Mono sizes a tool strip text box by its text, so an empty filter box would be 0 px
        /// wide and could not be clicked; each gets the width it has under .NET.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            foreach (ToolStripTextBox box in new[] { toolStripTboxIP2, toolStripTBoxRequest2, toolStripTBoxUserAgent2,
                                                     toolStripTBoxReferer2, toolStripTBoxUser2, toolStripTBoxVHost2 })
            {
                box.TextBox.MinimumSize = new Size(100, 0);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Mono's tool strip panel ignores the strips' locations: it fills its rows once, in tab
        /// order, and a hidden strip keeps its place there, so strips overlap, fall below the panel
        /// or vanish. Under Mono the visible strips are joined again, in the set-up order, once the
        /// window is shown and whenever one is shown or hidden.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                JoinToolStrips(this, e);
            }
            base.OnShown(e);
        }

        private void JoinToolStrips(object sender, EventArgs e)
        {
            ToolStrip[] strips = { toolStripMain, toolStipFilter, toolStripRefresh, toolStripSort, toolStripAFilter };
            foreach (ToolStrip strip in strips)
            {
                strip.VisibleChanged -= JoinToolStrips;
                GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Remove(strip);
            }
            // Out of the panel, Visible is the strip's own setting.
            foreach (ToolStrip strip in strips)
            {
                if (strip.Visible)
                {
                    // A row takes a strip by its width, which the strip sets only when laid out.
                    strip.Width = strip.PreferredSize.Width;
                    GARVEDEXToolStripContainer500.TopToolStripPanel.Controls.Add(strip);
                }
                strip.VisibleChanged += JoinToolStrips;
            }
            GARVEDEXToolStripContainer500.TopToolStripPanel.PerformLayout();
        }
    }
}
