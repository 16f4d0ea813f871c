/*
 * Drives the remote-log dialog against live FTP and SFTP servers and checks the local copy and the
 * messages it yields. Each test starts a MainFormHarness and sets its Answer to a handler from
 * Fill, then clicks the menu item that opens the dialog. The handler fills the dialog's controls
 * and presses a button. FetchAndRefresh writes the served file into HLV_REMOTE_DIR, so the test
 * can grow or shrink it between refreshes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ApacheLogsView;
using GARVEDEX.Parser;
using Xunit;

namespace HttpLogsViewer.Tests
{
    /// <summary>A test that needs the FTP and SFTP servers .ci/servers starts; skipped without them.</summary>
    public sealed class ServersFactAttribute : FactAttribute
    {
        public ServersFactAttribute()
        {
            // Only HLV_REMOTE_USER is checked; the other HLV_* variables are assumed set with it.
            if (Environment.GetEnvironmentVariable("HLV_REMOTE_USER") == null)
            {
                Skip = "no FTP/SFTP test servers: HLV_* unset (eval \"$(.ci/servers)\" starts them)";
            }
        }
    }

    /// <summary>
    /// Remote logs through File > add remote error log, against the servers on 127.0.0.1 that
    /// .ci/servers starts (HLV_* environment variables).
    /// </summary>
    public class RemoteTests
    {
        private static string Env(string name)
        {
            return Environment.GetEnvironmentVariable(name);
        }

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

        /// <summary>Fills the remote-log dialog as a user does and presses OK (or List Folder), then closes it if still open.</summary>
        private static Func<Form, bool> Fill(int protocol, string port, string pass, string path, string press = "ok_Click")
        {
            return f =>
            {
                if (!(f is FtpLog))
                {
                    // Other windows fall through to the harness, which records and closes message
                    // boxes.
                    return false;
                }
                Func<string, Control> c = n => TestEnv.Field<Control>(f, n);
                ((ComboBox)c("cbProto")).SelectedIndex = protocol;
                c("tbHost").Text = Env("HLV_FTP_HOST");
                ((NumericUpDown)c("numPort")).Value = int.Parse(port);
                c("tbUser").Text = Env("HLV_REMOTE_USER");
                c("tbPass").Text = pass;
                c("tbPath").Text = path;
                MethodInfo m = typeof(FtpLog).GetMethod(press, BindingFlags.Instance | BindingFlags.NonPublic);
                // Queued rather than run here, so this handler returns first; a message box the
                // press opens is picked up by the harness's next watch round. Close then shuts the
                // dialog if the press left it open.
                f.BeginInvoke(new Action(() => { m.Invoke(f, null); f.Close(); }));
                return true;
            };
        }

        private static void FetchAndRefresh(int protocol, string port)
        {
            string remote = RemoteLog(2);
            try
            {
                using (var h = new MainFormHarness())
                {
                    h.Answer = Fill(protocol, port, Env("HLV_REMOTE_PASS"), remote);
                    h.Click("addRemoteErrorLogToolStripMenuItem");
                    // Click has returned once the dialog was dealt with, so the log it added is
                    // already current.
                    var li = (LoggerInfo)h.Call("getCurrentLoggerInfo");
                    Assert.Equal(protocol, li.remoteInfo.Protocol);
                    // The fetched copy is kept under this run's settings folder, not at the remote
                    // path.
                    Assert.StartsWith(TestEnv.ConfigDir, li.filename);
                    Assert.Equal(2, li.loglines.Count);
                    // Refresh fetches only what the server's file gained.
                    File.AppendAllText(remote, "[Sun Dec 27 16:00:00 2015] [S5] [client 8.8.4.4] File does not exist: /b\n");
                    h.Click("toolStripRefreshNow");
                    Assert.Equal(3, li.loglines.Count);
                    // The local copy must match the served file byte for byte after the partial
                    // fetch.
                    Assert.Equal(File.ReadAllText(remote), File.ReadAllText(li.filename));
                    // A file that shrank (rotated) is fetched whole again.
                    File.WriteAllText(remote, "[Sun Dec 27 17:00:00 2015] [S5] [client 8.8.4.4] x\n");
                    h.Click("toolStripRefreshNow");
                    Assert.Equal(File.ReadAllText(remote), File.ReadAllText(li.filename));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so no served file is left behind.
                File.Delete(remote);
            }
        }

        [ServersFact]
        public void FtpRemoteErrorLog()
        {
            FetchAndRefresh(FtpLog.PROTO_FTP, Env("HLV_FTP_PORT"));
        }

        [ServersFact]
        public void SftpRemoteErrorLog()
        {
            FetchAndRefresh(FtpLog.PROTO_SFTP, Env("HLV_SFTP_PORT"));
        }

        [ServersFact]
        public void RefusalsAreToldNoLogOpens()
        {
            string failed = TestEnv.Resource("FtpLog_FailedToConnect");
            using (var h = new MainFormHarness())
            {
                h.Answer = Fill(FtpLog.PROTO_FTP, Env("HLV_FTP_PORT"), "wrong", "/x.log");
                h.Click("addRemoteErrorLogToolStripMenuItem");
                // Nothing listens on port 1.
                h.Answer = Fill(FtpLog.PROTO_SFTP, "1", Env("HLV_REMOTE_PASS"), "/x.log");
                h.Click("addRemoteErrorLogToolStripMenuItem");
                // StartsWith, as the message may carry more text after the resource string.
                Assert.Equal(2, h.Messages.FindAll(m => m.StartsWith(failed)).Count);
                // The locked edition may not browse remote folders.
                h.Answer = Fill(FtpLog.PROTO_FTP, Env("HLV_FTP_PORT"), Env("HLV_REMOTE_PASS"), "/", "listFolder");
                h.Click("addRemoteErrorLogToolStripMenuItem");
                // The lock message is the last one recorded, after the two connection failures.
                Assert.Equal(TestEnv.Resource("FtpLog_Locked"), h.Messages[h.Messages.Count - 1]);
                // None of the three attempts opened a log.
                Assert.Null(h.Call("getCurrentLoggerInfo"));
            }
        }
    }
}
