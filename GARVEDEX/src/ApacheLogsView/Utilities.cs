/*
 * Small helpers for the log viewer: GetDomain reduces a URL to its host, FreeMem reclaims memory
 * and may trim the working set, GetDataFolder builds the per-user data path, and CSVEscape
 * prepares one field for a comma-separated line. LowMemory is process-wide state read by FreeMem.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace ApacheLogsView
{
    public static class Utilities
    {
        public static volatile bool LowMemory = false;


        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool SetProcessWorkingSetSize(IntPtr procHandle, IntPtr min, IntPtr max);

        public static string GetDomain(string url)
        {
            if (string.IsNullOrEmpty(url))
                return string.Empty;

            url = url.Replace("http://www.", string.Empty);
            url = url.Replace("https://www.", string.Empty);
            url = url.Replace("http://", string.Empty);
            url = url.Replace("https://", string.Empty);

            if (url.IndexOf("://") < 7)
            {
                url = url.ToLowerInvariant();
                url = url.Replace("http://www.", string.Empty);
                url = url.Replace("https://www.", string.Empty);
                url = url.Replace("http://", string.Empty);
                url = url.Replace("https://", string.Empty);

            }

            int i = url.IndexOf('/');
            if (i < 0)
                return url;

            return url.Substring(0, i);
        }

        public static void FreeMem(bool force)
        {
            if (LowMemory)
                GC.Collect();

            if ((IntPtr.Size == 8 || LowMemory) | force)
            {
                try
                {
                    using (Process proc = Process.GetCurrentProcess())
                    {
                        // 83886080 bytes is 80 MiB; below that the working set is not trimmed,
                        // even when forced.
                        if (proc.WorkingSet64 >= 83886080)
                            // The second parameter, or the high-water mark, cannot be lower than 2043040, therefore use -1
                            SetProcessWorkingSetSize(proc.Handle, (IntPtr)(-1), (IntPtr)(-1));
                    }
                }
                catch
                {
                }
            }
        }

        public static string GetDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                GARVEDEX.Common.Info.apachelogsviewFolder);
        }

        public static string CSVEscape(string data)
        {
            if (data == null)
                return string.Empty;

            // Quotes are doubled before the comma test: a"b,c becomes a""b,c and then "a""b,c"; a
            // field with quotes but no comma is not wrapped.
            if (data.Contains("\""))
                data = data.Replace("\"", "\"\"");

            if (data.Contains(","))
                data = String.Format("\"{0}\"", data);

            return data;

        }
    }
}
