using System;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        // GAP(6): remote logs.
        /// <summary>Path of the local copy of a remote log.</summary>
        private string remoteLocalFile(RemoteInfo ri)
        {
            throw new NotImplementedException("GAP(6)");
        }

        /// <summary>Brings li.filename (the local copy) up to date with li.remoteInfo.</summary>
        private bool fetchRemoteLog(LoggerInfo li)
        {
            throw new NotImplementedException("GAP(6)");
        }
    }
}
