/*
 * Static trace logger that writes only if a TextWriterTraceListener was registered when the type
 * first initialised. Info, Warn and Error share one formatter that prefixes each message with a
 * timestamp, the thread id and a level tag.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace GARVEDEX.Common
{
    /// <summary>
    /// Debug Helper class
    /// </summary>
    public static class Debug
    {
        #region Members

        private static bool m_bEnabled;

        #endregion

        #region Static functions

        /// <summary>
        /// Runs once, so a listener added after first use does not enable output. Without a
        /// TextWriterTraceListener every call is a no-op.
        /// </summary>
        static Debug() {
            if (Trace.Listeners != null)
                foreach (var i in Trace.Listeners) {
                    if (i is TextWriterTraceListener) {
                        m_bEnabled = true;
                        return;
                    }
                }
        }

        public static bool Enabled {
            get { return m_bEnabled; }
        }

        /// <summary>
        /// Outputs an informational message
        /// </summary>
        public static void Info(string msg) {
            if (m_bEnabled)
                Trace.WriteLine(GetMessage(MessageType.Info, ref msg));
        }

        /// <summary>
        /// Outputs an error message
        /// </summary>
        public static void Error(string msg) {
            if (m_bEnabled)
                Trace.WriteLine(GetMessage(MessageType.Error, ref msg));
        }

        /// <summary>
        /// Outputs a warning message
        /// </summary>
        public static void Warn(string msg) {
            if (m_bEnabled)
                Trace.WriteLine(GetMessage(MessageType.Warning, ref msg));
        }

        #endregion

        #region Other functions

        /// <summary>
        /// Error produces lines such as "&lt;time&gt; - 7 - ERROR - msg", and Info omits the tag.
        /// The "0.###" format prints an integer thread id plainly. Any unhandled type yields an
        /// empty string, which Trace.WriteLine still emits as a blank line.
        /// </summary>
        private static string GetMessage(MessageType msgType, ref string msg) {
            switch (msgType) {
                case MessageType.Info:
                    return DateTime.Now + " - " +
                           Thread.CurrentThread.ManagedThreadId.ToString("0.###") + " - " + msg;
                case MessageType.Error:
                    return DateTime.Now + " - " +
                           Thread.CurrentThread.ManagedThreadId.ToString("0.###") + " - ERROR - " + msg;
                case MessageType.Warning:
                    return DateTime.Now + " - " +
                           Thread.CurrentThread.ManagedThreadId.ToString("0.###") + " - WARNING - " + msg;
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
