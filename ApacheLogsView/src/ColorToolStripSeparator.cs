using System.Drawing;
using System.Windows.Forms;

namespace ApacheLogsView
{
    /// <summary>
    /// A tool strip separator drawn in its own BackColor and ForeColor, so it follows the dark
    /// theme like the rest of the strip.
    /// </summary>
    public class ColorToolStripSeparator : ToolStripSeparator
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(BackColor))
            using (Pen pen = new Pen(ForeColor))
            {
                e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
                if (IsOnDropDown)
                {
                    e.Graphics.DrawLine(pen, 4, Height / 2, Width - 4, Height / 2);
                }
                else
                {
                    e.Graphics.DrawLine(pen, Width / 2, 4, Width / 2, Height - 4);
                }
            }
        }
    }
}
