/*
 * Reports whether the current process runs with a package identity by calling kernel32's
 * GetCurrentPackageFamilyName through Win32API and mapping its return code to a bool. Only a
 * success code with a non-zero length and a non-blank name gives true; every other code, and any
 * exception, gives false after a Trace line.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace GARVEDEX.WinStore
{
    public static class IsStoreApp
    {
        public static bool IsWindowsStoreApp
        {
            get
            {
                // Major version 5 or lower returns false without calling into kernel32.
                if (Environment.OSVersion.Version.Major <= 5)
                {
                    return false;
                }

                try
                {
                    Trace.WriteLine("IsWindowsStoreApp::Check");
                    // The length is in and out: it passes the buffer size in characters and
                    // receives the count written or needed.
                    uint length = 100;
                    string name = new string('\0', (int)length);
                    int result = Win32API.GetCurrentPackageFamilyName(ref length, name);
                    Trace.WriteLine("IsWindowsStoreApp::OK");
                    if (result == Win32API.APPMODEL_ERROR_NO_PACKAGE)
                    {
                        Trace.WriteLine("IsWindowsStoreApp::App not running from Windows Store");
                        return false;
                    }

                    if (result == Win32API.ERROR_INSUFFICIENT_BUFFER)
                    {
                        Trace.WriteLine("IsWindowsStoreApp::Buffer Issue");
                        return false;
                    }

                    if (result == Win32API.ERROR_SUCCESS)
                    {
                        // Success with a length of 0 logs "Empty" and returns false.
                        if (length > 0)
                        {
                            if (string.IsNullOrWhiteSpace(name))
                            {
                                Trace.WriteLine("IsWindowsStoreApp::Empty App Name");
                                return false;
                            }
                            // Trailing null characters are trimmed only for the trace output.
                            Trace.WriteLine(name.TrimEnd('\0'));
                        }
                        else
                        {
                            Trace.WriteLine("IsWindowsStoreApp::Empty");
                            return false;
                        }
                        return true;
                    }
                    Trace.WriteLine("IsWindowsStoreApp::Error " + result);
                    return false;
                }
                catch (Exception ex)
                {
                    // Any failure of the native call, such as a missing entry point, is logged by
                    // message and reported as false.
                    Trace.WriteLine("IsWindowsStoreApp::" + ex.Message);
                    return false;
                }
            }
        }
    }

    class Win32API
    {
        /// <summary>
        /// These are Win32 return codes; the int result widens to long when compared with them.
        /// </summary>
        public const long APPMODEL_ERROR_NO_PACKAGE = 15700L;
        public const long ERROR_INSUFFICIENT_BUFFER = 122L;
        public const long ERROR_SUCCESS = 0L;

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int GetCurrentPackageFamilyName(ref uint packageFamilyNameLength, [MarshalAs(UnmanagedType.LPWStr)] string packageFamilyName);
    }
}
