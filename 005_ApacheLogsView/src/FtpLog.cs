using System;
using System.Windows.Forms;

namespace ApacheLogsView
{
    // GAP(6): the remote-log dialog.
    public class FtpLog : Form
    {
        public string User, Pass, Host, FullPath, KeyFile;
        public int Port, Protocol;

        public FtpLog(bool locked, bool accessLog)
        {
            throw new NotImplementedException("GAP(6)");
        }
    }

    // GAP(6): shows RemoteFileVerbose.Instance.Lines.
    public class FtpLogVerbose : Form
    {
        public FtpLogVerbose()
        {
            throw new NotImplementedException("GAP(6)");
        }
    }
}
