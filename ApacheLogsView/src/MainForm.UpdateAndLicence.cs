using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ApacheLogsView.Properties;
using GARVEDEX.Common;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        /// <summary>
        /// Runs on its own thread at start when prefs.checkupdates is set. When the IP database on
        /// the web (db.txt of the web folder) is newer than the one in the data folder, offers to
        /// download it there. Without web access the failure is only logged.
        /// </summary>
        private void checkupdate()
        {
            try
            {
                string current = GeoIPUpdate.GetCurrentVersion();
                string web = (GeoIPUpdate.GetWebVersion() ?? string.Empty).Trim();
                if (web.Length == 0 || string.CompareOrdinal(web, current) <= 0)
                {
                    return;
                }
                DialogResult answer = (DialogResult)Invoke(new Func<DialogResult>(delegate
                {
                    return MessageBox.Show(this, Resources.MainForm_ANewVersion + "\r\n" + Resources.MainForm_DoDownload,
                        Resources.MainForm_Update, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }));
                if (answer != DialogResult.Yes)
                {
                    return;
                }
                string db = Path.Combine(Utilities.GetDataFolder(), ConfigKey.MmdbName);
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(Info.HomepageURL + "/doc/" + Info.DBWebFolder + "/" + ConfigKey.MmdbName, db + ".tmp");
                }
                File.Copy(db + ".tmp", db, true);
                File.Delete(db + ".tmp");
                GeoIPUpdate.SetCurrentVersion(web);
                Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_UpdateComplete, Resources.MainForm_Update);
            }
            catch (Exception ex)
            {
                Debug.Error("Check update: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on its own thread for an unlocked copy only: asks the licence server whether the
        /// stored key still holds and writes its answer beside the prefs; "0" makes the next start
        /// ask for the unlock code again (MainForm_Load).
        /// </summary>
        private void callHome()
        {
            try
            {
                bool valid = LicenceServer.Check(prefs.InstallID, KeyDE.DecodeKey(prefs.Key));
                File.WriteAllText(Prefs.Filename + ".chk", valid ? "1" : "0");
            }
            catch (Exception ex)
            {
                Debug.Error(Resources.MainForm_LicKeyError + " " + ex.Message);
            }
        }

        /// <summary>
        /// Opens a web address in the browser. Under Mono with no browser set up (no xdg-open)
        /// Process.Start throws, and an exception left in a click handler ends the program there;
        /// the address is shown instead.
        /// </summary>
        internal static void OpenUrl(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                Debug.Error("Open " + url + ": " + ex.Message);
                MessageBox.Show(ex.Message + "\r\n" + url, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text = AppInfo.GetTitle() + "\r\n" + Info.CopyrightNotice;
            if (!unlockedVersion)
            {
                text += "\r\n\r\n" + Resources.About_Locked;
            }
            MessageBox.Show(this, text, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Asks for the unlock code and checks it with KeyDE. Only a key that passes is stored; the
        /// check file then waits for the licence server (callHome at the next start).
        /// </summary>
        private void unlockCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string key = InputForm.ShowInputForm(Resources.MainForm_UnlockCode, Resources.MainForm_Please_enter_a_valid_unlock_code, prefs.Key);
            if (key == null)
            {
                return;
            }
            if (key.Trim().Length == 0)
            {
                MessageBox.Show(this, Resources.MainForm_Please_enter_a_valid_unlock_code, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            bool valid;
            try
            {
                valid = KeyDE.CheckKey(KeyDE.DecodeKey(key));
            }
            catch (Exception)
            {
                MessageBox.Show(this, Resources.MainForm_Error_in_Unlock_code_Please_enter_valid, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!valid)
            {
                MessageBox.Show(this, Resources.MainForm_InvalidUnlock, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            prefs.Key = key;
            Prefs.Save(Prefs.Filename, prefs);
            File.WriteAllText(Prefs.Filename + ".chk", "1");
            unlockedVersion = true;
            UnLockGARVEDEX(true);
            lbStatusStripNotify.Text = Resources.MainForm_Welcome + " http Logs Viewer";
            MessageBox.Show(this, Resources.MainForm_Thankyou_for_your_purchase, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
