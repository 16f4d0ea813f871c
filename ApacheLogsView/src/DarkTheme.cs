using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ApacheLogsView
{
    /// <summary>
    /// Colours of the dark theme and the calls that give a form, its controls and its menus
    /// those colours.
    /// </summary>
    public static class DarkTheme
    {
        public static readonly Color BGColor = Color.FromArgb(32, 32, 32);
        public static readonly Color FGColor = Color.Gainsboro;

        /// <summary>
        /// Gives a window handle a visual theme of uxtheme ("DarkMode_Explorer").
        /// </summary>
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        public static extern int SetWindowTheme(System.IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        /// <summary>
        /// Colours the form and every control on it, with the tool strips and their items.
        /// </summary>
        public static void EnableDarkMode(Form form)
        {
            DarkControl(form);
        }

        /// <summary>
        /// Colours a context menu and its items.
        /// </summary>
        public static void EnableDarkTheme(ContextMenuStrip menu)
        {
            DarkItems(menu, menu.Items);
        }

        /// <summary>Back colour of the tab control and its pages.</summary>
        public static Color GetTabBackColor()
        {
            return BGColor;
        }

        /// <summary>Text colour of the tab control and its pages.</summary>
        public static Color GetTabForeColor()
        {
            return FGColor;
        }

        /// <summary>Colours a log list.</summary>
        public static void DarkListView(ListView lv)
        {
            lv.BackColor = BGColor;
            lv.ForeColor = FGColor;
        }

        private static void DarkControl(Control control)
        {
            control.BackColor = BGColor;
            control.ForeColor = FGColor;
            ToolStrip strip = control as ToolStrip;
            if (strip != null)
            {
                DarkItems(strip, strip.Items);
            }
            foreach (Control child in control.Controls)
            {
                DarkControl(child);
            }
        }

        private static void DarkItems(ToolStrip strip, ToolStripItemCollection items)
        {
            strip.BackColor = BGColor;
            strip.ForeColor = FGColor;
            foreach (ToolStripItem item in items)
            {
                item.BackColor = BGColor;
                item.ForeColor = FGColor;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null && dropDown.HasDropDownItems)
                {
                    DarkItems(dropDown.DropDown, dropDown.DropDownItems);
                }
            }
        }
    }
}
