/*
 * Gives the process an explicit AppUserModelID through shell32, so the Windows shell groups its
 * windows under that ID.
 */
using System;
using System.Runtime.InteropServices;

namespace GARVEDEX.Common
{
    public static class Win32Util
    {
         [DllImport("shell32.dll", SetLastError = true)]
        static extern void SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string AppID);

        public static void SetAppUserID(string AppID)
        {
            try
            {

                // Older Windows versions lack this shell32 export; any exception from the check or
                // the call is swallowed.
                if ((Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 1)
                    || Environment.OSVersion.Version.Major > 6)
                {
                    //Window7 or later
                    SetCurrentProcessExplicitAppUserModelID(AppID);
                }

            }
            catch
            {
            }

        }
    }
}
