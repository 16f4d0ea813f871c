using System.Drawing;
using System.Windows.Forms;

namespace ApacheLogsView
{
    /// <summary>
    /// Splash window shown on its own thread while the main window loads.
    /// </summary>
    public class LoadForm : Form
    {
        private static readonly object sync = new object();
        private static LoadForm instance;
        private static bool closing;
        private readonly Label label = new Label();
        private System.Threading.Timer slow;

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

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            lock (sync)
            {
                if (closing)
                {
                    BeginInvoke((MethodInvoker)Close);
                    return;
                }
            }
            // After 15 seconds the user is told that loading takes long.
            slow = new System.Threading.Timer(s => BeginInvoke((MethodInvoker)(() =>
                label.Text = GARVEDEX.Common.Info.AppName + "\r\n" + Properties.Resources.LoadForm_TakingTooLong)),
                null, 15000, System.Threading.Timeout.Infinite);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (slow != null) slow.Dispose();
            GARVEDEX.Common.Debug.Info(Properties.Resources.LoadForm_LoadCompleted);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Shows the splash window and runs its message loop until CloseLoadForm is called.
        /// </summary>
        public static void LoadFormShow()
        {
            lock (sync)
            {
                if (closing)
                {
                    return;
                }
                instance = new LoadForm();
            }
            Application.Run(instance);
        }

        /// <summary>
        /// Closes the splash window from any thread; a window not yet shown closes as it loads.
        /// </summary>
        public static void CloseLoadForm()
        {
            lock (sync)
            {
                closing = true;
                if (instance != null && instance.IsHandleCreated)
                {
                    try
                    {
                        instance.BeginInvoke((MethodInvoker)instance.Close);
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Its message loop has already ended.
                    }
                }
            }
        }
    }
}
