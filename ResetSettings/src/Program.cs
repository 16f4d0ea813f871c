/*
 * Deletes the settings files of a log viewer, which are the files directly inside an
 * "apachelogsview" folder under the user's application data. Main warns if a process named
 * "httplogsview" is running, lists the files and asks for confirmation. deleteFiles then removes
 * the files with retries, and any error it passes on is reported as a single failure message.
 */
using System;
using System.IO;

namespace ResetSettings
{
    class Program
    {
        /// <summary>
        /// Files are handled in order. One file that still fails after five tries stops the loop,
        /// so later files stay and earlier deletions are kept.
        /// </summary>
        static void deleteFiles(string[] files)
        {
            foreach (string file in files)
            {
                for (int retryCount = 0; retryCount < 5;)
                {
                    try
                    {
                        // Counted before the delete so a failing attempt still uses up a try.
                        // The fifth failure is passed on to the caller.
                        retryCount++;
                        File.Delete(file);
                    }
                    catch
                    {
                        if (retryCount >= 5)
                            throw;
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    // This line is reached only after a successful delete, and it ends the retries
                    // for that file.
                    break;
                }
            }
        }

        static void Main(string[] args)
        {
            Console.WriteLine("http Logs Viewer Reset Settings");
            Console.WriteLine("===============================");
            // The warning only pauses the program: any key continues it, even with the viewer
            // still running.
            if (System.Diagnostics.Process.GetProcessesByName("httplogsview").Length > 0)
            {
                Console.WriteLine("WARNING: http Logs Viewer is currently running.");
                Console.WriteLine("Please close before continuing.");
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey();
            }

            string configDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "apachelogsview");
            // A missing folder gives an empty array, which leads to "Nothing to Delete!" rather
            // than an exception.
            string[] configFiles = Directory.Exists(configDir) ? Directory.GetFiles(configDir) : new string[0];
            if (configFiles.Length > 0)
            {
                Console.WriteLine("Sure to delete all configuration including backup? [Y/n]");
                ConsoleKeyInfo key = Console.ReadKey();
                // Enter is taken as yes, matching the capital Y shown as the default. Any other
                // key quits.
                if (key.KeyChar == 'Y' || key.KeyChar == 'y' || key.Key == ConsoleKey.Enter)
                {
                    try
                    {
                        deleteFiles(configFiles);
                        Console.WriteLine("Configuration Deleted");
                    }
                    catch
                    {
                        Console.WriteLine("Configuration Delete Failed");
                    }
                }
                else
                    Console.WriteLine("Quit");
            }
            else
                Console.WriteLine("Nothing to Delete!");
            Console.WriteLine();
        }
    }
}
