namespace GARVEDEX.Parser
{
    /// <summary>
    /// Strings of LogLine. RequestPrefix1..4 are hidden keys and return their own name; the
    /// others hold what their names say.
    /// </summary>
    public static class Strings
    {
        public static string NoValue() { return "-"; }

        public static string DefaultCountry() { return Locale.UNK; }

        /// <summary>ip logname user [date sign shift] "request" status size</summary>
        public static string CommonLogFormat() { return "{0} {1} {2} [{3} {4}{5:0000;0000}] \"{6}\" {7} {8}"; }

        /// <summary>The common log format followed by "referrer" "user agent".</summary>
        public static string CombinedLogFormat() { return CommonLogFormat() + " \"{9}\" \"{10}\""; }

        public static string LogDateFormat() { return "dd/MMM/yyyy:HH:mm:ss"; }

        public static string PositiveTimeshiftSign() { return "+"; }

        public static string NegativeTimeshiftSign() { return "-"; }

        /// <summary>Error log line: [date] [level] [client] message.</summary>
        public static string ShortLogFormat() { return "[{0}] [{1}] [{2}] {3}"; }

        public static string ShortLogDateFormat() { return "ddd MMM dd HH:mm:ss yyyy"; }

        /// <summary>One visit is one address on one day.</summary>
        public static string UniqueTupleDateFormat() { return "yyyyMMdd"; }

        public static string RequestPrefix1() { return "RequestPrefix1"; }

        public static string RequestPrefix2() { return "RequestPrefix2"; }

        public static string RequestPrefix3() { return "RequestPrefix3"; }

        public static string RequestPrefix4() { return "RequestPrefix4"; }
    }
}
