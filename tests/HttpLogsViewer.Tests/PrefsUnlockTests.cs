/*
 * Drives the real main window through MainFormHarness. Each test sets an Answer callback that
 * fills in whichever dialog opens, clicks a menu item by its field name, and then checks the
 * messages shown and the window's private fields, read by reflection. The Prefs tests write to the
 * real Prefs.Filename, so each one removes it and its .bak and .chk copies in a finally block. One
 * test starts the harness on a worker task because the unlock dialog opens during the form's Load,
 * before the constructor returns. Program-wide flags such as ToTray are set before the harness is
 * created and reset afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ApacheLogsView;
using GARVEDEX.Common;
using GARVEDEX.Parser;
using Xunit;
using static HttpLogsViewer.Tests.TestEnv;

namespace HttpLogsViewer.Tests
{
    /// <summary>Preferences, unlock code, About, update check and tray, through the main window.</summary>
    public class PrefsUnlockTests
    {
        /// <summary>
        /// Removes the settings file with its backup and check file. File.Delete does not throw for
        /// an absent file, so this runs however far a test got.
        /// </summary>
        private static void CleanPrefs()
        {
            foreach (string f in new[] { Prefs.Filename, Prefs.Filename + ".bak", Prefs.Filename + ".chk" })
                File.Delete(f);
        }

        [Fact]
        public void PreferencesAreSavedAndUsed()
        {
            try
            {
                using (var h = new MainFormHarness())
                {
                    // Starts true so the assertion fails if the dialog never reaches the callback.
                    bool themeOffered = true;
                    // Answer returns false for any other form. For Preferences it sets controls by
                    // their field names and closes with OK.
                    h.Answer = f =>
                    {
                        if (!(f is Preferences)) return false;
                        Field<NumericUpDown>(f, "numTop").Value = 25;
                        Field<NumericUpDown>(f, "numRefresh").Value = 45;
                        // colors[3] is the button whose colour is stored as C4xx, as the check
                        // below shows.
                        Field<Button[]>(f, "colors")[3].BackColor = Color.Purple;
                        themeOffered = Field<ComboBox>(f, "cboTheme").Enabled;
                        f.DialogResult = DialogResult.OK;
                        return true;
                    };
                    h.Click("preferencesToolStripMenuItem");
                    // A locked copy is not offered the dark theme; the refresh time is read at start.
                    Assert.False(themeOffered);
                    // Exactly one message is shown, the restart notice.
                    Assert.Equal(new[] { Resource("Preferences_RestartGARVEDEX") }, h.Messages);
                    // topNumber is copied into a private static field of Statistics, read here by
                    // reflection.
                    Assert.Equal(25, (int)typeof(MainForm).Assembly.GetType("ApacheLogsView.Statistics")
                        .GetField("topNumber", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
                    // The new colour reaches the list view's shared prefs at once.
                    Assert.Equal(Color.Purple.ToArgb(), DummyListView.prefs.C4xx.ToArgb());
                    // Reading it back from disk shows that the OK path saved it.
                    Prefs saved = Prefs.Load(Prefs.Filename);
                    Assert.Equal(25, saved.topNumber);
                    Assert.Equal(45, saved.refreshtimeout);

                    // Cancel keeps everything as it was.
                    h.Answer = f =>
                    {
                        if (!(f is Preferences)) return false;
                        Field<NumericUpDown>(f, "numTop").Value = 99;
                        f.DialogResult = DialogResult.Cancel;
                        return true;
                    };
                    h.Click("preferencesToolStripMenuItem");
                    // After Cancel, both the file and the window's prefs in memory keep 25.
                    Assert.Equal(25, Prefs.Load(Prefs.Filename).topNumber);
                    Assert.Equal(25, h.Field<Prefs>("prefs").topNumber);
                }
            }
            finally
            {
                CleanPrefs();
            }
        }

        [Fact]
        public void UnlockCodeRefusesEveryKey()
        {
            using (var h = new MainFormHarness())
            {
                // The callback reads key when it runs, so changing key between the clicks gives an
                // empty answer first and a formatted key second.
                string key = "";
                h.Answer = f =>
                {
                    if (!(f is InputForm)) return false;
                    Field<TextBox[]>(f, "boxes")[0].Text = key;
                    f.DialogResult = DialogResult.OK;
                    return true;
                };
                h.Click("unlockCodeToolStripMenuItem");
                key = "ABCD-1234-EFGH-5678";
                h.Click("unlockCodeToolStripMenuItem");
                // The empty text gets the "enter a valid code" message, and the formatted key is
                // refused as invalid.
                Assert.Equal(new[] { Resource("MainForm_Please_enter_a_valid_unlock_code"), Resource("MainForm_InvalidUnlock") }, h.Messages);
                // A refused key leaves the copy locked, with no key stored and no check file
                // written.
                Assert.False(h.Field<bool>("unlockedVersion"));
                Assert.True(string.IsNullOrEmpty(h.Field<Prefs>("prefs").Key));
                Assert.False(File.Exists(Prefs.Filename + ".chk"));
            }
        }

        [Fact]
        public async Task FailedConfigCheckAsksForTheCodeAgainAndStaysLocked()
        {
            // A saved key with a check file holding 0 makes the start-up config check fail and ask
            // for the code again.
            Directory.CreateDirectory(TestEnv.ConfigDir);
            Prefs.Save(Prefs.Filename, new Prefs { Key = "STORED-KEY" });
            File.WriteAllText(Prefs.Filename + ".chk", "0");
            try
            {
                // The unlock dialog opens in the Load handler, before the harness is handed back.
                var start = Task.Run(() => new MainFormHarness());
                InputForm ask = null;
                // Polls every 50 ms until a visible InputForm appears, or stops if the start
                // finished without one.
                while (ask == null && !start.IsCompleted)
                {
                    Thread.Sleep(50);
                    try
                    {
                        // OpenForms can change while it is enumerated from this thread, which
                        // throws InvalidOperationException; the poll just tries again.
                        ask = Application.OpenForms.OfType<InputForm>().FirstOrDefault(x => x.IsHandleCreated && x.Visible);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
                Assert.NotNull(ask);
                // The dialog belongs to the UI thread, so its fields are set through Invoke.
                ask.Invoke(new Action(() =>
                {
                    Field<TextBox[]>(ask, "boxes")[0].Text = "STORED-KEY";
                    ask.DialogResult = DialogResult.OK;
                }));
                var h = await start;
                using (h)
                {
                    // Even the stored key itself is refused: the config-check message is followed
                    // by the invalid-code one.
                    Assert.Equal(new[] { Resource("MainForm_ConfigCheck"), Resource("MainForm_InvalidUnlock") }, h.Messages);
                    // The window still shows after the refused code.
                    Assert.True(h.Run(f => f.Visible));
                    Assert.False(h.Field<bool>("unlockedVersion"));
                    // The stored key is cleared to an empty string.
                    Assert.Equal(string.Empty, h.Field<Prefs>("prefs").Key);
                }
            }
            finally
            {
                CleanPrefs();
            }
        }

        [Fact]
        public void AboutShowsTheLockedText()
        {
            using (var h = new MainFormHarness())
            {
                // About shows its text as a single message in the harness.
                h.Click("aboutToolStripMenuItem");
                string about = Assert.Single(h.Messages);
                Assert.Contains(Info.AppName, about);
                Assert.Contains(Info.CopyrightNotice, about);
                // The locked wording appears because no code was accepted.
                Assert.Contains(Resource("About_Locked"), about);
            }
        }

        [Fact]
        public void TrayStartHidesAndShowRestores()
        {
            // ToTray is set on Program before the harness is created.
            MainFormHarness.SetProgramField("ToTray", true);
            try
            {
                using (var h = new MainFormHarness())
                {
                    // Waits until the window has hidden itself, rather than checking at once.
                    h.WaitFor(() => !h.Run(f => f.Visible), "hidden to the tray");
                    // The tray icon stays visible while the window is hidden.
                    Assert.True(h.Run(f => h.Field<NotifyIcon>("notifyIcon1").Visible));
                    h.Click("showToolStripMenuItem");
                    Assert.True(h.Run(f => f.Visible));
                }
            }
            finally
            {
                // Reset so that later tests start with a normal window.
                MainFormHarness.SetProgramField("ToTray", false);
            }
        }
    }
}
