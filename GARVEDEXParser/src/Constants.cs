/*
 * Holds the text log-format templates and the enums for line fields, sort criteria and column
 * flags. Most access templates use Apache-style directives such as %h, %t, "%r", %>s and %b. Some
 * add %{Header}i request headers. The error templates use bracketed placeholder words instead.
 */
namespace GARVEDEX.Parser
{
    public static class LogTypes
    {
        /// <summary>
        /// COMMON is the Apache Common Log Format. COMBINED appends the quoted Referer and
        /// User-Agent headers.
        /// </summary>
        public const string COMMON = @"%h %l %u %t ""%r"" %>s %b";
        public const string COMBINED = @"%h %l %u %t ""%r"" %>s %b ""%{Referer}i"" ""%{User-Agent}i""";
        /// <summary>
        /// %D is the time taken to serve the request, in microseconds. COMBINEDTT puts it last, and
        /// COMBINECJ puts it before the Referer.
        /// </summary>
        public const string COMBINEDTT = @"%h %l %u %t ""%r"" %>s %b ""%{Referer}i"" ""%{User-Agent}i"" %D";
        public const string COMBINECJ = @"%h %l %u %t ""%r"" %>s %b %D ""%{Referer}i"" ""%{User-Agent}i""";
        public const string CVH = @"%v %h %l %u %t ""%r"" %>s %b ""%{Referer}i"" ""%{User-Agent}i""";
        public const string CVH1 = @"%v %h %l %u %t ""%r"" %>s %b";
        public const string CVH2 = @"%h %l %u %t ""%r"" %>s %b %v ""%{Referer}i"" ""%{User-Agent}i""";
        /// <summary>
        /// Unlike the access templates, these describe error lines with bracketed fields. ERROR24
        /// adds a module prefix and process and thread ids.
        /// </summary>
        public const string ERROR = @"[Date] [Code] [IP Address] Msg";
        public const string ERROR24 = @"[Date] [Module:Code] [PID TID] [IP Address] Msg";
        public const string NGINXERROR = @"Date [Code] MESSAGE, client: [IP Address], server: [Server], request: [Request], host: [Host], referrer: [Referer]";

        public const string DB1 = @"%h|%l|%u|%t|%r|%>s|%b|%{Referer}i|%{User-Agent}i";
        /// <summary>
        /// Unlike the others, this value is a bare marker rather than a template.
        /// </summary>
        public const string W3C = "W3C";
        public const string RES1 = @"%rh %u %t ""%r"" %>s %b ""%{Referer}i"" ""%{User-Agent}i""";
        public const string REST = @"%h %l %u %t %T ""%r"" %>s %b";
        public const string REST2 = @"%h %l %u %t %T ""%r"" %>s %b ""%{Referer}i"" ""%{User-Agent}i""";
        public const string UN = @"%h %{Host}i %t ""%r"" %>s %b %{Referer}i %{User-Agent}i";
        public const string CIO = @"%h %l %u %t ""%r"" %>s %b %{X-Forwarded-For}i ""%{Referer}i"" %{HOST}i ""%{User-Agent}i"" %I %O";
        public const string COMMON1 = @"%h %t %>s %T \""%r\"" %b %D";
        public const string COMMOND = @"%h %l %u %D %t \""%r\"" %>s %b";

        public const string IIS6 = "%h %u %t %l %T %r %>s %I %O Server Server-IP Win-Status";

        // Nginx Log Samples
        public const string NGINX = @"%h %u %t ""%r"" %>s %b ""%{Referer}i"" ""%{User-Agent}i""";

        // Glassfish Access Log
        public const string Glassfish = @"%h %u %t %r %>s %b %D";
    }

    public enum LogLineComponents : int
    {
        /// <summary>
        /// Implicit numbering gives SIZE 11, so 12 goes unused. REFERER is pinned at 13, and the
        /// members after it continue from 14.
        /// </summary>
        Unknown = 0, HOST, LOGNAME, USER, TIME, DATE, REQUEST1, REQUEST2, REQUEST3, STATUS, STATUS2, SIZE, REFERER = 13,
        USERAGENT, VIRTUALHOST, TIMETAKEN, UnknownQuotes, DateSimpleQuotes, HOST2, HOSTXFF, HOSTXFF2, REQUEST_ADD,
        REFERER_NQ, USERAGENT_NQ, BYTESSENT, BYTESREC, BYTESTRAN, TIMETAKEN_MS, REQUEST_METHOD, URL_REQ, TIME_UNIVERSAL,
        HOST_PORT, DateSimple, TIMETAKEN_COMB,
        TIME_Quotes, TIME_Brackets, SSLPROTOCOL, SERVERNAME,
    }

    public enum LogLineCriteria : int
    {
        Request = 0, Size, Referer, UserAgent, Country, Date, User, TimeTaken,
        StatusCode, IP, LogName, VirtualHost, BytesRec, BytesSent, BytesTran, City,
        /// <summary>File order: no sort.</summary>
        LineNumber = -1,
    }

    public enum LogColumnDef : int
    {
        /// <summary>
        /// Each value is a distinct power of two, so values combine with bitwise OR. For example,
        /// HOST | DATE is 2 + 16 = 18.
        /// </summary>
        Unknown = 1, HOST = 2, LOGNAME = 4, USER = 8, DATE = 16, REQUEST = 32, STATUS = 64, SIZE = 128, REFERER = 256, USERAGENT = 512, VIRTUALHOST = 1024, TIMETAKEN = 2048, COUNTRY = 4096, BYTESSENT = 8192, BYTESREC = 16384, BYTESTRAN = 32768, CITY = 65536
    }
}
