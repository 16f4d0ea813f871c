/*
 * Collects a server, port, login, protocol and optional SFTP key file, connects with FtpClient or
 * SftpClient, lets the user browse a folder into a list, and on OK checks that the chosen path is
 * a regular file before copying the settings into the public fields. At most one of the ftp and
 * sftp clients is held at a time. Connected tests either one, and disconnect disposes both and
 * resets the connect button, so a protocol change or closing the form ends the session. Connection
 * steps and errors are appended to RemoteFileVerbose.Instance, whose lines FtpLogVerbose copies
 * under a lock when asked. FtpConnect and SftpConnect are static and internal, so they can be
 * called without an instance of the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.FtpClient;
using System.Net.Security;
using System.Windows.Forms;
using ApacheLogsView.Properties;
using Renci.SshNet;

namespace ApacheLogsView
{
    /// <summary>
    /// The remote-log dialog: server, login and protocol, then a remote file picked from the folder
    /// listing or typed by hand. The locked edition may not browse remote folders: it types the path.
    /// </summary>
    public class FtpLog : Form
    {
        // RemoteInfo.Protocol values: the order of the protocol list.
        public const int PROTO_FTP = 0, PROTO_FTPS = 1, PROTO_SFTP = 2;
        /// <summary>
        /// Indexed by the protocol combo's SelectedIndex, so the order must match PROTO_* and the
        /// combo's items. FTP and explicit FTPS both use 21, and SFTP uses 22.
        /// </summary>
        private static readonly int[] defaultPorts = { 21, 21, 22 };

        /// <summary>
        /// Set only by ok_Click, just before DialogResult becomes OK. After Cancel they keep their
        /// defaults (null or 0). KeyFile is empty unless SFTP was chosen.
        /// </summary>
        public string User, Pass, Host, FullPath, KeyFile;
        public int Port, Protocol;

        /// <summary>
        /// When true, listFolder refuses to browse, and the user must type the full remote path.
        /// </summary>
        private readonly bool locked;
        private readonly TextBox tbHost, tbUser, tbPass, tbKey, tbPath;
        private readonly NumericUpDown numPort;
        private readonly ComboBox cbProto;
        private readonly Button btnConnect;
        private readonly ListBox lbFiles;
        /// <summary>
        /// At most one of these is non-null. Both null means no session.
        /// </summary>
        private FtpClient ftp;
        private SftpClient sftp;

        /// <summary>
        /// accessLog only picks the window title. locked is kept for the browse checks.
        /// </summary>
        public FtpLog(bool locked, bool accessLog)
        {
            this.locked = locked;
            Text = accessLog ? Resources.FtpLog_TitleAccess : Resources.FtpLog_TitleError;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(440, 420);

            tbHost = field<TextBox>("Host", 12, 220);
            numPort = new NumericUpDown();
            numPort.Minimum = 1;
            numPort.Maximum = 65535;
            // 21 matches the initial FTP selection. Later values come from defaultPorts when the
            // protocol changes.
            numPort.Value = 21;
            numPort.SetBounds(360, 12, 68, 20);
            label("Port", 324, 15);
            Controls.Add(numPort);
            tbUser = field<TextBox>("User", 40, 160);
            tbPass = field<TextBox>("Password", 68, 160);
            tbPass.UseSystemPasswordChar = true;
            cbProto = field<ComboBox>("Protocol", 96, 100);
            cbProto.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProto.Items.AddRange(new object[] { "FTP", "FTPS", "SFTP" });
            // Selected before the handler is attached, because the handler calls disconnect, which
            // uses lbFiles and btnConnect, and those are not created yet.
            cbProto.SelectedIndex = PROTO_FTP;
            cbProto.SelectedIndexChanged += cbProto_SelectedIndexChanged;
            tbKey = field<TextBox>("SFTP key file", 124, 300);
            // The key box and its browse button are usable only while SFTP is selected. The
            // EnabledChanged handler below keeps the button in step with the box.
            tbKey.Enabled = false;
            Button btnKey = button("...", 398, 123, 30, delegate
            {
                OpenFileDialog ofd = new OpenFileDialog();
                if (ofd.ShowDialog(this) == DialogResult.OK) tbKey.Text = ofd.FileName;
            });
            btnKey.Enabled = false;
            tbKey.EnabledChanged += delegate { btnKey.Enabled = tbKey.Enabled; };
            // One button toggles. It disconnects when a client is held; otherwise it connects and,
            // unless locked, lists the folder in the path box right away.
            btnConnect = button(Resources.FtpLog_Connect, 96, 152, 120, delegate
            {
                if (Connected) { disconnect(); }
                else if (connect() && !locked) { listFolder(); }
            });
            tbPath = field<TextBox>("Remote file", 184, 220);
            tbPath.Text = "/";
            // Connects first if needed. When locked, it goes straight to listFolder, which shows
            // the locked message without connecting.
            button(Resources.FtpLog_ListFolder, 320, 183, 108, delegate { if (locked || Connected || connect()) listFolder(); });
            lbFiles = new ListBox();
            lbFiles.SetBounds(12, 214, 416, 160);
            // A single click copies only files into the path box. Folders are entered by
            // double-click.
            lbFiles.SelectedIndexChanged += delegate
            {
                RemoteFileItemContainer item = lbFiles.SelectedItem as RemoteFileItemContainer;
                if (item != null && item.IsFile) tbPath.Text = item.FullName;
            };
            // Double-click on a file accepts it just as the OK button would. On a folder, it puts
            // the folder's path in the box and lists it.
            lbFiles.DoubleClick += delegate
            {
                RemoteFileItemContainer item = lbFiles.SelectedItem as RemoteFileItemContainer;
                if (item == null) return;
                tbPath.Text = item.FullName;
                if (item.IsFile) ok_Click();
                else listFolder();
            };
            Controls.Add(lbFiles);
            // As AcceptButton, Enter in any text box runs ok_Click.
            AcceptButton = button(Resources.FtpLog_OpenRemoteAccessLog, 237, 385, 110, delegate { ok_Click(); });
            // Cancel closes without setting the public fields. OnFormClosed still disposes any
            // open client.
            CancelButton = button("Cancel", 353, 385, 75, delegate { DialogResult = DialogResult.Cancel; });
            if (MainForm.DarkMode) DarkTheme.EnableDarkMode(this);
        }

        /// <summary>
        /// Puts a caption at x 12 and the control at x 96 on row y. The caption is 3 px lower so it
        /// lines up with the control's text.
        /// </summary>
        private T field<T>(string label, int y, int width) where T : Control, new()
        {
            this.label(label, 12, y + 3);
            T c = new T();
            c.SetBounds(96, y, width, 20);
            Controls.Add(c);
            return c;
        }

        private void label(string text, int x, int y)
        {
            Label l = new Label();
            l.Text = text;
            l.AutoSize = true;
            l.Location = new Point(x, y);
            Controls.Add(l);
        }

        private Button button(string text, int x, int y, int width, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.SetBounds(x, y, width, 23);
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        /// <summary>
        /// True while a client object is held. A field is set only after that client's Connect call
        /// returned.
        /// </summary>
        private bool Connected { get { return ftp != null || sftp != null; } }

        /// <summary>
        /// Any protocol change drops the session and its listing and resets the port to that
        /// protocol's default, replacing a port typed by hand. For example, FTP to SFTP sets 22 and
        /// enables the key box.
        /// </summary>
        private void cbProto_SelectedIndexChanged(object sender, EventArgs e)
        {
            disconnect();
            numPort.Value = defaultPorts[cbProto.SelectedIndex];
            tbKey.Enabled = cbProto.SelectedIndex == PROTO_SFTP;
        }

        private void message(string text)
        {
            MessageBox.Show(this, text, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private bool connect()
        {
            // The host is trimmed both for this check and for the connection. The user name and
            // password are used exactly as typed.
            if (tbHost.Text.Trim().Length == 0)
            {
                message(Resources.FtpLog_EnterHost);
                return false;
            }
            if (tbUser.Text.Length == 0)
            {
                message(Resources.FtpLog_EmptyUser);
                return false;
            }
            // With an SFTP key file the password is the key's passphrase and may be empty.
            if (tbPass.Text.Length == 0 && (cbProto.SelectedIndex != PROTO_SFTP || tbKey.Text.Length == 0))
            {
                message(Resources.FtpLog_EmptyPass);
                return false;
            }
            // The wait cursor is restored in finally, whether the connection succeeds or throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                // Only the selected protocol's client is created. The field is assigned only when
                // the connect call returns, so after an exception both stay null.
                if (cbProto.SelectedIndex == PROTO_SFTP)
                    sftp = SftpConnect(tbHost.Text.Trim(), (int)numPort.Value, tbUser.Text, tbPass.Text, tbKey.Text);
                else
                    ftp = FtpConnect(tbHost.Text.Trim(), (int)numPort.Value, tbUser.Text, tbPass.Text, cbProto.SelectedIndex);
            }
            catch (Exception ex)
            {
                // The failure is traced and shown, and false tells callers to skip listing or
                // verifying.
                RemoteFileVerbose.Instance.AppendLine(tbHost.Text.Trim() + ": " + ex.Message);
                message(Resources.FtpLog_FailedToConnect + Environment.NewLine + ex.Message);
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The label flips to Disconnect only after a successful connect.
            btnConnect.Text = Resources.FtpLog_Disconnect;
            return true;
        }

        private void disconnect()
        {
            // Dispose, then clear both fields so Connected turns false and no entries from the
            // closed session stay listed.
            if (ftp != null) ftp.Dispose();
            if (sftp != null) sftp.Dispose();
            ftp = null;
            sftp = null;
            lbFiles.Items.Clear();
            btnConnect.Text = Resources.FtpLog_Connect;
        }

        /// <summary>
        /// Closing the form by any route ends the session. The public fields keep settings, not a
        /// client.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            disconnect();
            base.OnFormClosed(e);
        }

        /// <summary>Lists the folder named in the path box; the locked edition may not browse.</summary>
        private void listFolder()
        {
            if (locked)
            {
                message(Resources.FtpLog_Locked);
                return;
            }
            // An empty path box lists the root "/". Otherwise the trimmed text is used as the
            // folder.
            string folder = tbPath.Text.Trim().Length == 0 ? "/" : tbPath.Text.Trim();
            RemoteFileVerbose.Instance.AppendLine("Listing " + folder);
            try
            {
                // Cleared before the request, so after a failure the list is empty rather than
                // showing the previous folder.
                lbFiles.Items.Clear();
                // The "." and ".." entries are dropped from SFTP listings, while FTP listings are
                // used as returned. This point is reached only after a client is held, so ftp is
                // set whenever sftp is not.
                if (sftp != null)
                    lbFiles.Items.AddRange(sftp.ListDirectory(folder).Where(f => f.Name != "." && f.Name != "..")
                        .Select(f => new RemoteFileItemContainer(f)).ToArray());
                else
                    lbFiles.Items.AddRange(ftp.GetListing(folder).Select(f => new RemoteFileItemContainer(f)).ToArray());
            }
            catch (Exception ex)
            {
                RemoteFileVerbose.Instance.AppendLine(ex.Message);
                message(Resources.FtpLog_Failedlistfoldercontents + Environment.NewLine + ex.Message);
            }
        }

        private void ok_Click()
        {
            // A path that is empty or ends in "/" is taken as a folder and refused. The message
            // asks to pick from the list only when browsing is possible (connected and not
            // locked); otherwise it asks for a typed path.
            string path = tbPath.Text.Trim();
            if (path.Length == 0 || path.EndsWith("/"))
            {
                message(Connected && !locked ? Resources.FtpLog_SelectRemoteFileFirst : Resources.FtpLog_PleaseEnterManualPath);
                return;
            }
            // Connects on demand, so a locked user who typed a path can open it without pressing
            // Connect.
            if (!Connected && !connect()) return;
            bool isFile;
            try
            {
                // For SFTP, the path must exist and be a regular file. For FTP, a negative size
                // counts as no file. Any exception also counts as no file.
                isFile = sftp != null ? sftp.Exists(path) && sftp.Get(path).IsRegularFile : ftp.GetFileSize(path) >= 0;
            }
            catch (Exception ex)
            {
                RemoteFileVerbose.Instance.AppendLine(ex.Message);
                isFile = false;
            }
            if (!isFile)
            {
                message(Resources.FtpLog_FailedVerifyFile + Environment.NewLine + path);
                return;
            }
            // Read from the controls only after the check, so the fields describe the session that
            // verified the file.
            Host = tbHost.Text.Trim();
            Port = (int)numPort.Value;
            User = tbUser.Text;
            Pass = tbPass.Text;
            Protocol = cbProto.SelectedIndex;
            // The key file is stored only for SFTP, so text left in the disabled box is not
            // carried over.
            KeyFile = Protocol == PROTO_SFTP ? tbKey.Text : string.Empty;
            FullPath = path;
            DialogResult = DialogResult.OK;
        }

        /// <summary>Logs in over FTP or explicit FTPS; the caller disposes the client.</summary>
        internal static FtpClient FtpConnect(string host, int port, string user, string pass, int protocol)
        {
            RemoteFileVerbose.Instance.AppendLine("Connecting to " + host + ":" + port + (protocol == PROTO_FTPS ? " (FTPS)" : " (FTP)"));
            FtpClient client = new FtpClient();
            client.Host = host;
            client.Port = port;
            client.Credentials = new NetworkCredential(user, pass);
            // Explicit FTPS starts in plain text on the given port and then switches to TLS. Plain
            // FTP sets no encryption.
            if (protocol == PROTO_FTPS)
            {
                client.EncryptionMode = FtpEncryptionMode.Explicit;
                // Log servers often carry self-signed certificates: taken, and what is wrong is traced.
                client.ValidateCertificate += (c, e) =>
                {
                    if (e.PolicyErrors != SslPolicyErrors.None)
                        RemoteFileVerbose.Instance.AppendLine("Certificate " + e.Certificate.Subject + ": " + e.PolicyErrors);
                    e.Accept = true;
                };
            }
            // Connect disposes the client if connecting throws, so the caller gets either a
            // connected client or the exception.
            return Connect(client, client.Connect, host);
        }

        /// <summary>Logs in over SFTP, with the key file when one is given; the caller disposes the client.</summary>
        internal static SftpClient SftpConnect(string host, int port, string user, string pass, string keyFile)
        {
            RemoteFileVerbose.Instance.AppendLine("Connecting to " + host + ":" + port + " (SFTP)");
            // With no key file, the password logs in. With a key file and an empty password, the
            // key is loaded without a passphrase. With a key file and a password, the password is
            // the key's passphrase and is not sent as a login password.
            SftpClient client = string.IsNullOrEmpty(keyFile) ? new SftpClient(host, port, user, pass)
                : new SftpClient(host, port, user, string.IsNullOrEmpty(pass) ? new PrivateKeyFile(keyFile) : new PrivateKeyFile(keyFile, pass));
            return Connect(client, client.Connect, host);
        }

        /// <summary>Connects the client; one that fails is disposed and the error goes on.</summary>
        private static T Connect<T>(T client, Action connect, string host) where T : IDisposable
        {
            // Generic so both client types share it. The bare throw passes the original exception
            // on to connect's catch.
            try
            {
                connect();
            }
            catch
            {
                client.Dispose();
                throw;
            }
            RemoteFileVerbose.Instance.AppendLine("Connected to " + host);
            return client;
        }
    }

    /// <summary>Shows the trace of the remote-log connections (RemoteFileVerbose).</summary>
    public class FtpLogVerbose : Form
    {
        private readonly TextBox tbLines;

        /// <summary>
        /// Shows a snapshot of the trace. Lines added later appear only after Refresh.
        /// </summary>
        public FtpLogVerbose()
        {
            Text = "FTP messages";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 400);
            tbLines = new TextBox();
            tbLines.Multiline = true;
            tbLines.ReadOnly = true;
            tbLines.ScrollBars = ScrollBars.Both;
            tbLines.WordWrap = false;
            tbLines.Dock = DockStyle.Fill;
            Button refresh = new Button();
            refresh.Text = "Refresh";
            refresh.Dock = DockStyle.Bottom;
            refresh.Click += delegate { ShowLines(); };
            // The Fill text box is added before the bottom-docked button, so the button is docked
            // first and the text box takes the space left.
            Controls.Add(tbLines);
            Controls.Add(refresh);
            ShowLines();
            if (MainForm.DarkMode) DarkTheme.EnableDarkMode(this);
        }

        private void ShowLines()
        {
            // The list is copied to an array while holding the list's own lock. The box is then
            // scrolled to its last line.
            var lines = RemoteFileVerbose.Instance.Lines;
            lock (lines)
            {
                tbLines.Lines = lines.ToArray();
            }
            tbLines.SelectionStart = tbLines.TextLength;
            tbLines.ScrollToCaret();
        }
    }
}
