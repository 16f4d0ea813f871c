/*
 * Wraps one remote directory entry from either an FTP or an SFTP listing, so callers can ask for
 * file status, full path and display name without knowing the protocol. It also keeps a single
 * shared, timestamped message log whose size is bounded.
 */
using Renci.SshNet.Sftp;
using System;
using System.Collections.Generic;
using System.Net.FtpClient;

namespace ApacheLogsView
{
    public class RemoteFileItemContainer
    {
        /// <summary>
        /// Each constructor sets only one of these; every member checks the FTP field first and
        /// otherwise uses the SFTP one.
        /// </summary>
        public FtpListItem ftpLI;
        public ISftpFile sftpLI;

        public RemoteFileItemContainer(FtpListItem f)
        {
            this.ftpLI = f;
        }
        public RemoteFileItemContainer(ISftpFile f)
        {
            this.sftpLI = f;
        }

        public bool IsFile
        {
            get
            {
                if (ftpLI != null)
                    return ftpLI.Type == FtpFileSystemObjectType.File;
                // SFTP symbolic links are reported as not files before the regular-file test.
                if (sftpLI.IsSymbolicLink)
                    return false;
                return sftpLI.IsRegularFile;
            }
        }
        public string FullName
        {
            get
            {
                if (ftpLI != null)
                    return ftpLI.FullName;
                return sftpLI.FullName;
            }
        }
        public override string ToString()
        {
            if (ftpLI != null)
                return ftpLI.Name;
            return sftpLI.Name;
        }
    }

    public class RemoteFileVerbose
    {
        private static RemoteFileVerbose _Instance = new RemoteFileVerbose();
        public static RemoteFileVerbose Instance { get { return _Instance; } }

        private List<String> lines = new List<string>();

        private RemoteFileVerbose()
        { }

        public void AppendLine(string m)
        {
            lock(lines)
            {
                // Once 201 lines are held, the next call empties the list before adding, so it
                // never exceeds 201 entries.
                if (lines.Count > 200)
                    lines.Clear();
                // "G" formats the timestamp as the current culture's short date and long time.
                lines.Add(DateTime.Now.ToString("G") + " " + m);
            }
        }

        public List<String> Lines { get { return lines; } }
    }
}
