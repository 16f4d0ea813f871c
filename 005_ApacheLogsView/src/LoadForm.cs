using System.Drawing;
using System.Windows.Forms;

namespace ApacheLogsView
{
    /// <summary>
    /// Splash window shown on its own thread while the main window loads. It polls for the close
    /// request, so no other thread touches it.
    /// </summary>
    public class LoadForm : Form
    {
        private static volatile bool closing;
        private readonly Label label = new Label();
        private readonly Timer timer = new Timer();
        private int ticks;

        private LoadForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(360, 90);
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = GARVEDEX.Common.Info.AppName;
            Controls.Add(label);
            timer.Interval = 100;
            timer.Tick += timer_Tick;
            timer.Start();
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            if (closing)
            {
                timer.Stop();
                GARVEDEX.Common.Debug.Info(Properties.Resources.LoadForm_LoadCompleted);
                Close();
            }
            else if (++ticks == 150)
            {
                // After 15 seconds the user is told that loading takes long.
                label.Text = GARVEDEX.Common.Info.AppName + "\r\n" + Properties.Resources.LoadForm_TakingTooLong;
            }
        }

        /// <summary>
        /// Shows the splash window and runs its message loop until CloseLoadForm is called.
        /// </summary>
        public static void LoadFormShow()
        {
            if (!closing)
            {
                Application.Run(new LoadForm());
            }
        }

        /// <summary>
        /// Asks the splash window to close; it closes within a tenth of a second.
        /// </summary>
        public static void CloseLoadForm()
        {
            closing = true;
        }
    }
}
