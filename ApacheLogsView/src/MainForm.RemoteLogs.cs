using System;
using System.IO;
using System.Net.FtpClient;
using GARVEDEX.Parser;
using Renci.SshNet;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        /// <summary>Path of the local copy of a remote log, in the data folder.</summary>
        private string remoteLocalFile(RemoteInfo ri)
        {
            return Path.Combine(Utilities.GetDataFolder(),
                ri.Host.Replace(':', '_') + "_" + ri.Port + "_" + GetDirectoryPrefix(ri.Path) + Path.GetFileName(ri.Path));
        }

        /// <summary>
        /// Brings li.filename (the local copy) up to date with li.remoteInfo: only what was added
        /// when the remote file grew, the whole file again when it shrank. False when it failed
        /// (the reason is in the FTP messages).
        /// </summary>
        private bool fetchRemoteLog(LoggerInfo li)
        {
            RemoteInfo ri = li.remoteInfo;
            try
            {
                string pass = StringCipher.Decrypt(ri.Pass, "PASSPHRASE_PLACEHOLDER");
                Directory.CreateDirectory(Path.GetDirectoryName(li.filename));
                long local = File.Exists(li.filename) ? new FileInfo(li.filename).Length : 0;
                if (ri.Protocol == FtpLog.PROTO_SFTP)
                {
                    using (SftpClient sftp = FtpLog.SftpConnect(ri.Host, ri.Port, ri.User, pass, ri.KeyFile))
                    {
                        long start = remoteStart(li, sftp.Get(ri.Path).Length, local);
                        if (start >= 0)
                            using (Stream rs = sftp.OpenRead(ri.Path))
                            {
                                rs.Seek(start, SeekOrigin.Begin);
                                saveRemote(li, rs, start);
                            }
                    }
                }
                else
                {
                    using (FtpClient ftp = FtpLog.FtpConnect(ri.Host, ri.Port, ri.User, pass, ri.Protocol))
                    {
                        long size = ftp.GetFileSize(ri.Path);
                        if (size < 0)
                            throw new FileNotFoundException(Properties.Resources.FtpLog_FailedVerifyFile + " " + ri.Path);
                        long start = remoteStart(li, size, local);
                        if (start >= 0)
                            using (Stream rs = ftp.OpenRead(ri.Path, start))
                                saveRemote(li, rs, start);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                RemoteFileVerbose.Instance.AppendLine(ri.Host + " " + ri.Path + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>Offset to download from: the local length when the remote file grew, 0 when it shrank, -1 when unchanged.</summary>
        private static long remoteStart(LoggerInfo li, long remoteSize, long localSize)
        {
            if (remoteSize == localSize && File.Exists(li.filename))
            {
                RemoteFileVerbose.Instance.AppendLine(li.remoteInfo.Path + ": nothing new");
                return -1;
            }
            return remoteSize > localSize ? localSize : 0;
        }

        private static void saveRemote(LoggerInfo li, Stream rs, long start)
        {
            using (FileStream fs = new FileStream(li.filename, start == 0 ? FileMode.Create : FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                rs.CopyTo(fs);
                RemoteFileVerbose.Instance.AppendLine(li.remoteInfo.Path + ": " + (fs.Length - start) + " bytes from offset " + start);
            }
            // A copy written anew is read again from its start.
            if (start == 0)
                li.log_position = 0;
        }
    }
}
