using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ApacheLogsView;
using GARVEDEX.Parser;
using Xunit;

namespace HttpLogsViewer.Tests
{
    /// <summary>
    /// Remote logs through File > add remote error log, against the FTP and SFTP servers that
    /// .ci/servers starts on 127.0.0.1 (HLV_* environment variables).
    /// </summary>
    public class RemoteTests
    {
        private static string Env(string name)
        {
            return Environment.GetEnvironmentVariable(name);
        }

        private static readonly bool servers = Env("HLV_REMOTE_USER") != null;

        /// <summary>Writes a remote log (served from the test user's home) and returns its path.</summary>
        private static string RemoteLog(int lines)
        {
            string path = Path.Combine(Env("HLV_REMOTE_DIR"), Guid.NewGuid().ToString("N") + ".log");
            for (int i = 0; i < lines; i++)
            {
                File.AppendAllText(path, "[Sun Dec 27 15:55:3" + i + " 2015] [S5] [client 8.8.8." + i + "] File does not exist: /a\n");
            }
            return path;
        }

        /// <summary>Fills the remote-log dialog as a user does and presses OK (then closes it, if still open).</summary>
        private static Func<Form, bool> Fill(int protocol, string port, string pass, string path)
        {
            return f =>
            {
                if (!(f is FtpLog))
                {
                    return false;
                }
                Func<string, Control> c = n => (Control)typeof(FtpLog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                ((ComboBox)c("cbProto")).SelectedIndex = protocol;
                c("tbHost").Text = Env("HLV_FTP_HOST");
                ((NumericUpDown)c("numPort")).Value = int.Parse(port);
                c("tbUser").Text = Env("HLV_REMOTE_USER");
                c("tbPass").Text = pass;
                c("tbPath").Text = path;
                f.BeginInvoke(new Action(() => { ((Button)f.AcceptButton).PerformClick(); f.Close(); }));
                return true;
            };
        }

        private static void FetchAndRefresh(int protocol, string port)
        {
            if (!servers)
            {
                Console.WriteLine("RemoteTests skipped: HLV_* not set (eval \"$(.ci/servers)\" starts the servers)");
                return;
            }
            string remote = RemoteLog(2);
            using (var h = new MainFormHarness())
            {
                h.Answer = Fill(protocol, port, Env("HLV_REMOTE_PASS"), remote);
                h.Click("addRemoteErrorLogToolStripMenuItem");
                var li = (LoggerInfo)h.Call("getCurrentLoggerInfo");
                Assert.Equal(protocol, li.remoteInfo.Protocol);
                Assert.StartsWith(TestEnv.ConfigDir, li.filename);
                Assert.Equal(2, li.loglines.Count);
                // Refresh fetches only what the server's file gained.
                File.AppendAllText(remote, "[Sun Dec 27 16:00:00 2015] [S5] [client 8.8.4.4] File does not exist: /b\n");
                h.Click("toolStripRefreshNow");
                Assert.Equal(3, li.loglines.Count);
                Assert.Equal(new FileInfo(remote).Length, new FileInfo(li.filename).Length);
            }
        }

        [Fact]
        public void FtpRemoteErrorLog()
        {
            FetchAndRefresh(FtpLog.PROTO_FTP, Env("HLV_FTP_PORT"));
        }

        [Fact]
        public void SftpRemoteErrorLog()
        {
            FetchAndRefresh(FtpLog.PROTO_SFTP, Env("HLV_SFTP_PORT"));
        }

        [Fact]
        public void WrongLoginOrServerIsToldNoLogOpens()
        {
            if (!servers)
            {
                Console.WriteLine("RemoteTests skipped: HLV_* not set (eval \"$(.ci/servers)\" starts the servers)");
                return;
            }
            string failed = (string)typeof(MainForm).Assembly.GetType("ApacheLogsView.Properties.Resources")
                .GetProperty("FtpLog_FailedToConnect", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            using (var h = new MainFormHarness())
            {
                h.Answer = Fill(FtpLog.PROTO_FTP, Env("HLV_FTP_PORT"), "wrong", RemoteLog(1));
                h.Click("addRemoteErrorLogToolStripMenuItem");
                // Nothing listens on port 1.
                h.Answer = Fill(FtpLog.PROTO_SFTP, "1", Env("HLV_REMOTE_PASS"), "/x.log");
                h.Click("addRemoteErrorLogToolStripMenuItem");
                Assert.Equal(2, h.Messages.FindAll(m => m.StartsWith(failed)).Count);
                Assert.Null(h.Call("getCurrentLoggerInfo"));
            }
        }
    }
}
