/*
 * Runs the settings-reset program end to end in a throwaway home folder. NewHome builds the
 * folder, with or without one settings file. Run starts the program under script with that HOME,
 * types the keys and collects everything it printed. Each test then checks the printed text and
 * what is left in the settings folder.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace HttpLogsViewer.Tests
{
    /// <summary>
    /// Runs ResetSettings.exe as a user would: under mono, on a terminal (script gives it one,
    /// since it reads single keys), with a home folder of its own.
    /// </summary>
    public class ResetSettingsTests
    {
        private static string Run(string home, string keys)
        {
            var exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ResetSettings.exe");
            // script -qc runs the mono command inside a pseudo-terminal and sends its transcript
            // to /dev/null, so the pipe carries only what the program itself prints.
            var psi = new ProcessStartInfo("script", "-qc \"mono '" + exe + "'\" /dev/null")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            psi.EnvironmentVariables["HOME"] = home;
            // Removed so the runner's own value is not passed on to the program; the tests look
            // for settings only under HOME/.config.
            psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (var p = Process.Start(psi))
            {
                // Gives the program time to start and wait for a key before any key is written.
                System.Threading.Thread.Sleep(1500);
                p.StandardInput.Write(keys);
                p.StandardInput.Flush();
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        private static string NewHome(bool withSettings)
        {
            var home = Path.Combine(Path.GetTempPath(), "rs" + Path.GetRandomFileName());
            var config = Path.Combine(home, ".config", "apachelogsview");
            Directory.CreateDirectory(config);
            // Exactly one file, which NoKeepsTheSettings counts with Assert.Single after answering
            // no.
            if (withSettings) File.WriteAllText(Path.Combine(config, "prefs.xml"), "<x/>");
            return home;
        }

        [Fact]
        public void YesDeletesTheSettings()
        {
            var home = NewHome(true);
            Assert.Contains("Configuration Deleted", Run(home, "y"));
            Assert.Empty(Directory.GetFiles(Path.Combine(home, ".config", "apachelogsview")));
        }

        [Fact]
        public void NoKeepsTheSettings()
        {
            var home = NewHome(true);
            Assert.Contains("Quit", Run(home, "n"));
            Assert.Single(Directory.GetFiles(Path.Combine(home, ".config", "apachelogsview")));
        }

        [Fact]
        public void EmptyFolderHasNothingToDelete()
        {
            Assert.Contains("Nothing to Delete!", Run(NewHome(false), ""));
        }
    }
}
