// Stand-in for the licence server that callHome asks whether a stored key still holds. The server
// is not part of these files and can't be reached, so it refuses every key.
namespace ApacheLogsView
{
    internal static class LicenceServer
    {
        public static bool Check(string installId, string serial)
        {
            return false;
        }
    }
}
