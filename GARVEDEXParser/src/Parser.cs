/*
 * Turns single text lines from web-server access logs and error logs into LogLine records. Each
 * public parse method takes one line and a LoggerInfo, cuts fields out by index arithmetic,
 * converts dates and numbers, and looks up the country of the extracted address through the shared
 * IP2Country instance (country and city when its CityData is set). It then shifts the time by
 * LoggerInfo.adjustTimeHours. Every parse method catches its own exceptions and returns null, so
 * callers treat null as a line that yielded no record. IsErrorLogT classifies a file by running
 * its first line through the three error-log parsers in turn. parseAccessLogEntryW3C and
 * parseAccessLogEntry can write back into LoggerInfo (column list, split character, date pattern),
 * so a file's lines should go through one LoggerInfo in file order.
 */
using System;

namespace GARVEDEX.Parser
{
    /// <summary>
    ///     Parses log lines
    /// </summary>
    public class Parser
    {
        /// <summary>
        ///     Max buffer size for file stream
        /// </summary>
        private const int MAX_BUFFER_SIZE = 1024 * 10;

        /// <summary>
        ///     IP2Country class used to lookup country from IP address
        /// </summary>
        private IP2Country ip2c;

        /// <summary>
        ///     Parsing custom columns found in log
        /// </summary>
        private bool parseCustomColumns;

        /// <summary>
        ///     Parser classs
        /// </summary>
        public Parser()
        {
            // Builds a private IP2Country for this parser; what its two false arguments select is
            // decided inside IP2Country.
            ip2c = new IP2Country(false, false);
        }

        /// <summary>
        ///     Parser classs
        /// </summary>
        /// <param name="ip2c">pass in instance of IP2Country class</param>
        public Parser(IP2Country ip2c)
        {
            // The caller's instance is shared rather than copied, and nothing checks it for null;
            // a null here makes each lookup throw, which the parse methods catch and turn into a
            // null result.
            this.ip2c = ip2c;
        }

        /// <summary>
        ///     Set to true to parse custom columns found in log
        /// </summary>
        public bool ParseCustomColumns
        {
            get => parseCustomColumns;
            set => parseCustomColumns = value;
        }

        /// <summary>
        ///     Fast string indexOf method
        /// </summary>
        /// <param name="s">string to search in</param>
        /// <param name="c">char to search for</param>
        /// <param name="start">index to start searching from</param>
        /// <returns>returns index of char c</returns>
        private static int FindIndex(ref string s, char c, int start)
        {
            // Two sentinels matter here. A start at or past the end gives -99, which callers test
            // to stop reading a column. A character that is not found maps to s.Length, so
            // Substring(start, result - start) takes the rest of the line. For s = "a b" and c = '
            // ': start 2 finds nothing and returns 3, start 3 returns -99. Callers that skip the
            // -99 test pass a negative length to Substring, which throws and ends the line as
            // null.
            if (start >= s.Length)
            {
                return -99;
            }
            var i = s.IndexOf(c, start);
            if (i == -1)
            {
                i = s.Length;
            }
            return i;
        }

        /// <summary>
        ///     Fast string indexOf method
        /// </summary>
        /// <param name="s">string to search in</param>
        /// <param name="c">char to search for</param>
        /// <param name="start">index to start searching from</param>
        /// <returns>returns index of string</returns>
        private static int FindIndex(ref string s, string c, int start)
        {
            // Same contract as the char overload: -99 when start is at or past the end, s.Length
            // when the text is not found.
            if (start >= s.Length)
            {
                return -99;
            }
            var i = s.IndexOf(c, start);
            if (i == -1)
            {
                i = s.Length;
            }
            return i;
        }

        /// <summary>
        ///     Check if a log file is an error log
        /// </summary>
        /// <param name="filename">log file</param>
        /// <returns>returns true if error log</returns>
        public bool IsErrorLog(string filename)
        {
            // True for any detected type, false for NA, including when the file cannot be read.
            return IsErrorLogT(filename) != ErrorLogType.NA;
        }

        /// <summary>
        ///     Check if a log file is an error log
        /// </summary>
        /// <param name="filename">log file</param>
        /// <returns>returns ErrorLogType</returns>
        public ErrorLogType IsErrorLogT(string filename)
        {
            // Stays NA unless a parser returns an entry with a nonzero level code, an address,
            // request text and a year after 2000.
            var et = ErrorLogType.NA;
            try
            {
                // FileShare.ReadWrite lets the file be opened while another process still holds it
                // open for writing.
                using (var fstream = new System.IO.FileStream(filename, System.IO.FileMode.Open,
                           System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite, MAX_BUFFER_SIZE,
                           System.IO.FileOptions.None))
                {
                    var readFileStream = new System.IO.StreamReader(fstream);
                    // Only the first line decides the type. An empty file gives a null line, which
                    // makes each parser throw internally and return null.
                    var line = readFileStream.ReadLine();
                    var li = new LoggerInfo();

                    // The parsers run in a fixed order. The 2.4 parser runs only when the 2.2
                    // parser returned null, and the Nginx parser only when the 2.4 parser did too.
                    // A non-null result that fails the checks does not move on to the next parser.
                    var ll = parseErrorLogEntry(ref line, li);

                    if (ll != null)
                    {
                        if (ll.code != 0 && !String.IsNullOrEmpty(ll.ipaddr) && !String.IsNullOrEmpty(ll.request) &&
                            ll.dt.Year > 2000)
                        {
                            et = ErrorLogType.Apache22;
                        }
                    }
                    else
                    {
                        ll = parseError24LogEntry(ref line, li);
                        if (ll != null)
                        {
                            if (ll.code != 0 && !String.IsNullOrEmpty(ll.ipaddr) && !String.IsNullOrEmpty(ll.request) &&
                                ll.dt.Year > 2000)
                            {
                                et = ErrorLogType.Apache24;
                            }
                        }
                        else
                        {
                            ll = parseNginxErrorLogEntry(ref line, li);
                            if (ll != null)
                            {
                                if (ll.code != 0 && !String.IsNullOrEmpty(ll.ipaddr) &&
                                    !String.IsNullOrEmpty(ll.request) && ll.dt.Year > 2000)
                                {
                                    et = ErrorLogType.Nginx;
                                }
                            }
                        }
                    }

                    // The same four checks run again on whichever entry was produced. If all three
                    // parsers returned null, ll is null here; the dereference lands in the catch
                    // below, which also gives NA.
                    if (ll.code == 0 || String.IsNullOrEmpty(ll.ipaddr) || String.IsNullOrEmpty(ll.request) ||
                        ll.dt.Year <= 2000)
                    {
                        et = ErrorLogType.NA;
                    }

                    fstream.Close();
                }
                GARVEDEX.Common.Debug.Info("IsErrorLogT: " + et);
                return et;
            }
            catch (Exception Ex)
            {
                // Any failure, such as a missing file, an unreadable file or the null case above,
                // is logged and classified as NA.
                GARVEDEX.Common.Debug.Error("IsErrorLogT: " + Ex.Message);
                return ErrorLogType.NA;
            }
        }

