using System;
using System.Collections.Generic;
using System.Text;

namespace ApacheLogsView
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void copyRequestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<GARVEDEX.Parser.LogLine> llst = getActiveLogLineList_Filtered();
            if (llst == null) return;
            StringBuilder sb = new StringBuilder();
            foreach (GARVEDEX.Parser.LogLine logLine in llst)
            {
                sb.AppendLine(logLine.Request);
            }
            ClipboardCopy(this, sb.ToString());
        }

        private void copyUserAgentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<GARVEDEX.Parser.LogLine> llst = getActiveLogLineList_Filtered();
            if (llst == null) return;
            StringBuilder sb = new StringBuilder();
            foreach (GARVEDEX.Parser.LogLine logLine in llst)
            {
                sb.AppendLine(logLine.UserAgent);
            }
            ClipboardCopy(this, sb.ToString());
        }

        private void copyReferersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<GARVEDEX.Parser.LogLine> llst = getActiveLogLineList_Filtered();
            if (llst == null) return;
            StringBuilder sb = new StringBuilder();
            foreach (GARVEDEX.Parser.LogLine logLine in llst)
            {
                sb.AppendLine(logLine.Referrer);
            }
            ClipboardCopy(this, sb.ToString());
        }
    }
}
