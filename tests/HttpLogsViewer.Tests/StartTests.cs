/*
 * Checks how the main program starts. A window opened through the harness comes up visible, titled
 * and locked. The /? option, run as a separate mono process, prints usage and exits with 0. The
 * DefaultConf flag makes a new window ignore settings saved on disk.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GARVEDEX.Parser;
using Xunit;

namespace HttpLogsViewer.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsLocked()
        {
            using (var h = new MainFormHarness())
            {
                Assert.True(h.Run(f => f.Visible && f.MainMenuStrip.Visible));
                Assert.Equal("http Logs Viewer", h.Run(f => f.Text));
                // A locked user: the advanced filter is off.
                Assert.False(h.Field<bool>("unlockedVersion"));
                Assert.False(h.Run(f => h.Field<ToolStripItem>("toolStripBtnAFEnabled2").Enabled));
            }
        }

        [Fact]
        public void HelpOptionPrintsUsageAndQuits()
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "httplogsview.exe") + "\" /?")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            };
            using (var p = Process.Start(psi))
            {
                // Output is read to the end before waiting, so a full pipe cannot stall the child
                // process; the wait itself is capped at 30 seconds.
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(30000));
                Assert.Equal(0, p.ExitCode);
                Assert.Contains("/default - Removes/Restores to default any configuration data and starts", output);
            }
        }

        [Fact]
        public void DefaultOptionStartsFromFreshSettings()
        {
            Prefs.CreateDataFolder();
            // Values unlike the defaults, so a window that loaded this file would show width 777
            // and topNumber 3.
            var saved = new Prefs { sizex = 777, topNumber = 3 };
            Prefs.Save(Prefs.Filename, saved);
            MainFormHarness.SetProgramField("DefaultConf", true);
            try
            {
                using (var h = new MainFormHarness())
                {
                    Assert.Equal(new Prefs().topNumber, h.Field<Prefs>("prefs").topNumber);
                    Assert.NotEqual(777, h.Run(f => f.Width));
                }
            }
            finally
            {
                // Reset even when an assert fails, so later windows load saved settings again.
                MainFormHarness.SetProgramField("DefaultConf", false);
            }
        }
    }
}
