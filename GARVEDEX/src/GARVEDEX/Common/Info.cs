namespace GARVEDEX.Common
{
    public static class Info
    {
        public  const string AppUserModelID = "welrarex.ApacheLogsViewer.GARVEDEX.52";

        public const string CopyrightNoticeC = "Copyright © welrarex 2026";

        public const string CopyrightNotice = "Copyright welrarex 2026";
        public const string CopyrightNoticeFull = "Copyright welrarex 2026 - All Rights Reserved";

        public const string AppName = "http Logs Viewer";

        public const string HomepageURL = "http://www.product.example";

        /// <summary>
        /// The data folder's name, used by GeoIPUpdate and Utilities.GetDataFolder.
        /// </summary>
        public const string apachelogsviewFolder = "apachelogsview";

        /// <summary>
        /// GeoIPUpdate.GetWebVersion writes this folder name into its download address directly
        /// rather than building it from this constant.
        /// </summary>
        public const string DBWebFolder = "db7";
    }
}
