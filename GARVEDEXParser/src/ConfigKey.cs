namespace GARVEDEX.Parser
{
    /// <summary>
    /// Setting names, file names and messages of IP2Country.
    /// </summary>
    public static class ConfigKey
    {
        /// <summary>appSettings key of the IP cache size.</summary>
        public const string NCachedIP = "NCachedIP";
        public const string FolderName = "apachelogsview";
        public const string MmdbName = "GeoLite2-City.mmdb";
        public const string MmdbNameLite = "GeoLite2-Country.mmdb";
        public const string MmdbNotFound = "GeoLite2 database not found";
        /// <summary>Internet shortcut beside the program that leads to the GeoLite2 download.</summary>
        public const string GeoLiteUrl = "GeoLite2.url";
        public const string UnexpectedLoading = "Unexpected error while loading the GeoLite2 database";
    }
}
