using System;


namespace GARVEDEX.Parser
{
    /// <summary>
    /// This class stores FTP server info .Such as IP,port,user,password,remote log file path etc
    /// </summary>
    [Serializable()]
    public class  RemoteInfo
    {
        /// <summary>
        /// remote server ip
        /// </summary>
        public string Host ;

        /// <summary>
        /// remote server port, ftp default port is 21
        /// </summary>
        public int Port ;

        /// <summary>
        /// remote server login user
        /// </summary>
        public string User ;

        /// <summary>
        /// remote server password
        /// </summary>
        public string Pass ;

        /// <summary>
        /// remote log file path ,usually is  like /wwwlogs/access.log, www ftp path is /access.log
        /// </summary>
        public string Path ;

        /// <summary>
        /// append to old local log, or overwrite the old one
        /// </summary>
        public int restart ;

        /// <summary>
        /// protocol ,FTPS ,SFTP,FTP etc
        /// </summary>
        public int Protocol ;

        /// <summary>
        /// SFTP private key file
        /// </summary>
        public string KeyFile;

        /// <summary>
        /// remote file modified datetime stamp
        /// </summary>
        public DateTime dtModified ;
        /// <summary>
        /// The string fields start empty rather than null, so serialized output and callers never
        /// see null. Port, restart and Protocol start at 0.
        /// </summary>
        public RemoteInfo()
        {
            Host = string.Empty;
            User = string.Empty;
            Pass = string.Empty;
            Path = string.Empty;
            KeyFile = string.Empty;
            // Starts at the Unix epoch, so any real remote modification time compares as newer.
            dtModified = new DateTime(1970, 1, 1);
        }
    }
}
