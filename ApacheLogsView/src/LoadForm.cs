using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ApacheLogsView
{
    /// <summary>
    /// Splash window shown on its own thread while the main window loads. Its thread handles only
    /// its own window's events while it waits (under Mono a window is drawn only from its events);
    /// it runs no message loop of its own.
    /// </summary>
    public class LoadForm : Form
    {
        private static readonly ManualResetEvent closing = new ManualResetEvent(false);
        private readonly Label label = new Label();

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
        }

        /// <summary>
        /// Shows the splash window until CloseLoadForm is called.
        /// </summary>
        public static void LoadFormShow()
        {
            if (closing.WaitOne(0))
            {
                return;
            }
            using (LoadForm form = new LoadForm())
            {
                form.Show();
                // After 15 seconds the user is told that loading takes long.
                DateTime tooLong = DateTime.Now.AddSeconds(15);
                while (!closing.WaitOne(50))
                {
                    if (DateTime.Now > tooLong && form.label.Text == GARVEDEX.Common.Info.AppName)
                    {
                        form.label.Text = GARVEDEX.Common.Info.AppName + "\r\n" + Properties.Resources.LoadForm_TakingTooLong;
                    }
                    Application.DoEvents();
                }
                form.Close();
            }
            GARVEDEX.Common.Debug.Info(Properties.Resources.LoadForm_LoadCompleted);
        }

        /// <summary>
        /// Closes the splash window from any thread; a window not yet shown is never shown.
        /// </summary>
        public static void CloseLoadForm()
        {
            closing.Set();
        }
    }
}
