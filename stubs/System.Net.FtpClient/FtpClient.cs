// Replacement for the System.Net.FtpClient library, which no package registry serves: the same
// names (FtpClient, FtpListItem, FtpFileSystemObjectType, FtpEncryptionMode, certificate
// validation) handing the work on to the FluentFTP package.
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace System.Net.FtpClient
{
    public enum FtpFileSystemObjectType { File, Directory, Link }

    public enum FtpEncryptionMode { None, Implicit, Explicit }

    /// <summary>
    /// Holds only the type and the two names. The library's list item also carries size,
    /// modification time and permissions, which nothing here can read.
    /// </summary>
    public class FtpListItem
    {
        public FtpFileSystemObjectType Type { get; set; }
        public string FullName { get; set; }
        public string Name { get; set; }
    }

    public class FtpSslValidationEventArgs : EventArgs
    {
        public X509Certificate Certificate { get; set; }
        public SslPolicyErrors PolicyErrors { get; set; }
        public bool Accept { get; set; }
    }

    public delegate void FtpSslValidation(FtpClient control, FtpSslValidationEventArgs e);

    public class FtpClient : IDisposable
    {
        private readonly FluentFTP.FtpClient client = new FluentFTP.FtpClient();

        public FtpClient()
        {
            client.ValidateCertificate += (control, e) =>
            {
                var args = new FtpSslValidationEventArgs
                {
                    Certificate = e.Certificate,
                    PolicyErrors = e.PolicyErrors,
                    Accept = e.PolicyErrors == SslPolicyErrors.None
                };
                ValidateCertificate?.Invoke(this, args);
                e.Accept = args.Accept;
            };
        }

        /// <summary>Raised for the server's certificate on FTPS; set Accept to take a certificate that fails validation.</summary>
        public event FtpSslValidation ValidateCertificate;

        public string Host { get; set; }
        public int Port { get; set; }
        public NetworkCredential Credentials { get; set; }
        public FtpEncryptionMode EncryptionMode { get; set; }

        public void Connect()
        {
            client.Host = Host;
            client.Port = Port;
            client.Credentials = Credentials;
            client.Config.EncryptionMode = (FluentFTP.FtpEncryptionMode)Enum.Parse(typeof(FluentFTP.FtpEncryptionMode), EncryptionMode.ToString());
            client.Connect();
        }

        public FtpListItem[] GetListing(string path)
        {
            return client.GetListing(path).Select(i => new FtpListItem
            {
                Type = (FtpFileSystemObjectType)Enum.Parse(typeof(FtpFileSystemObjectType), i.Type.ToString()),
                FullName = i.FullName,
                Name = i.Name
            }).ToArray();
        }

        public Stream OpenRead(string path, long restart) => client.OpenRead(path, FluentFTP.FtpDataType.Binary, restart);

        public long GetFileSize(string path) => client.GetFileSize(path);

        public void Dispose() => client.Dispose();
    }
}
