/*
 * Exercises the access-log parser and the log settings it reads from. Each test builds a
 * LoggerInfo from a format string, hands a raw line to parseAccessLogEntry through the Parse
 * helper, and checks the LogLine fields that come back. xUnit makes a new class instance per test,
 * so setting ParseCustomColumns on the shared parser in one test does not reach the others. The
 * last tests check how a truncated line shows in the list view and how error-log files are
 * recognised from their text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GARVEDEX.Parser;
using Xunit;
using C = GARVEDEX.Parser.LogLineComponents;

namespace HttpLogsViewer.Tests
{
    /// <summary>
    /// Formats are made of the table's own keys (kl.IO = host, IQ = time, IS = status...); the
    /// default date pattern is kl.JH(), "JH": a literal J, then the hour.
    /// </summary>
    public class ParserTests
    {
        private readonly Parser parser = new Parser();

        /// <summary>
        /// A null LoggerInfo is replaced by one built from format. The line goes by ref to
        /// parseAccessLogEntry, but only this local copy can change, never the caller's variable.
        /// </summary>
        private LogLine Parse(string format, string line, LoggerInfo li = null)
        {
            return parser.parseAccessLogEntry(ref line, li ?? new LoggerInfo("a.log", 0, format));
        }

        [Fact]
        public void ReadsALineInTheFormatsColumns()
        {
            // Seven '|'-separated keys map one-to-one, in order, onto the LogLineComponents values
            // in LLC_Formats.
            var li = new LoggerInfo("a.log", 0, "IO|IP|Ip|IQ|Iq|IS|Is");
            Assert.Equal(new[] { C.HOST, C.LOGNAME, C.USER, C.TIME, C.REQUEST1, C.STATUS, C.SIZE }, li.LLC_Formats);
            // format is null because li already carries it. "[J5 +0100]" fits the default pattern
            // JH, giving hour 5, and the +0100 zone is kept apart as timeshift 100 while dt stays
            // at 5.
            var ll = Parse(null, "8.8.8.8|-|bob|[J5 +0100]|GET / HTTP/1.1|200|1234", li);
            Assert.Equal("8.8.8.8", ll.ipaddr);
            Assert.Equal("bob", ll.User);
            Assert.Equal(5, ll.dt.Hour);
            Assert.Equal(100, ll.timeshift);
            Assert.Equal("GET / HTTP/1.1", ll.request);
            Assert.Equal(200, ll.code);
            Assert.Equal(1234, ll.size);
            // The country comes from the host address, not from any column of the line.
            Assert.Equal("US", ll.country);
        }

        [Fact]
        public void FormatStringRules()
        {
            // With no '|' in the format, the space becomes the split character, giving three
            // tokens.
            var li = new LoggerInfo("a.log", 0, "IO IQ IS");
            Assert.Equal(3, li.Formats.Length);
            Assert.Equal(' ', li.split);
            // A bracket opened in one token is closed in the next.
            li.ResetFormats("IO|[Ip|IP]|IS");
            Assert.Equal(new[] { "IO", "[Ip|IP]", "IS" }, li.Formats);
            Assert.Equal('|', li.split);
            // LLC_Formats follows token order, not any fixed order of components.
            li.ResetFormats("IS|IO");
            Assert.Equal(new[] { C.STATUS, C.HOST }, li.LLC_Formats);
            // Date tokens set the date pattern.
            li.ResetFormats("IO|iYiZ|IS");
            Assert.Equal(C.DateSimple, li.LLC_Formats[1]);
            // The two date tokens become one DateSimple column, and dateParse is set to iYJA, not
            // to the tokens as written.
            Assert.Equal("iYJA", li.dateParse);
            li.ResetFormats("IO|iB|IS");
            // iB is read as a universal timestamp, so no date pattern is kept.
            Assert.Equal(C.TIME_UNIVERSAL, li.LLC_Formats[1]);
            Assert.Null(li.dateParse);
            // A format of JI alone gives logtype 1.
            Assert.Equal(1, new LoggerInfo("a.log", 0, "JI").logtype);
        }

        [Fact]
        public void QuotedFields()
        {
            // The quotes around request, referrer and user agent are removed from the stored
            // values.
            var ll = Parse("IO|IQ|iC|IS|iR|iq", "8.8.8.8|[J5 +0100]|\"GET / HTTP/1.1\"|200|\"http://r/\"|\"UA x\"");
            Assert.Equal("GET / HTTP/1.1", ll.request);
            Assert.Equal("http://r/", ll.referrer);
            Assert.Equal("UA x", ll.useragent);
            // Ix reads the time even inside quotes, and the zone -0200 gives timeshift -200.
            ll = Parse("IO|Ix|IS|Is", "8.8.8.8|\"[J7 -0200]\"|200|1");
            Assert.Equal(7, ll.dt.Hour);
            Assert.Equal(-200, ll.timeshift);
            // ToRawLogLine rebuilds a space-separated line: hour padded to 07, minutes and seconds
            // 00, the zone, an empty quoted request, then status and size.
            Assert.EndsWith(":07:00:00 -0200] \"\" 200 1", ll.ToRawLogLine());
        }

        [Fact]
        public void HostColumns()
        {
            // ia drops the :443 port, and iF keeps only the first address of a comma list.
            Assert.Equal("8.8.8.8", Parse("ia|IS|Is", "8.8.8.8:443|200|5").ipaddr);
            Assert.Equal("8.8.8.8", Parse("iF|IS|Is", "8.8.8.8, 10.0.0.1|200|5").ipaddr);
            // With tab as the separator, IV fills vhost and IO the host.
            var ll = Parse("IV\tIO\tIS\tIs", "vh\t8.8.8.8\t200\t7");
            Assert.Equal("vh", ll.vhost);
            Assert.Equal("8.8.8.8", ll.ipaddr);
        }

        [Fact]
        public void StatusColumn()
        {
            // A non-numeric status such as abc is stored as 400, and the line is still returned.
            Assert.Equal(400, Parse("IO|Iq|IS|Is", "8.8.8.8|GET /|abc|5").code);
            // With a space separator, the bracketed time stays one field despite its inner space.
            Assert.Equal(404, Parse("IO IQ IS", "8.8.8.8 [J5 +0100] 404").code);
        }

        [Fact]
        public void TimeTakenAndTimeUniversalKeepTheDate()
        {
            // IW is in seconds and stored in milliseconds, so 0.25 becomes 250, and the date read
            // from IQ is left as it was.
            var ll = Parse("IO|IQ|IW|IS|Is", "8.8.8.8|[J5 +0100]|0.25|200|1");
            Assert.Equal(250, ll.timetaken);
            Assert.Equal(5, ll.dt.Hour);
            // Iw is stored as written: 300 stays 300, and iA takes the part after the slash, so
            // 5/300 also gives 300.
            Assert.Equal(300, Parse("IO|Iw|IS|Is", "8.8.8.8|300|200|1").timetaken);
            Assert.Equal(300, Parse("IO|iA|IS|Is", "8.8.8.8|5/300|200|1").timetaken);
            Assert.Equal(new DateTime(2015, 1, 2, 10, 11, 12), Parse("IO|iB|IS|Is", "8.8.8.8|2015-01-02T10:11:12|200|1").dt);
        }

        [Fact]
        public void DateFallbacks()
        {
            // The stand-by pattern C.S3 is tried and kept for the next lines.
            var li = new LoggerInfo("a.log", 0, "IO|IQ|IS|Is");
            Assert.NotNull(Parse(null, "8.8.8.8|[S3 +0100]|200|1", li));
            Assert.Equal("S3", li.dateParse);
            // A full 2015-01-02 10:11:12 inside the brackets is read as that date and time.
            Assert.Equal(new DateTime(2015, 1, 2, 10, 11, 12), Parse("IO|IQ|IS|Is", "8.8.8.8|[2015-01-02 10:11:12 +0100]|200|1").dt);
            // When no date pattern fits, the whole line is refused with null instead of a LogLine
            // with a default date.
            Assert.Null(Parse("IO|IQ|IS|Is", "8.8.8.8|[zz +0100]|200|1"));
        }

        [Fact]
        public void CustomColumns()
        {
            parser.ParseCustomColumns = true;
            // The zz and Inzz values land in Additional in column order, the Inzz value without
            // its quotes.
            Assert.Equal(new[] { "cust", "q c" }, Parse("IO|zz|Inzz|IS|Is", "8.8.8.8|cust|\"q c\"|200|1").Additional);
        }

        [Fact]
        public void ALineCutShortAfterItsTimeShowsEveryColumn()
        {
            // The last line of a log still being written: no request yet.
            var ll = Parse("IO|IP|Ip|IQ|Iq|IS|Is", "8.8.8.8|-|bob|[J5 +0100");
            // The line stops inside the time field, yet a LogLine still comes back, with the
            // request left null.
            Assert.Null(ll.request);
            using (var lv = new DummyListView(false))
            {
                // The columns are chosen, the lines are given, and then SetMode builds the rows.
                lv.ColumnsVisible = (int)(LogColumnDef.USER | LogColumnDef.DATE | LogColumnDef.REQUEST | LogColumnDef.STATUS | LogColumnDef.SIZE);
                lv.AllItems = new List<LogLine>(new[] { ll });
                lv.SetMode(DummyListViewMode.All);
                string[] row = lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text).ToArray();
                // Host, user and date are filled, while the missing request shows as empty text
                // and status and size as 0.
                Assert.Equal(new[] { "8.8.8.8", "bob", ll.dt.ToString(), "", "0", "0" }, row);
            }
        }

        [Fact]
        public void DetectsAnApache24ErrorLog()
        {
            // IsErrorLogT reads the file written here. Fractional seconds and the module:level
            // bracket give the 2.4 form.
            Assert.Equal(ErrorLogType.Apache24, parser.IsErrorLogT(TestEnv.WriteFile("x.log",
                "[Sun Dec 27 03:55:30.020943 2015] [core:S4] [pid 1:tid 2] [client 8.8.8.8:50950] File does not exist")));
        }

        [Fact]
        public void ErrorLogRules()
        {
            // Without fractional seconds or a module prefix, the 2.2 form is chosen.
            Assert.Equal(ErrorLogType.Apache22, parser.IsErrorLogT(TestEnv.WriteFile("x.log", "[Sun Dec 27 15:55:30 2015] [S5] [client 8.8.8.8] x")));
            // An unknown level zz, a plain access line and a missing file all give false rather
            // than an exception.
            Assert.False(parser.IsErrorLog(TestEnv.WriteFile("x.log", "[Sun Dec 27 03:55:30 2015] [zz] [client 8.8.8.8] x")));
            Assert.False(parser.IsErrorLog(TestEnv.WriteFile("x.log", "8.8.8.8 - - [J5 +0100] \"GET / HTTP/1.1\" 200 5")));
            Assert.False(parser.IsErrorLog(Path.Combine(TestEnv.NewDir(), "none.log")));
        }
    }
}
