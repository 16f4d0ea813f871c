/*
 * Tracks the geolocation database version and checks that the database files are present. The
 * installed version is one line in db.txt inside the same per-user folder that
 * Utilities.GetDataFolder returns. The published version is downloaded as text, either blocking or
 * asynchronously, so a caller can compare the two strings.
 */
using System;
using System.IO;
using System.Net;

namespace GARVEDEX.Common
{
   public static class GeoIPUpdate
    {
        private const string apachelogsviewFolder = Info.apachelogsviewFolder;


        public static string GetCurrentVersion()
        {
            string fileVersion = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), apachelogsviewFolder), "db.txt");
            // Returned when db.txt does not exist; an existing empty file makes ReadLine return
            // null instead.
            string currentVersion = "00000000";
            if (File.Exists(fileVersion))
            {
                using (StreamReader sr = new StreamReader(fileVersion))
                {
                   currentVersion=sr.ReadLine();
                }
            }
            return currentVersion;
        }

        public static void SetCurrentVersion(string  ver)
        {
            string fileVersion = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), apachelogsviewFolder), "db.txt");
            if (File.Exists(fileVersion))
                File.Delete(fileVersion);

            // StreamWriter does not create directories, so the data folder must already exist; the
            // version is written without a trailing newline.
            using (StreamWriter sw = new StreamWriter(fileVersion))
            {
                sw.Write(ver);
            }
        }

        public static string GetWebVersion()
        {
            string webResult;
            using (var wc = new WebClient())
            {
                webResult = wc.DownloadString("http://www.product.example/doc/db7/db.txt");

            }
            return webResult;
        }

        public static WebClient GetWebVersion(DownloadStringCompletedEventHandler completed)
        {
            
            WebClient wc = new WebClient();
            wc.DownloadStringCompleted += completed;
            wc.DownloadStringAsync(new Uri("http://www.product.example/doc/db7/db.txt"));
            // The caller owns the returned WebClient and can cancel or dispose it; the result or
            // error arrives through completed.
            return wc;
        }

        public static bool DBExists()
        {
            string fileDB = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), apachelogsviewFolder), "GeoLite2-City.mmdb");
            // A city database in the data folder is enough on its own; otherwise both the city and
            // country files must sit beside the executable.
            if (!File.Exists(fileDB))
            {
                string exeFolder = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                fileDB = Path.Combine(exeFolder, "GeoLite2-City.mmdb");
                string fileDBCountry = Path.Combine(exeFolder, "GeoLite2-Country.mmdb");
                if (!File.Exists(fileDB))
                    return false;
                if (!File.Exists(fileDBCountry))
                    return false;
            }
            return true;
        }
    }
}
