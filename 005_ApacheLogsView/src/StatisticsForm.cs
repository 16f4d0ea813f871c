using System;
using System.Windows.Forms;

namespace ApacheLogsView
{
    // GAP(8)
    public class StatisticsForm : Form
    {
        public static void ShowStatistics(string title, string text, int[] widths, object data, bool b)
        {
            throw new NotImplementedException("GAP(8)");
        }
    }
}
