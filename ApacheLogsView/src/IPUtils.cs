using System;
using System.Net;
using GARVEDEX.Common;

namespace ApacheLogsView
{
    /// <summary>
    /// Utility methods for IP addresses
    /// </summary>
    internal class IPUtils
    {
        /// <summary>
        /// Get host name of the IP address. Blocking method.
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <returns>Host name, or null if it could not be resolved.</returns>
        public static string GetHostFromIPAddress(string ipAddress)
        {
            try
            {
                // IPAddress.Parse throws on null or malformed text, and Dns.GetHostEntry throws
                // when the lookup fails. Both cases end in the catch and return null.
                IPHostEntry entry = Dns.GetHostEntry(IPAddress.Parse(ipAddress));
                return entry.HostName;
            }
            catch (Exception exc)
            {
                // Only the message is logged. The caller receives null with no reason.
                Debug.Error(exc.Message);
                return null;
            }
        }
    }
}
