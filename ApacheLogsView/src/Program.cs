/*
 * Reads the command-line switches into static flags, collects the arguments that name existing
 * files, then makes sure the data folder exists and runs the main window. A help switch prints
 * usage to a console and exits. /silent exits before anything else is set up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GARVEDEX.Common;

namespace ApacheLogsView {
    static class Program {
        public static volatile bool LowMemory=false;
		public static volatile bool ToTray=false;

        /// <summary>
        /// Stays null unless some argument is not a known switch. It can then be an empty list if
        /// none of those arguments is an existing file.
        /// </summary>
        public static List<String> filesToOpen;

        public static volatile bool DefaultConf = false;
        [DllImport("Kernel32.dll")]
        static extern bool AttachConsole(uint dwProcessId);
        [DllImport("Kernel32.dll")]
        static extern bool AllocConsole();
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeConsole();
        /// <summary>
        /// AttachConsole treats this value as "the console of the parent process".
        /// </summary>
        const uint ATTACH_PARENT_PROCESS = 0xffffffff;

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args) {
            // Set before any window is created, since the taskbar identity applies to windows made
            // afterward.
            Win32Util.SetAppUserID(Info.AppUserModelID);
            //used for http/https timestamps when download mapping configuration.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls;
            // The first assignment replaces any earlier protocol set, and each |= adds one,
            // leaving TLS 1.0, 1.1 and 1.2 enabled.
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls11;
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
			
			// Switches match case-insensitively, so "/LowMem" counts. A help switch or /silent
			// returns at once, so later arguments are never read.
			foreach (string arg in args){
				if (string.Equals(arg, "/lowmem",StringComparison.InvariantCultureIgnoreCase)){
					Utilities.LowMemory=true;
					LowMemory=true;
				}else if (string.Equals(arg, "/tray",StringComparison.InvariantCultureIgnoreCase)){
					ToTray=true;
                }
                else if (string.Equals(arg, "/silent", StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }
                else if (string.Equals(arg, "/default", StringComparison.InvariantCultureIgnoreCase)){
					DefaultConf=true;
				}else if (string.Equals(arg, "/?", StringComparison.InvariantCultureIgnoreCase) || string.Equals(arg, "/h", StringComparison.InvariantCultureIgnoreCase)||string.Equals(arg, "/help", StringComparison.InvariantCultureIgnoreCase)){
                    try
                    {
                        // Attaching lets help typed in an existing console appear there; otherwise
                        // a new console window is opened.
                        if (!AttachConsole(ATTACH_PARENT_PROCESS))
                        {
                            AllocConsole();
                        }
                    }
                    catch (EntryPointNotFoundException)
                    {
                        // No Windows console API (Mono): the help goes to the console the
                        // program already writes to.
                    }
                    catch
                    {
                        // Any other failure falls back to a fresh console.
                        AllocConsole();
                    }
                    Console.WriteLine("http Logs Viewer [ files to open ] [/tray|/lowmem|/default]");
                    Console.WriteLine();
                    Console.WriteLine("Copyright welrarex 2026 - All Rights Reserved");
                    Console.WriteLine();
                    Console.WriteLine("/lowmem - Low Memory Mode");
                    Console.WriteLine("/tray - Minimise to tray on startup");
                    Console.WriteLine("/default - Removes/Restores to default any configuration data and starts");
                    Console.WriteLine("/? or /h or /help - Shows this Help message");
                    try
                    {
                        FreeConsole();
                    }
                    catch { }
					return;
				}else{
                    if (filesToOpen == null){
                        filesToOpen = new List<string>();
                    }
                    
                    // Arguments that are neither a switch nor an existing file, such as a mistyped
                    // switch, are dropped without notice.
                    if (System.IO.File.Exists(arg))
                    {
                        filesToOpen.Add(arg);
                    }
                }
			}
			// A failure is only logged; startup goes on.
			if (!GARVEDEX.Parser.Prefs.CreateDataFolder()){
				GARVEDEX.Common.Debug.Error("Error Creating Data Folder");
			}

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until MainForm closes; the [STAThread] on Main is what WinForms requires
            // here.
            Application.Run(new MainForm());
        }
    }
}
