using System;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    // GAP(5)
    public class LogLineColors : Form
    {
        public static DialogResult ShowHighlightColorDialog(ref HighlightColorCriteriaList list, bool unlocked)
        {
            throw new NotImplementedException("GAP(5)");
        }
    }
}
