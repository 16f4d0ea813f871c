using System;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    // GAP(9)
    public class Preferences : Form
    {
        public static Prefs ShowPrefForm(Prefs prefs, bool store, bool unlocked)
        {
            throw new NotImplementedException("GAP(9)");
        }
    }
}