        /// <summary>
        ///     Parse output of APACHE rewrite.log
        /// </summary>
        /// <param name="line">rewrite.log line</param>
        /// <param name="li">set LoggerInfo class</param>
        /// <returns>returns LogLine class</returns>
        public LogLine parseRewriteLogEntry(ref string line, LoggerInfo li)
        {
            // Fields come in a fixed order. There are three space-separated tokens, then three
            // bracketed groups, then a parenthesised number, then free text. Any missing delimiter
            // makes an IndexOf return -1, the next Substring throws, and the line comes back as
            // null.
            var ll = new LogLine();


            try
            {
                //Parse IP
                var i = line.IndexOf(' ');
                // The address is everything before the first space.
                ll.ipaddr = line.Substring(0, i);

                // j marks the end of the second token, which is skipped.
                var j = line.IndexOf(' ', i + 1);

                //Parse User
                var k = line.IndexOf(' ', j + 1);
                ll.User = line.Substring(j + 1, k - j - 1).Trim();

                j = line.IndexOf('[');
                k = line.IndexOf(']', j);
                // The date is the text inside the first bracket pair with its last five characters
                // dropped before it goes to ParseExact with DC.S31.
                var date = line.Substring(j + 1, k - j - 1 - 5);

                j = line.IndexOf('[', k);
                k = line.IndexOf(']', j);
                // The second bracket pair supplies the text used for the country lookup below.
                var hostdomain = line.Substring(j + 1, k - j - 1);

                j = line.IndexOf('[', k);
                // The third bracket pair is not stored; finding its ']' only moves k so the
                // parenthesis search starts after it.
                k = line.IndexOf(']', j);

                //Parse Code
                j = line.IndexOf('(', k);
                k = line.IndexOf(')', j);
                // The code is the text in the first parentheses after the third bracket pair.
                // TryParse leaves 0 when that text is not a number.
                int.TryParse(line.Substring(j + 1, k - j - 1), out ll.code);


                // Everything after ") " is kept, stored in the useragent field.
                var desc = line.Substring(k + 2);
                ll.useragent = desc;


                // Only the part of hostdomain before its first '/' is looked up, and only when at
                // least two characters precede the slash. With no slash, l is -1 and the country
                // is left unset.
                var l = hostdomain.IndexOf('/');
                if (l > 1)
                {
                    if (ip2c.CityData)
                    {
                        ip2c.getCountryCityName(hostdomain.Substring(0, l), out ll.country, out ll.city);
                    }
                    else
                    {
                        ll.SetCountry(ip2c.getCountryName(hostdomain.Substring(0, l)));
                    }
                }

                // A date that does not match DC.S31 throws, and the whole entry is discarded as
                // null even though the other fields were already filled.
                ll.dt = DateTime.ParseExact(date, DC.S31, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                if (li.adjustTimeHours != 0)
                {
                    ll.dt = ll.dt.AddHours(li.adjustTimeHours);
                }
            }
            catch (Exception Ex)
            {
                GARVEDEX.Common.Debug.Error(DC.S8 + Ex.Message);
                return null;
            }

            return ll;
        }


        /// <summary>
        ///     Parse output of APACHE error log version 2.2
        /// </summary>
        /// <param name="line">error log line</param>
        /// <param name="li">set LoggerInfo class</param>
        /// <returns>returns LogLine class</returns>
        public LogLine parseErrorLogEntry(ref string line, LoggerInfo li)
        {
            // Expects bracketed groups in this order: date, level, client, then the message. The
            // date may be preceded by one other bracketed group. Index errors from missing
            // brackets are caught and give null.
            var ll = new LogLine();


            try
            {
                //[Sun Dec 27 03:55:30.020943 2015] 
                //[proxy_fcgi:error] 
                //[pid 7249:tid 2425330368] 
                //[client xx.xxx.xx.xxx:50950] 
                //End of script output before headers: index.php

                var i = line.IndexOf(']', 5);
                // i is the first ']' at or after index 5, and test is the first bracket's content.
                // Because the pattern has no fractional seconds, a timestamp like the one in the
                // sample above fails both attempts. The method then returns null, and IsErrorLogT
                // relies on that null to move on to parseError24LogEntry.
                var test = line.Substring(0, i).Trim(new[] { '[', ']', ' ' });
                if (!DateTime.TryParseExact(test, "ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.None, out ll.dt))
                {
                    // The first bracket was not a date, so the second bracket is tried. i moves to
                    // its ']' so the level search starts after the date.
                    var j = line.IndexOf(']', i + 1);
                    test = line.Substring(i + 1, j - (i + 1)).Trim(new[] { '[', ']', ' ' });
                    ll.dt = DateTime.ParseExact(test, "ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                    i = j;
                }
                // err starts at the ']' that closes the date and runs to the next ']'. Trimming
                // removes the leftover brackets and spaces, so "] [error" becomes "error".
                var k = line.IndexOf(']', i + 2);
                var err = line.Substring(i, k - i).Trim(new[] { '[', ']', ' ' });

                // Maps the level text to codes 1 to 8 through the DC constants. Any other text
                // gives 0, which IsErrorLogT treats as not this format.
                switch (err)
                {
                    case DC.S4:
                        ll.code = 1;
                        break;
                    case DC.S5:
                        ll.code = 2;
                        break;
                    case DC.S6:
                        ll.code = 3;
                        break;
                    case DC.S7:
                        ll.code = 4;
                        break;
                    case DC.S9:
                        ll.code = 5;
                        break;
                    case DC.S10:
                        ll.code = 6;
                        break;
                    case DC.S11:
                        ll.code = 7;
                        break;
                    case DC.S12:
                        ll.code = 8;
                        break;
                    default:
                        ll.code = 0;
                        break;
                }
                // A third ']' means a client group is present; the message is everything two
                // characters after it.
                var l = line.IndexOf(']', k + 2);
                if (l > 0)
                {
                    var client = line.Substring(k, l - k).Trim(new[] { '[', ']', ' ' });
                    var desc = line.Substring(l + 2);
                    var cl = client.Substring((client.IndexOf(' ') + 1));
                    ll.request = desc;
                    ll.ipaddr = cl;

                    if (ip2c.CityData)
                    {
                        ip2c.getCountryCityName(ll.ipaddr, out ll.country, out ll.city);
                    }
                    else
                    {
                        ll.SetCountry(ip2c.getCountryName(ll.ipaddr));
                    }
                    // referrer keeps the full client group text, including the word before the
                    // address.
                    ll.referrer = client;
                }
                else
                {
                    // Without a client group, placeholder address and country values are stored,
                    // and the request is the text after the level group.
                    ll.ipaddr = DC.S13;
                    ll.SetCountry(DC.S14);
                    ll.request = line.Substring(k + 2);
                }

                // The level text is stored in useragent, and code holds its numeric form.
                ll.useragent = err;
                if (li.adjustTimeHours != 0)
                {
                    ll.dt = ll.dt.AddHours(li.adjustTimeHours);
                }
            }
            catch (Exception Ex)
            {
                GARVEDEX.Common.Debug.Error(DC.S8 + Ex.Message);
                return null;
            }

            return ll;
        }

        /// <summary>
        ///     Parse output of APACHE error log version 2.4
        /// </summary>
        /// <param name="line">error log line</param>
        /// <param name="li">set LoggerInfo class</param>
        /// <returns>returns LogLine class</returns>
        public LogLine parseError24LogEntry(ref string line, LoggerInfo li)
        {
            // Same layout as parseErrorLogEntry, but the timestamp must carry six
            // fractional-second digits and the client group is the fourth bracket, after a process
            // group.
            var ll = new LogLine();


            try
            {
                //[2.4: Sun Dec 27 03:55:30.020943 2015]
                //[proxy_fcgi:error] 
                //[pid 7249:tid 2425330368] 
                //[client xx.xxx.xx.xxx:50950] 
                //End of script output before headers: index.php

                var i = line.IndexOf(']', 5);
                // The pattern includes .ffffff, so a timestamp without microseconds fails here and
                // in the second-bracket fallback, and the line returns null.
                var test = line.Substring(0, i).Trim(new[] { '[', ']', ' ' });
                if (!DateTime.TryParseExact(test, "ddd MMM dd HH:mm:ss.ffffff yyyy", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.None, out ll.dt))
                {
                    var j = line.IndexOf(']', i + 1);
                    test = line.Substring(i + 1, j - (i + 1)).Trim(new[] { '[', ']', ' ' });
                    ll.dt = DateTime.ParseExact(test, "ddd MMM dd HH:mm:ss.ffffff yyyy", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                    i = j;
                }
                var k = line.IndexOf(']', i + 2);
                // ':' is also trimmed, so a level group ending in a colon still matches.
                var err = line.Substring(i, k - i).Trim(new[] { '[', ']', ' ', ':' });
                //remove 2.4: text
                var dots = err.IndexOf(':');
                // Keeps only the text after the first colon, so "proxy_fcgi:error" becomes
                // "error". A colon at index 0 has already been trimmed away.
                if (dots > 0)
                {
                    err = err.Substring(dots + 1);
                }


                switch (err)
                {
                    case DC.S4:
                        ll.code = 1;
                        break;
                    case DC.S5:
                        ll.code = 2;
                        break;
                    case DC.S6:
                        ll.code = 3;
                        break;
                    case DC.S7:
                        ll.code = 4;
                        break;
                    case DC.S9:
                        ll.code = 5;
                        break;
                    case DC.S10:
                        ll.code = 6;
                        break;
                    case DC.S11:
                        ll.code = 7;
                        break;
                    case DC.S12:
                        ll.code = 8;
                        break;
                    default:
                        ll.code = 0;
                        break;
                }
                // l closes the process group and m closes the client group. In the sample above,
                // that client group is "[client xx.xxx.xx.xxx:50950]".
                var l = line.IndexOf(']', k + 2);
                var m = line.IndexOf(']', l + 2);
                if (m > 0)
                {
                    var n = line.IndexOf('[', l + 2);
                    var client = line.Substring(n, m - n).Trim(new[] { '[', ']', ' ' });
                    var dots2 = client.IndexOf(':');
                    if (dots2 > 0)
                    {
                        client = client.Substring(0, dots2);
                    }
                    var desc = line.Substring(m + 2);
                    var cl = client.Substring((client.IndexOf(' ') + 1));
                    ll.request = desc;
                    ll.ipaddr = cl;

                    if (ip2c.CityData)
                    {
                        ip2c.getCountryCityName(ll.ipaddr, out ll.country, out ll.city);
                    }
                    else
                    {
                        ll.SetCountry(ip2c.getCountryName(ll.ipaddr));
                    }
                    ll.referrer = client;
                }
                else
                {
                    // Without a client group, the same placeholders as the 2.2 parser are stored.
                    ll.ipaddr = DC.S13;
                    ll.SetCountry(DC.S14);
                    ll.request = line.Substring(k + 2);
                }

                ll.useragent = err;
                if (li.adjustTimeHours != 0)
                {
                    ll.dt = ll.dt.AddHours(li.adjustTimeHours);
                }
            }
            catch (Exception Ex)
            {
                GARVEDEX.Common.Debug.Error(DC.S8 + Ex.Message);
                return null;
            }

            return ll;
        }

        /// <summary>
        /// Returns the text from start up to the first c found at or after start + num. The first
        /// num characters are therefore never treated as the end. For sGet("ab,cd,ef", 0, ',', 3),
        /// IndexOf finds 5 and the result is "ab,cd". If c is missing, the negative length makes
        /// Substring throw.
        /// </summary>
        private static string sGet(string s, int start, char c, int num)
        {
            return s.Substring(start, s.IndexOf(c, start + num) - start);
        }

        /// <summary>
        ///     Parse output of NGINX error log
        /// </summary>
        /// <param name="line">error log line</param>
        /// <param name="li">set LoggerInfo class</param>
        /// <returns>returns LogLine class</returns>
        public LogLine parseNginxErrorLogEntry(ref string line, LoggerInfo li)
        {
            // Nginx lines are read by locating marker strings from the C class and cutting a value
            // at a fixed offset after each marker. Markers that are absent leave their fields
            // unset instead of failing the line.
            var ll = new LogLine();


            try
            {
                // The date is the text before C.S24, trimmed by separatorsQ and parsed with C.S3.
                // TryParseExact never throws, so a bad date leaves dt at DateTime.MinValue;
                // IsErrorLogT then rejects the line on its year.
                var i = line.IndexOf(C.S24);
                // If C.S24 is missing, i is -1 and the IndexOf with start -1 below throws, so the
                // line is returned as null.
                if (i > 0)
                {
                    DateTime.TryParseExact(line.Substring(0, i).Trim(separatorsQ), C.S3, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.None, out ll.dt);
                }

                var j = line.IndexOf(C.S16, i);
                if (j > 0)
                {
                    // The level text runs from just after the date marker to the first ']' at
                    // least two characters further on. It is mapped to codes 1 to 8 as in the
                    // Apache parsers.
                    var err = sGet(line, i + 1, ']', 2).Trim(separatorsQ);
                    switch (err)
                    {
                        case DC.S4:
                            ll.code = 1;
                            break;
                        case DC.S5:
                            ll.code = 2;
                            break;
                        case DC.S6:
                            ll.code = 3;
                            break;
                        case DC.S7:
                            ll.code = 4;
                            break;
                        case DC.S9:
                            ll.code = 5;
                            break;
                        case DC.S10:
                            ll.code = 6;
                            break;
                        case DC.S11:
                            ll.code = 7;
                            break;
                        case DC.S12:
                            ll.code = 8;
                            break;
                        default:
                            ll.code = 0;
                            break;
                    }
                    // The message after C.S16 runs to the first comma at least ten characters on
                    // and is stored in useragent.
                    ll.useragent = sGet(line, j + 2, ',', 10).Trim(separatorsQ);
                }

                var k = line.IndexOf(C.S12);
                if (k > 0)
                {
                    // The address starts a fixed eight characters after C.S12 begins and ends at
                    // the next comma at least ten characters later.
                    ll.ipaddr = sGet(line, k + 8, ',', 10).Trim(separatorsQ);
                    if (ip2c.CityData)
                    {
                        ip2c.getCountryCityName(ll.ipaddr, out ll.country, out ll.city);
                    }
                    else
                    {
                        ll.SetCountry(ip2c.getCountryName(ll.ipaddr));
                    }
                }

                var l = line.IndexOf(C.S20);
                if (l > 0)
                {
                    // The request starts nine characters after C.S20 begins and ends at a comma
                    // found at least twelve characters on.
                    ll.request = sGet(line, l + 9, ',', 12).Trim(separatorsQ);
                }

                var m = line.IndexOf(C.S14);
                if (m > 0)
                {
                    // The referrer starts ten characters after C.S14 and ends at a double quote
                    // found at least twelve characters on.
                    ll.referrer = sGet(line, m + 10, '"', 12).Trim(separatorsQ);
                }

                if (li.adjustTimeHours != 0)
                {
                    // When the date failed to parse, dt is DateTime.MinValue, and a negative
                    // adjustment throws here, so the line comes back as null.
                    ll.dt = ll.dt.AddHours(li.adjustTimeHours);
                }
            }
            catch (Exception Ex)
            {
                GARVEDEX.Common.Debug.Error(DC.S8 + Ex.Message);
                return null;
            }

            return ll;
        }

        /// <summary>
        ///     Takes a log line - parses and sets all components
        /// </summary>
        /// <param name="line">log line from file</param>
        /// <param name="li">set LoggerInfo class</param>
        /// <returns>returns LogLine class</returns>
        public LogLine parseAccessLogEntry(ref string s, LoggerInfo li)
        {
            // req_status and st collect raw text during the column loop and are converted after
            // it, because several columns can add to the date text.
            string req_status = null;
            string st = null;
            var ll = new LogLine();

            try
            {
                // i is the cursor. It usually points at the delimiter that ended the previous
                // column, so most cases read from i + 1 to the next split character and then set i
                // to that delimiter. At the start of the line it is 0, which several cases check
                // so the first character is not skipped.
                var i = 0;
                var j = 0;
                // LLC_Formats gives the column order. Each entry consumes one field of the line,
                // so the list must match the log's layout exactly.
                var tarr = li.LLC_Formats;
                var splitchar = li.split;

                for (var x = 0; x < tarr.Length; x++)
                {
                    // Cases that set i to a closing delimiter plus one reach s.Length + 1 when
                    // that delimiter was missing, because FindIndex returned s.Length. That stops
                    // the loop and leaves the remaining columns unset.
                    if (i > s.Length)
                    {
                        break;
                    }

                    switch (tarr[x])
                    {
                        case LogLineComponents.HOST:
                            j = FindIndex(ref s, splitchar, i + 1);
                            ll.ipaddr = s.Substring(i, j - i).Trim(separatorsH);
                            i = j;
                            break;

                        case LogLineComponents.HOST_PORT:
                            j = FindIndex(ref s, splitchar, i + 1);
                            var jp = FindIndex(ref s, ':', i + 1);
                            if (jp >= 0 && jp < j)
                            {
                                ll.ipaddr = s.Substring(i, jp - i).Trim(separatorsH);
                            }
                            else
                            {
                                ll.ipaddr = s.Substring(i, j - i).Trim(separatorsH);
                            }

                            i = j;
                            break;

                        case LogLineComponents.HOST2:
                            // The address is the text between the next pair of double quotes, and
                            // the cursor moves one past the closing quote.
                            var tmp = FindIndex(ref s, '"', i);
                            var tmp2 = FindIndex(ref s, '"', tmp + 1);
                            ll.ipaddr = s.Substring(tmp + 1, tmp2 - (tmp + 1)).Trim(separatorsH);
                            i = tmp2 + 1;
                            break;

                        case LogLineComponents.HOSTXFF:
                            j = FindIndex(ref s, splitchar, i + 1);
                            var ss2 = s.Substring(i, j - i).Trim(separatorsH);
                            var cmaix = ss2.IndexOf(',');
                            if (cmaix > 0)
                            {
                                ss2 = ss2.Substring(0, cmaix).Trim(separatorsH);
                                if (ss2.Length > 0)
                                {
                                    ll.ipaddr = ss2;
                                }
                            }
                            else
                            {
                                if (ss2.Length > 0)
                                {
                                    ll.ipaddr = ss2;
                                }
                            }

                            i = j;
                            break;

                        case LogLineComponents.HOSTXFF2:
                            var xfftmp = FindIndex(ref s, '"', i);
                            var xfftmp2 = FindIndex(ref s, '"', xfftmp + 1);
                            // Quoted variant of HOSTXFF; the same first-entry rule applies to the
                            // text between the quotes.
                            var xffss2 = s.Substring(xfftmp + 1, xfftmp2 - (xfftmp + 1)).Trim(separatorsH);

                            var xffcmaix = xffss2.IndexOf(',');
                            if (xffcmaix > 0)
                            {
                                xffss2 = xffss2.Substring(0, xffcmaix).Trim(separatorsH);
                                if (xffss2.Length > 0)
                                {
                                    ll.ipaddr = xffss2;
                                }
                            }
                            else
                            {
                                if (xffss2.Length > 0)
                                {
                                    ll.ipaddr = xffss2;
                                }
                            }

                            i = xfftmp2 + 1;
                            break;

                        case LogLineComponents.LOGNAME:
                            j = FindIndex(ref s, splitchar, i + 1);
                            // The value is read from one past the delimiter, so the delimiter
                            // itself is not included.
                            ll.Logname = s.Substring(i + 1, j - (i + 1));
                            i = j;
                            break;


                        case LogLineComponents.USER:
                            j = FindIndex(ref s, splitchar, i + 1);
                            // -99 means the line is already exhausted; the field and the cursor
                            // are left as they are.
                            if (j == -99)
                            {
                                break;
                            }

                            ll.User = s.Substring(i + 1, j - (i + 1));
                            i = j;
                            break;

                        case LogLineComponents.TIME:
                            // At the start of the line the '[' may be at index 0, so the search
                            // starts there; elsewhere it starts after the current delimiter.
                            if (i == 0)
                            {
                                j = FindIndex(ref s, '[', i);
                            }
                            else
                            {
                                j = FindIndex(ref s, '[', i + 1);
                            }

                            // If no '[' follows the cursor, j becomes s.Length and this search
                            // gives -99, so the pair is searched again from the start of the line.
                            var ji = FindIndex(ref s, ']', j);
                            if (ji == -99)
                            {
                                j = FindIndex(ref s, '[', 0);
                                ji = FindIndex(ref s, ']', j);
                            }
                            // No bracket pair exists anywhere, so the next delimited field is
                            // taken as the date with no offset.
                            if (ji == -99)
                            {
                                j = i;
                                ji = FindIndex(ref s, splitchar, j + 1);
                                st = s.Substring(j, ji - j);
                            }
                            else
                            {
                                // The date is the bracket content minus its last six characters,
                                // and the five characters before ']' become the offset. For
                                // "[10/Oct/2000:13:55:36 -0700]" the date text is
                                // "10/Oct/2000:13:55:36" and ParseInt("-0700") gives a timeshift
                                // of -700.
                                st = s.Substring(j + 1, ji - (j + 1) - 6);
                                ll.timeshift = ParseInt(s.Substring(ji - 5, 5));
                            }

                            // The cursor moves one past ']' so the next column's i + 1 skips the
                            // following delimiter.
                            i = ji + 1;
                            break;

                        case LogLineComponents.TIME_Brackets:
                            if (i == 0)
                            {
                                j = FindIndex(ref s, '[', i);
                            }
                            else
                            {
                                j = FindIndex(ref s, '[', i + 1);
                            }

                            // Same search and retries as TIME, but the whole bracket content is
                            // kept as the date and no offset is read.
                            var jil = FindIndex(ref s, ']', j);
                            if (jil == -99)
                            {
                                j = FindIndex(ref s, '[', 0);
                                jil = FindIndex(ref s, ']', j);
                            }
                            if (jil == -99)
                            {
                                j = i;
                                // Without brackets the field runs from the cursor to the next
                                // delimiter, and reading from j + 1 skips that leading delimiter.
                                jil = FindIndex(ref s, splitchar, j);
                            }
                            st = s.Substring(j + 1, jil - (j + 1));
                            ll.timeshift = 0;
                            i = jil + 1;
                            break;

                        case LogLineComponents.TIME_Quotes:
                            j = FindIndex(ref s, '"', i);
                            var jiq = FindIndex(ref s, '"', j + 1);
                            // The date text starts just after the cursor, with its length measured
                            // from the opening quote minus six trailing characters. The timeshift
                            // is read from the five characters that start six before the closing
                            // quote.
                            st = s.Substring(i + 1, jiq - (j + 1) - 6).Trim(separatorsH);
                            ll.timeshift = ParseInt(s.Substring(jiq - 6, 5));
                            i = jiq + 1;
                            break;

                        case LogLineComponents.TIME_UNIVERSAL:
                            j = FindIndex(ref s, splitchar, i + 1);
                            if (j == -99)
                            {
                                break;
                            }

                            // The whole field is the date text, with spaces and the split
                            // character trimmed from both ends.
                            st = s.Substring(i, j - i).Trim(new[] { ' ', splitchar });
                            i = j;
                            ll.timeshift = 0;
                            break;

                        case LogLineComponents.DateSimpleQuotes:
                            j = FindIndex(ref s, splitchar, i + 2);
                            // When the date pattern itself contains the split character, the date
                            // spans two fields, so j is moved to the delimiter after the second
                            // one. li.dateParse must be non-null here; otherwise the exception
                            // sends the line back as null.
                            if (li.dateParse.IndexOf(splitchar) > 0)
                            {
                                j = FindIndex(ref s, splitchar, j + 2);
                                st = s.Substring(i + 1, j - (i + 1)).Trim(new[] { '"' });
                            }
                            else
                            {
                                st = s.Substring(i + 1, j - (i + 1)).Trim(new[] { '"' });
                            }

                            st = st.Trim(new[] { '[', ']', ' ', '"', '\\' });
                            i = j;
                            break;

                        case LogLineComponents.DateSimple:
                            j = FindIndex(ref s, splitchar, i + 1);
                            // DateSimple columns add to st, so separate date and time columns
                            // combine into one string. DC.S1 is inserted between them once st
                            // already holds more than one character.
                            if (st == null)
                            {
                                st = String.Empty;
                            }
                            else if (st.Length > 1)
                            {
                                st += DC.S1;
                            }
                            if (li.dateParse.IndexOf(splitchar) > 0)
                            {
                                j = FindIndex(ref s, splitchar, j + 2);
                                st += s.Substring(i + 1, j - (i + 1));
                            }
                            else if (i == 0)
                            {
                                // At the start of the line there is no leading delimiter to skip,
                                // so reading starts at index 0.
                                st += s.Substring(i, j - i);
                            }
                            else
                            {
                                st += s.Substring(i + 1, j - (i + 1));
                            }

                            st = st.Trim(new[] { '[', ']', ' ', '\\' });
                            i = j;
                            break;

                        case LogLineComponents.REQUEST1:
                            // The request ends at the next delimiter found from i + 2, so a
                            // delimiter directly after the cursor is not taken as its end.
                            j = FindIndex(ref s, splitchar, i + 2);
                            ll.request = s.Substring(i + 1, j - (i + 1));
                            i = j;
                            break;

                        case LogLineComponents.REQUEST2:
                            j = FindIndex(ref s, '"', i);
                            var jiq2 = FindIndex(ref s, '"', j + 1);
                            // With no closing double quote, single quotes are tried. The text
                            // between them becomes the request, and the cursor moves past the
                            // closing quote.
                            if (jiq2 == -99)
                            {
                                j = FindIndex(ref s, '\'', i);
                                jiq2 = FindIndex(ref s, '\'', j + 1);
                            }
                            ll.request = s.Substring(j + 1, jiq2 - (j + 1));
                            i = jiq2 + 1;
                            break;

                        case LogLineComponents.REQUEST_ADD:
                            j = FindIndex(ref s, splitchar, i + 2);
                            // Adds the next field to a request already set by an earlier REQUEST
                            // column, joined with DC.S1.
                            ll.request = ll.request + DC.S1 + s.Substring(i + 1, j - (i + 1));
                            i = j;
                            break;

                        case LogLineComponents.STATUS:
                        case LogLineComponents.STATUS2:
                            int ij;
                            // A cursor at 0 or below means status is the first column, so the text
                            // is taken from index 0. It stays as text until the conversion after
                            // the loop.
                            if (i <= 0)
                            {
                                ij = FindIndex(ref s, splitchar, i);
                                req_status = s.Substring(0, ij);
                            }
                            else
                            {
                                ij = FindIndex(ref s, splitchar, i + 1);
                                req_status = s.Substring(i + 1, ij - (i + 1));
                            }

                            i = ij;
                            break;

                        case LogLineComponents.SIZE:
                            j = FindIndex(ref s, splitchar, i + 1);
                            // ParseSZ gives 0 for fields that are not numbers, such as "-".
                            ll.size = ParseSZ(s.Substring(i + 1, j - (i + 1)));
                            i = j;
                            break;

                        case LogLineComponents.BYTESREC:
                            j = FindIndex(ref s, splitchar, i + 1);
                            ll.Bytes_Rec = ParseSZ(s.Substring(i + 1, j - (i + 1)));
                            i = j;
                            break;

                        case LogLineComponents.BYTESSENT:
                            j = FindIndex(ref s, splitchar, i + 1);
                            ll.Bytes_Sent = ParseSZ(s.Substring(i + 1, j - (i + 1)));
                            i = j;
                            break;

                        case LogLineComponents.BYTESTRAN:
                            j = FindIndex(ref s, splitchar, i + 1);
                            ll.Bytes_Trans = ParseSZ(s.Substring(i + 1, j - (i + 1)));
                            i = j;
                            break;

                        case LogLineComponents.REFERER:
                            // Expects the delimiter and then an opening quote at the cursor. The
                            // value runs from i + 2 to the next '"', and the cursor lands one past
                            // that quote. For a field  "-"  with i on the space, the referrer is
                            // "-".
                            j = FindIndex(ref s, '"', i + 2);
                            if (j == -99)
                            {
                                break;
                            }

                            ll.referrer = s.Substring(i + 2, j - (i + 2));
                            i = j + 1;
                            break;

                        case LogLineComponents.REFERER_NQ:
                            j = FindIndex(ref s, splitchar, i + 1);
                            if (j == -99)
                            {
                                break;
                            }

                            // Unquoted referrer: the plain field between the current delimiter and
                            // the next one.
                            ll.referrer = s.Substring(i + 1, j - (i + 1));
                            i = j;
                            break;

                        case LogLineComponents.USERAGENT:
                            j = FindIndex(ref s, '"', i + 2);
                            if (j == -99)
                            {
                                break;
                            }

                            // At the start of the line there is no delimiter and quote to skip, so
                            // the read starts at index 0.
                            if (i == 0)
                            {
                                ll.useragent = s.Substring(i, j - i);
                            }
                            else
                            {
                                ll.useragent = s.Substring(i + 2, j - (i + 2));
                            }

                            i = j + 1;
                            // A captured agent that is exactly one character equal to DC.S7 is
                            // replaced by the next quoted value, and the cursor is moved two past
                            // that value's closing quote.
                            if (ll.useragent.Length == 1)
                            {
                                if (ll.useragent == DC.S7)
                                {
                                    j = FindIndex(ref s, '"', i + 2);
                                    if (j == -99)
                                    {
                                        break;
                                    }

                                    ll.useragent = s.Substring(i, j - (i + 1));
                                    i = j + 2;
                                    break;
                                }
                            }
                            break;

                        case LogLineComponents.USERAGENT_NQ:
                            j = FindIndex(ref s, splitchar, i + 2);
                            if (j == -99)
                            {
                                break;
                            }

                            if (i == 0)
                            {
                                ll.useragent = s.Substring(i, j - i);
                            }
                            else
                            {
                                ll.useragent = s.Substring(i + 1, j - (i + 1));
                            }

                            // Unlike the other unquoted cases, the cursor moves one past the
                            // delimiter.
                            i = j + 1;
                            break;

                        case LogLineComponents.VIRTUALHOST:
                            j = FindIndex(ref s, splitchar, i + 2);
                            // At the start of the line the field begins at index 0; elsewhere it
                            // begins one past the delimiter.
                            var ik = i == 0 ? 0 : i + 1;
                            ll.vhost = s.Substring(ik, j - ik);
                            i = j;
                            break;

                        case LogLineComponents.TIMETAKEN:
                            var dateTT = st; // st holds the date text, read after the loop
                            var j2 = FindIndex(ref s, splitchar, i + 1);
                            // st is borrowed to hold the time-taken text and is restored from
                            // dateTT below.
                            st = s.Substring(i + 1, j2 - (i + 1));
                            i = j2;
                            var taken = 0d;
                            try
                            {
                                if (st != null)
                                {
                                    // The value is read in seconds as a decimal. If the raw text
                                    // fails, separators are trimmed and parsing is tried again. If
                                    // that also fails, the text after a '/' is tried, so "x/0.5"
                                    // gives 0.5.
                                    if (!Double.TryParse(st, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out taken))
                                    {
                                        st = st.Trim(separatorsH);
                                        if (!Double.TryParse(st, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out taken))
                                        {
                                            var st_i = st.IndexOf('/');
                                            if (st_i >= 0)
                                            {
                                                st = st.Substring(st_i + 1);
                                            }

                                            Double.TryParse(st, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out taken);
                                        }
                                    }
                                }

                                // Seconds are converted to milliseconds, so 0.25 becomes 250.
                                // Convert.ToInt32 rounds to the nearest integer and throws
                                // OverflowException for very large values; the catch below only
                                // traces that and leaves timetaken unset.
                                ll.timetaken = Convert.ToInt32(taken * 1000);
                            }
                            catch (Exception Ex)
                            {
                                System.Diagnostics.Trace.WriteLine(DC.S15 + Ex.Message);
                            }

                            st = dateTT;
                            break;

                        case LogLineComponents.TIMETAKEN_MS:
                            var dateMS = st;
                            j = FindIndex(ref s, splitchar, i + 1);
                            st = s.Substring(i + 1, j - (i + 1));
                            i = j;
                            var takenms = 0;
                            // Same fallbacks as TIMETAKEN, but the value is already whole
                            // milliseconds and stays 0 when every attempt fails.
                            if (!Int32.TryParse(st, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out takenms))
                            {
                                st = st.Trim(separatorsH);
                                if (!Int32.TryParse(st, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out takenms))
                                {
                                    var st_i = st.IndexOf('/');
                                    if (st_i >= 0)
                                    {
                                        st = st.Substring(st_i + 1);
                                    }

                                    Int32.TryParse(st, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out takenms);
                                }
                            }

                            ll.timetaken = takenms;

                            st = dateMS;
                            break;

                        case LogLineComponents.TIMETAKEN_COMB:
                            var dateTC = st;
                            // The cursor jumps to the next '/' and the value after it is read, so
                            // "12/345" gives 345. A field without '/' puts i at s.Length, the next
                            // search returns -99, and the Substring below throws, so the line
                            // returns null.
                            i = FindIndex(ref s, '/', i + 1);
                            var j1 = FindIndex(ref s, splitchar, i + 1);
                            st = s.Substring(i + 1, j1 - (i + 1));
                            i = j1;
                            // Quotes, slashes, asterisks and spaces are stripped before the same
                            // three parse attempts as TIMETAKEN_MS.
                            st = st.Trim(new[] { ' ', '*', '"', '\'', '/', '\\' });
                            int timeTakenMs = 0;
                            if (!Int32.TryParse(st, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out timeTakenMs))
                            {
                                st = st.Trim(separatorsH);
                                if (!Int32.TryParse(st, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out timeTakenMs))
                                {
                                    var st_i = st.IndexOf('/');
                                    if (st_i >= 0)
                                    {
                                        st = st.Substring(st_i + 1);
                                    }

                                    Int32.TryParse(st, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out timeTakenMs);
                                }
                            }

                            ll.timetaken = timeTakenMs;
                            st = dateTC;
                            break;

                        case LogLineComponents.UnknownQuotes:
                            j = FindIndex(ref s, '"', i);
                            var jiq3 = FindIndex(ref s, '"', j + 1);
                            // The cursor always moves past the quoted value; the value itself is
                            // kept only when custom columns are enabled.
                            if (ParseCustomColumns)
                            {
                                ll.AddAdditional(s.Substring(j + 1, jiq3 - (j + 1)));
                            }

                            i = jiq3 + 1;
                            break;

                        case LogLineComponents.Unknown:
                            var ik2 = i == 0 ? 0 : i + 1;
                            j = FindIndex(ref s, splitchar, ik2);
                            // Once the line is exhausted, an empty entry is added whether or not
                            // custom columns are enabled, and the cursor does not move.
                            if (j == -99)
                            {
                                ll.AddAdditional(String.Empty);
                                break;
                            }
                            if (ParseCustomColumns)
                            {
                                ll.AddAdditional(s.Substring(ik2, j - ik2));
                            }

                            i = j;
                            break;

                        default:
                            // Columns with no handler are skipped by moving to the next delimiter.
                            i = FindIndex(ref s, splitchar, i + 1);
                            break;
                    }
                }

                // The date text gathered above is converted in stages. A failure of the first
                // attempt moves on to a chain of fallback patterns. Each fallback that succeeds
                // stores its pattern in li.dateParse, so later lines sharing this LoggerInfo go
                // straight to it.
                if (!String.IsNullOrWhiteSpace(st))
                {
                    st = st.Trim();
                    try
                    {
                        if (li.dateParse == null)
                        {
                            // Without a pattern, DateTime.Parse reads the text using the current
                            // culture.
                            ll.dt = DateTime.Parse(st);
                        }
                        else if (st != null)
                        {
                            ll.dt = DateTime.ParseExact(st, li.dateParse, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                        }
                        else
                        {
                            ll.dt = DateTime.Now;
                        }
                    }
                    catch
                    {
                        bool ok = false;
                        try
                        {
                            if (li.dateParse != null)
                            {
                                // If the pattern contains DC.S22 after its first character, that
                                // part is removed and the last six characters of the text are
                                // dropped before parsing.
                                if (li.dateParse.IndexOf(DC.S22) > 0)
                                {
                                    string ff = li.dateParse.Replace(DC.S22, String.Empty).Trim();
                                    st = st.Substring(0, st.Length - 6);
                                    ll.dt = DateTime.ParseExact(st, ff, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                                    li.dateParse = ff;
                                    ok = true;
                                }
                            }
                        }
                        catch
                        {
                            System.Diagnostics.Trace.WriteLine(DC.S23);
                        }

                        if (!ok)
                        {
                            try
                            {
                                // Next attempt: C.S3, the same pattern the Nginx parser uses for
                                // its dates.
                                ll.dt = DateTime.ParseExact(st, C.S3, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                                li.dateParse = C.S3;
                                ok = true;
                            }
                            catch
                            {
                                System.Diagnostics.Trace.WriteLine(DC.S25);
                            }
                        }

                        if (!ok)
                        {
                            try
                            {
                                ll.dt = DateTime.ParseExact(st, DC.S31, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                                li.dateParse = DC.S31;
                                ok = true;
                            }
                            catch
                            {
                                System.Diagnostics.Trace.WriteLine(DC.S26);
                            }
                        }

                        if (!ok)
                        {
                            try
                            {
                                // Parsed with DC.S27, but DC.upper_Case_DDMMYY, not DC.S27, is
                                // stored as the pattern for later lines.
                                ll.dt = DateTime.ParseExact(st, DC.S27, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                                li.dateParse = DC.upper_Case_DDMMYY;
                                ok = true;
                            }
                            catch
                            {
                                System.Diagnostics.Trace.WriteLine(DC.S26);
                            }
                        }

                        if (!ok)
                        {
                            System.Diagnostics.Trace.WriteLine(DC.S28);
                            // Last resort is DateTime.Parse. If it throws, the exception leaves
                            // this catch and the outer handler returns null. A year before 2005
                            // clears li.dateParse, so following lines start again with
                            // DateTime.Parse.
                            ll.dt = DateTime.Parse(st);
                            if (ll.dt.Year < 2005)
                            {
                                li.dateParse = null;
                            }
                            else
                            {
                                ok = true;
                            }
                        }
                    }
                }

                if (li.adjustTimeHours != 0)
                {
                    ll.dt = ll.dt.AddHours(li.adjustTimeHours);
                }

                var ll_code = 0;
                // Status text that does not parse is trimmed of separators and tried again; a
                // result of 0 then becomes 400. "\"404\"" gives 404, while "-" trims to empty and
                // gives 400. A status that was never read stays null and leaves the code 0.
                if (!Int32.TryParse(req_status, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out ll_code))
                {
                    if (req_status != null)
                    {
                        req_status = req_status.Trim(separatorsH);
                        Int32.TryParse(req_status, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out ll_code);
                        if (ll_code == 0)
                        {
                            ll_code = 400;
                        }

                        // ll.request must already be set when this branch runs; a null request
                        // throws and the line is returned as null.
                        ll.request = ll.request.Trim(separatorsH);
                    }
                }

                // With no address column, ipaddr becomes empty and no lookup is made.
                if (ll.ipaddr == null)
                {
                    ll.ipaddr = string.Empty;
                }
                else
                {
                    if (ip2c.CityData)
                    {
                        ip2c.getCountryCityName(ll.ipaddr, out ll.country, out ll.city);
                    }
                    else
                    {
                        ll.SetCountry(ip2c.getCountryName(ll.ipaddr));
                    }
                }

                ll.code = ll_code;
                return ll;
            }
            catch (Exception Ex)
            {
                GARVEDEX.Common.Debug.Error(DC.S8 + Ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Lenient integer parse. The raw text is tried first, so "-0700" keeps its sign. Only
        /// failing text is trimmed of separatorsH, which includes '-', and retried. Null or
        /// non-numeric text gives 0, so "\"404\"" gives 404 and "-" gives 0.
        /// </summary>
        private static int ParseInt(string s)
        {
            var v = 0;
            if (!Int32.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v))
            {
                if (s != null)
                {
                    s = s.Trim(separatorsH);
                    if (!Int32.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v))
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }

            return v;
        }

        /// <summary>
        /// Same staged parse as ParseInt, but for 64-bit byte counts; null or non-numeric text
        /// gives 0.
        /// </summary>
        private static long ParseSZ(string s)
        {
            var v = 0L;
            if (!Int64.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v))
            {
                if (s != null)
                {
                    s = s.Trim(separatorsH);
                    if (!Int64.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v))
                    {
                        return 0L;
                    }
                }
                else
                {
                    return 0L;
                }
            }

            return v;
        }

        /// <summary>
        ///     Takes a log line - parses and sets all components, IIS version &lt; 7.0
        /// </summary>
        /// <param name="line">log line from file</param>
        /// <param name="li">set LoggerInfo class</param>
        /// <returns>returns LogLine class</returns>
        public LogLine parseAccessLogEntryW3C(ref string line, LoggerInfo li)
        {
            try
            {
                //database > Demo Site - IIS Logs
                //#Fields: date time s-sitename s-computername s-ip cs-method cs-uri-stem cs-uri-query s-port cs-username c-ip cs-version cs(User-Agent) cs(Cookie) cs(Referer) cs-host sc-status sc-substatus sc-win32-status sc-bytes cs-bytes time-taken
                if (line[0] == DC.htag)
                {
                    if (line.StartsWith(C.S17, System.StringComparison.OrdinalIgnoreCase))
                    {
                        // The text after the first eight characters replaces the column list
                        // through ResetFormats, so every later line is cut with the new order.
                        var hs = line.Substring(8).Trim();
                        li.ResetFormats(hs);
                    }
                    else if (line.StartsWith(C.S18, System.StringComparison.OrdinalIgnoreCase))
                    {
                        // The eleven characters starting at index 6, with DC.S1 added, are kept in
                        // strdtstart; short TIME values are prefixed with this text further down.
                        var hs = line.Substring(6, 11).TrimStart();
                        li.strdtstart = hs + DC.S1;
                    }
                    else if (line.StartsWith(C.S19, System.StringComparison.OrdinalIgnoreCase) &&
                             line.IndexOf(C.S32) > 0)
                    {
                        // Later lines are split on tabs. split is read from li only after this
                        // block, so the change applies from the next line on.
                        li.split = DC.tab;
                    }
                    return null;
                }

                var split = li.split;
                var i = 0;
                var j = 0;

                var date = string.Empty;
                var url = string.Empty;
                var user = string.Empty;
                var ip = string.Empty;
                var vhost = string.Empty;
                var useragent = string.Empty;
                // The referrer starts as DC.S2 and keeps that value when no REFERER column exists.
                string refer = DC.S2;
                string size = null;
                string status = null;
                string timetaken = null;
                var ll = new LogLine();
                var LLCs = li.LLC_Formats;

                // i ends on the delimiter after the current field, and j is the field's start.
                // Several cases reuse the j left by an earlier column, so the order of LLC_Formats
                // changes the result.
                foreach (var X in LLCs)
                {
                    switch (X)
                    {
                        case LogLineComponents.DATE:
                            j = i == 0 ? 0 : i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            // DATE adds DC.S1 and the field to date, so date begins with DC.S1.
                            date += DC.S1 + line.Substring(j, i - j);
                            break;

                        case LogLineComponents.TIME:
                            i = FindIndex(ref line, split, i + 1);
                            // j is not reset, so when TIME directly follows DATE the text runs
                            // from the date field's start through the time field. This replaces
                            // the accumulated date with "D T" joined by the separator. A bare time
                            // of eight characters is under 11, so strdtstart is put in front of
                            // it.
                            date = line.Substring(j, i - j);
                            if (date.Length < 11)
                            {
                                date = li.strdtstart + date;
                            }

                            break;

                        case LogLineComponents.REQUEST1:
                            // Only records where the first request field starts. REQUEST2 and
                            // REQUEST3 then read from that start, so the method, stem and query
                            // become one url string with their separators kept.
                            j = i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            break;

                        case LogLineComponents.REQUEST2:
                            // Without an earlier REQUEST1, the field starts after the current
                            // delimiter.
                            if (j == 0)
                            {
                                j = i + 1;
                            }

                            i = FindIndex(ref line, split, i + 1);
                            url = line.Substring(j, i - j);
                            break;

                        case LogLineComponents.REQUEST3:
                            i = FindIndex(ref line, split, i + 1);
                            url = line.Substring(j, i - j);
                            break;

                        case LogLineComponents.USER:
                            j = i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            user = line.Substring(j, i - j);
                            break;

                        case LogLineComponents.HOST:
                            j = i == 0 ? 0 : i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            // Blank or placeholder-only host fields are skipped, so with two HOST
                            // columns the last non-blank one wins.
                            var tmp = line.Substring(j, i - j).Trim(separatorsH);
                            if (string.IsNullOrWhiteSpace(tmp))
                            {
                                continue;
                            }

                            ip = tmp;
                            break;

                        case LogLineComponents.VIRTUALHOST:
                            j = i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            vhost = line.Substring(j, i - j);
                            break;

                        case LogLineComponents.USERAGENT:
                            j = i + 1;
                            // For a quoted agent, the read starts on the delimiter and ends just
                            // after the closing quote. Trim(separatorsH) then removes both the
                            // delimiter and the quotes. When j equals the line length, line[j]
                            // throws and the line returns null.
                            if (line[j] == '"')
                            {
                                j--; // prepend required
                                i = FindIndex(ref line, '"', i + 2) + 1; // +1 incase it's the last string, fixed further down
                            }
                            else
                            {
                                i = FindIndex(ref line, split, i + 1);
                            }
                            useragent = line.Substring(j, i - j).Trim(separatorsH);
                            break;

                        case LogLineComponents.REFERER:
                            j = i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            refer = line.Substring(j, i - j);
                            break;

                        case LogLineComponents.SIZE:
                            j = i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            size = line.Substring(j, i - j);
                            break;

                        case LogLineComponents.STATUS:
                            j = i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            status = line.Substring(j, i - j);
                            break;

                        case LogLineComponents.TIMETAKEN:
                        case LogLineComponents.TIMETAKEN_MS:
                            j = i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            timetaken = line.Substring(j, i - j);
                            break;

                        case LogLineComponents.UnknownQuotes:
                            j = i + 1;
                            // The value runs from the opening quote to just after the next quote,
                            // so its quotes are kept in the stored custom entry.
                            j = FindIndex(ref line, '"', i + 1);
                            i = FindIndex(ref line, '"', i + 2) + 1; // +1 incase it's the last string, fixed further down
                            if (ParseCustomColumns)
                            {
                                ll.AddAdditional(line.Substring(j, i - j));
                            }

                            break;

                        case LogLineComponents.Unknown:
                            j = i + 1;
                            i = FindIndex(ref line, split, i + 1);
                            if (ParseCustomColumns)
                            {
                                ll.AddAdditional(line.Substring(j, i - j));
                            }

                            break;

                        default:
                            // Unlike FindIndex, a missing delimiter gives -1 here, and j follows i
                            // so the next field starts after it.
                            i = line.IndexOf(split, i + 1);
                            j = i;
                            break;
                    }
                }

                if (ip.IndexOf('"') >= 0) ip = ip.Trim(new[] { '"' });
                if (refer.IndexOf('"') >= 0) refer = refer.Trim(new[] { '"' });
                if (useragent.IndexOf('"') >= 0) useragent = useragent.Trim(new[] { '"' });

                // Only the first entry of a comma list is kept as the address.
                var ix = ip.IndexOf(',');
                if (ix > 0)
                {
                    ip = ip.Substring(0, ix);
                }

                DateTime dt;
                // DateTime.Parse uses the current culture, and a failure throws and returns null.
                // No date leaves DateTime.MinValue, where a negative adjustHours later throws as
                // well.
                if (!string.IsNullOrWhiteSpace(date))
                {
                    dt = DateTime.Parse(date);
                }
                else
                {
                    dt = DateTime.MinValue;
                }

                var isize = 0;
                var stat = 0;
                var ittaken = 0;
                // Plain TryParse with the current culture gives 0 on failure. Size is read as int
                // here, so a value above Int32.MaxValue also ends as 0.
                if (size != null) Int32.TryParse(size, out isize);
                if (status != null) Int32.TryParse(status, out stat);
                if (timetaken != null) Int32.TryParse(timetaken, out ittaken);

                ll.ipaddr = ip;
                ll.dt = dt;
                ll.request = url;
                ll.code = stat;
                ll.size = isize;
                ll.timeshift = 0;
                ll.Logname = string.Empty;
                ll.User = user;
                ll.vhost = vhost;
                if (ip2c.CityData)
                {
                    ip2c.getCountryCityName(ll.ipaddr, out ll.country, out ll.city);
                }
                else
                {
                    ll.SetCountry(ip2c.getCountryName(ll.ipaddr));
                }
                ll.useragent = useragent;
                ll.referrer = refer;
                ll.timetaken = ittaken;
                if (li.adjustTimeHours != 0)
                {
                    ll.dt = ll.dt.AddHours(li.adjustTimeHours);
                }

                return ll;
            }
            catch (Exception Ex)
            {
                GARVEDEX.Common.Debug.Error(DC.S8 + Ex.Message);
                return null;
            }
        }

        /// <summary>
        ///     Takes a log line - parses and sets all components, GlassFish Server
        /// </summary>
        /// <param name="line">log line from file</param>
        /// <param name="li">set LoggerInfo class</param>
        /// <returns>returns LogLine class</returns>
        public LogLine parseAccessLogEntryGlassFish(ref string s, LoggerInfo li)
        {
            // GlassFish lines are read as a fixed run of quoted fields (address, user, time with
            // offset, request) followed by unquoted status and size and a quoted time taken. Each
            // position is found relative to the previous one.
            var ll = new LogLine();

            try
            {
                // The line must begin with a quote, so reading starts at index 1.
                var i = 1;
                var j = 1;

                // ipaddr
                i = FindIndex(ref s, '"', j);
                ll.ipaddr = s.Substring(j, i - j).Trim(new[] { '"', ' ' });
                // user
                j = i + 3;
                i = FindIndex(ref s, '"', j);
                ll.User = s.Substring(j, i - j).Trim(new[] { '"', ' ' });
                // time|timeshift
                j = i + 3;
                i = FindIndex(ref s, '"', j);
                var timeStr = s.Substring(j, i - j).Trim(new[] { '"', ' ' });
                // url
                j = i + 3;
                i = FindIndex(ref s, '"', j);
                ll.request = s.Substring(j, i - j).Trim(new[] { '"', ' ' });
                // status
                j = i + 1;
                // Status is the unquoted token between the next two spaces after the request's
                // closing quote.
                j = FindIndex(ref s, ' ', j);
                i = FindIndex(ref s, ' ', j + 1);
                var status = s.Substring(j, i - j).Trim(new[] { '"', ' ' });
                // size
                j = i;
                j = FindIndex(ref s, ' ', j);
                i = FindIndex(ref s, ' ', j + 1);
                var sizeStr = s.Substring(j, i - j).Trim(new[] { '"', ' ' });
                // timetaken
                j = i;
                // Time taken is read between the next pair of double quotes after the size.
                j = FindIndex(ref s, '"', j);
                i = FindIndex(ref s, '"', j + 1);
                var timetakenStr = s.Substring(j, i - j).Trim(new[] { '"', ' ' });

                try
                {
                    // The time field is split at its first space: the part before it is parsed
                    // with DC.S31, and the part after it goes through ParseInt into timeshift. A
                    // failure is only traced, and dt keeps its default value.
                    i = FindIndex(ref timeStr, ' ', 1);
                    var ts = timeStr.Substring(i + 1, timeStr.Length - (i + 1));
                    ll.timeshift = ParseInt(ts);
                    var st = timeStr.Substring(0, i).Trim();
                    ll.dt = DateTime.ParseExact(st, DC.S31, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                }
                catch
                {
                    System.Diagnostics.Trace.WriteLine(DC.Wrong_Time_Format_GlassFish);
                }

                // ParseInt turns text that is missing or not a number into 0 instead of failing
                // the line.
                ll.code = ParseInt(status);
                ll.size = ParseInt(sizeStr);
                ll.timetaken = ParseInt(timetakenStr);

                if (li.adjustTimeHours != 0)
                {
                    ll.dt = ll.dt.AddHours(li.adjustTimeHours);
                }

                if (ip2c.CityData)
                {
                    ip2c.getCountryCityName(ll.ipaddr, out ll.country, out ll.city);
                }
                else
                {
                    ll.SetCountry(ip2c.getCountryName(ll.ipaddr));
                }
            }
            catch (Exception Ex)
            {
                // Failures here go to Trace instead of the Debug.Error log used by the other
                // parsers.
                System.Diagnostics.Trace.WriteLine(DC.Wrong_Format_GlassFish + Ex);
                return null;
            }

            return ll;
        }

        /// <summary>
        /// Characters stripped from the ends of fields by the access-log parsers, ParseInt and
        /// ParseSZ. '-' is included, so a lone "-" placeholder becomes empty.
        /// </summary>
        private static char[] separatorsH = new char[] { '\\', ' ', '"', '|', ',', '-', '[', ']', '\t', ';' };
        /// <summary>
        /// Trim set for the Nginx values cut by sGet.
        /// </summary>
        private static char[] separatorsQ = new char[] { ' ', ',', '"' };
        /// <summary>
        /// Split set for the comma-separated IIS6 format.
        /// </summary>
        private static char[] separatorsComma = new char[] { ',' };

        /// <summary>
        ///     Takes a log line - parses and sets all components, IIS version &lt; 7.0
        /// </summary>
        /// <param name="line">log line from file</param>
        /// <param name="li">set LoggerInfo class</param>
        /// <returns>returns LogLine class</returns>
        public LogLine parseAccessLogEntryIIS6(ref string line, LoggerInfo li)
        {
            try
            {
                //10.0.2.10, -, 3/17/2009, 23:15:30, W3SVC1, DEVSERVER, 10.0.2.10, 0, 275, 167, 304, GET, iisstart.htm, -,
                var split = line.Split(separatorsComma, StringSplitOptions.RemoveEmptyEntries);
                var n = new LogLine();
                n.ipaddr = split[0].Trim();
                n.User = split[1].Trim();
                var date = split[2].Trim();
                var time = split[3].Trim();
                // Date and time are joined with DC.S1 and read by DateTime.Parse with the current
                // culture.
                n.dt = DateTime.Parse(date + DC.S1 + time);
                n.Logname = split[4].Trim();
                // Entries 5 and 6 are kept only as custom columns.
                if (ParseCustomColumns)
                {
                    n.AddAdditional(split[5].Trim());
                }

                if (ParseCustomColumns)
                {
                    n.AddAdditional(split[6].Trim());
                }

                // Entry 7 is time taken, entries 8 and 9 are bytes received and sent, and entry 10
                // is the status. TryParse leaves 0 for text that is not a number.
                int.TryParse(split[7].Trim(), out n.timetaken);
                int bytesRec;
                int bytesSent;
                int.TryParse(split[8].Trim(), out bytesRec);
                int.TryParse(split[9].Trim(), out bytesSent);
                n.Bytes_Rec = bytesRec;
                n.Bytes_Sent = bytesSent;
                int.TryParse(split[10], out n.code);
                if (ParseCustomColumns)
                {
                    // Entry 11 is kept only as a custom column.
                    n.AddAdditional(split[11]);
                }

                n.request = split[12].Trim();
                n.request = n.request + DC.S1 + split[13].Trim();
                // Entries 12 and 13 form the request, joined with DC.S1. An optional entry 14 that
                // differs from DC.S2 is added directly with no separator.
                var ad = split.Length > 14 ? split[14].Trim() : DC.S2;
                if (ad != DC.S2)
                {
                    n.request += ad;
                }

                if (ip2c.CityData)
                {
                    ip2c.getCountryCityName(n.ipaddr, out n.country, out n.city);
                }
                else
                {
                    n.SetCountry(ip2c.getCountryName(n.ipaddr));
                }

                if (li.adjustTimeHours != 0)
                {
                    n.dt = n.dt.AddHours(li.adjustTimeHours);
                }

                return n;
            }
            catch (Exception Ex)
            {
                GARVEDEX.Common.Debug.Error(DC.S8 + Ex.Message);
                return null;
            }
        }
    }
}
