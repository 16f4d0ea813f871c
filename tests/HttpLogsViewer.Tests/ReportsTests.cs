using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ApacheLogsView;
using GARVEDEX.Parser;
using Xunit;
using static HttpLogsViewer.Tests.TestEnv;

namespace HttpLogsViewer.Tests
{
    /// <summary>
    /// The Reports menu on a log made here: each report's data set, as the report window is
    /// given it. A locked user has most report items disabled: those items are clicked past
    /// their disabled state, the others as the user clicks them.
    /// </summary>
    public sealed class ReportsTests : IClassFixture<ReportsTests.Window>
    {
        public sealed class Window : IDisposable
        {
            public readonly MainFormHarness H;

            public Window()
            {
                H = new MainFormHarness();
                string log = TestEnv.WriteFile("access.log",
                    "8.8.8.8|bob|2024-03-05T10:15:00|GET /index.html HTTP/1.1|200|1000|\"http://www.google.com/search?q=logs\"|\"Mozilla/5.0 (Windows NT 10.0; ca) Chrome/120\"|0.25",
                    "8.8.8.8|bob|2024-03-05T10:45:00|GET /a.png HTTP/1.1|200|500|\"http://site/index.html\"|\"Mozilla/5.0 (Windows NT 10.0; ca) Chrome/120\"|0.5",
                    "81.2.69.160|-|2024-03-05T11:05:00|GET /robots.txt HTTP/1.1|404|50|\"-\"|\"Mozilla/5.0 (compatible; Googlebot/2.1)\"|1.0",
                    "81.2.69.160|-|2024-03-06T09:00:00|GET /b.css HTTP/1.1|304|0|\"http://www.bing.com/search?q=viewer\"|\"Mozilla/5.0 (X11; Linux) Firefox/115\"|0.1",
                    "2a00:1450::1|alice|2024-04-06T09:30:00|POST /login HTTP/1.1|500|20|\"-\"|\"Mozilla/5.0 (iPhone; ci) Safari\"|2.0",
                    "8.8.4.4|-|2024-04-06T09:40:00|GET /index.html HTTP/1.1|200|1000|\"http://www.google.com/search?q=logs\"|\"Mozilla/5.0 (Windows NT 10.0; ca) Chrome/120\"|0.3");
                // host, user, time, request, status, size, referrer, user agent, time taken. The
                // browser names are hidden strings: their keys stand in the user agents (ca for a
                // desktop browser, ci for a mobile one).
                Assert.True((bool)H.Call("addLog", new LoggerInfo(log, 0, "IO|Ip|iB|Iq|IS|Is|iR|iq|IW")));
            }

            public void Dispose()
            {
                H.Dispose();
            }
        }

        private readonly MainFormHarness h;

        public ReportsTests(Window w)
        {
            h = w.H;
        }

        /// <summary>Answers an input form with these values.</summary>
        private static Func<Form, bool> Answer(params string[] values)
        {
            return f =>
            {
                if (!(f is InputForm)) return false;
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                for (int i = 0; i < values.Length; i++) boxes[i].Text = values[i];
                f.DialogResult = DialogResult.OK;
                return true;
            };
        }

        /// <summary>Answers a date form with these days.</summary>
        internal static Func<Form, bool> Days(DateTime start, DateTime end)
        {
            return f =>
            {
                if (!(f is DateTimeForm)) return false;
                ((MonthCalendar)Field(f, "monthCalendar1")).SetDate(start);
                ((MonthCalendar)Field(f, "monthCalendar2")).SetDate(end);
                ((Button)Field(f, "button1")).PerformClick();
                return true;
            };
        }

        internal static readonly DateTime March5 = new DateTime(2024, 3, 5);

        internal static object Prop(object o, string name)
        {
            return o.GetType().GetProperty(name).GetValue(o);
        }

        /// <summary>
        /// Starts a report and returns the data set its window shows (then closes the window);
        /// the data set name must be the one of the report definition loaded.
        /// </summary>
        internal static object Report(MainFormHarness h, string item, Func<Form, bool> answer = null, bool locked = true)
        {
            int n;
            lock (h.Windows) n = h.Windows.Count;
            h.Answer = answer;
            ToolStripItem tsi = h.Field<ToolStripItem>(item);
            if (!locked) h.Click(item);
            else h.Run(f =>
            {
                tsi.Enabled = true;
                tsi.PerformClick();
                tsi.Enabled = false;
            });
            h.WaitFor(() => { lock (h.Windows) return h.Windows.Count > n; }, "the report of " + item);
            Form f;
            lock (h.Windows) f = h.Windows[n];
            object report = null;
            f.Invoke(new Action(() => report = Prop(Field(f, "reportViewer"), "LocalReport")));
            f.Invoke(new Action(f.Close));
            // The report's thread ends once its window is disposed.
            h.WaitFor(() => f.IsDisposed, "the report window to close");
            object source = ((IList)Prop(report, "DataSources"))[0];
            Assert.Contains("<DataSet Name=\"" + Prop(source, "Name") + "\"", (string)Prop(report, "ReportDefinition"));
            Assert.EndsWith("[access.log]", (string)Prop(report, "DisplayName"));
            return Prop(source, "Value");
        }

        private object Report(string item, Func<Form, bool> answer = null, bool locked = true)
        {
            return Report(h, item, answer, locked);
        }

        /// <summary>"key=count" for each key, in key order.</summary>
        private static string Counts<T>(object rows, Func<T, object> key)
        {
            return string.Join(" ", ((IEnumerable)rows).Cast<T>().GroupBy(key).OrderBy(g => g.Key)
                .Select(g => g.Key + "=" + g.Count()));
        }

        private static string Values(object dict, Func<ReportCount, object> value)
        {
            return string.Join(" ", ((Dictionary<DateTime, ReportCount>)dict).Values
                .OrderBy(c => c.Date).ThenBy(c => c.Name).Select(value));
        }

        [Fact]
        public void SourceIsTheFilteredLinesOrAllLines()
        {
            // Each count with the repFull it was made under.
            Assert.Equal(new[] { "3 False", "6 True" }, h.FilteredThenAll("reportSourceFilteredDataToolStripMenuItem",
                () => ((List<LogLine>)Report("visitMonthToolStripMenuItem", locked: false)).Count + " " + h.Field<Prefs>("prefs").repFull));
        }

        /// <summary>Draws the graph and returns its visitors (the root's count); the graph program it starts is closed.</summary>
        private int GraphVisitors()
        {
            string[] before = System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "*.bnxml");
            h.Click("drawGraphToolStripMenuItem");
            string file = null;
            System.Diagnostics.Process drawing = null;
            h.WaitFor(() => (file = System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "*.bnxml").Except(before).FirstOrDefault()) != null &&
                (drawing = System.Diagnostics.Process.GetProcesses().FirstOrDefault(p => System.IO.File.Exists("/proc/" + p.Id + "/cmdline") &&
                    System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(file))) != null, "the graph program");
            drawing.Kill();
            int count = BehaviourNode.Load(file).Count;
            System.IO.File.Delete(file);
            System.IO.File.Delete(file.Substring(0, file.Length - ".bnxml".Length));
            return count;
        }

        [Fact]
        public void GraphSourceIsTheFilteredLinesOrAllLines()
        {
            // The saved choice (filtered data) shows as the item's tick.
            Assert.True(h.Run(f => h.Field<ToolStripMenuItem>("graphSourceFilteredDataToolStripMenuItem").Checked));
            Assert.Equal(new[] { 2, 3 }, h.FilteredThenAll("graphSourceFilteredDataToolStripMenuItem", GraphVisitors));
        }

        [Fact]
        public void HitsAndVisitsPerHour()
        {
            // The day asked for.
            Assert.Equal("03/05 10=2 03/05 11=1",
                Counts<ReportCriteria>(Report("anyToolStripMenuItem", Days(March5, March5)), c => c.Criteria));
            // Visits: one line for each visitor (address and day).
            Assert.Equal("03/05 10=1 03/05 11=1",
                Counts<ReportCriteria>(Report("anyToolStripMenuItem2", Days(March5, March5)), c => c.Criteria));
        }

        [Fact]
        public void HitsPerDayAndMonth()
        {
            // Not locked: the log's own lines, grouped by day in the report.
            Assert.Equal("3/5/2024=3 3/6/2024=1 4/6/2024=2",
                Counts<LogLine>(Report("visitMonthToolStripMenuItem", locked: false), l => l.dt.Date.ToString("M/d/yyyy")));
            Assert.Equal("2024-03-01=4 2024-04-01=2",
                Counts<LogLine>(Report("hitsEachMonthToolStripMenuItem1"), l => l.dt.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void VisitsPerCountry()
        {
            Assert.Equal("GB=2 IE=1 US=3", Counts<LogLine>(Report("visitsByCountryToolStripMenuItem2", locked: false), l => l.Country));
            Assert.Equal("GB=2 IE=1 US=3", Counts<LogLine>(Report("worldToolStripMenuItem", locked: false), l => l.Country));
            Assert.Equal("IE=1 US=1", Counts<LogLine>(Report("visualCountryVisitsstartDateToolStripMenuItem",
                Days(new DateTime(2024, 4, 1), new DateTime(2024, 4, 30))), l => l.Country));
        }

        [Fact]
        public void VisitsByRequestReferrerAddressAndUser()
        {
            Assert.Equal("8.8.4.4=1 8.8.8.8=1",
                Counts<LogLine>(Report("visitsByRequestToolStripMenuItem", Answer("GET /index")), l => l.ipaddr));
            Assert.Equal("8.8.4.4=1 8.8.8.8=1", Counts<LogLine>(Report("visitsByReferrerToolStripMenuItem", Answer("http://www.google")), l => l.ipaddr));
            Assert.Equal("8.8.4.4=1 8.8.8.8=2", Counts<LogLine>(Report("visitsByIPToolStripMenuItem", Answer("8.8.")), l => l.ipaddr));
            Assert.Equal("bob=2", Counts<LogLine>(Report("vistsByUserToolStripMenuItem", Answer("bob")), l => l.User));
        }

        [Fact]
        public void UserAgentsAndBrowsers()
        {
            Assert.Equal("Chrome=3 Firefox=1 Googlebot=1 iPhone=1",
                Counts<LogLine>(Report("userAgentToolStripMenuItem3", locked: false), l => l.useragent));
            // One line for each visitor (address and day).
            Assert.Equal("Desktop=2 Mobile=1", Counts<LogLine>(Report("mobileVsDesktopToolStripMenuItem"), l => l.useragent));
        }

        [Fact]
        public void StatusCodes()
        {
            Assert.Equal("2xx: OK=3 3xx: Redirect=1 4xx: Client Error=1 5xx: Server Error=1",
                Counts<ReportCriteria>(Report("statusCodeToolStripMenuItem1"), c => c.Criteria));
            Assert.Equal("03-05 Code 2xx=2 03-05 Code 4xx=1 03-06 Code 3xx=1 04-06 Code 2xx=1 04-06 Code 5xx=1",
                Values(Report("statusCodePerDayToolStripMenuItem"), c => c.Date.ToString("MM-dd ") + c.Name + "=" + c.Count));
        }

        [Fact]
        public void BandwidthAndTimeTaken()
        {
            Assert.Equal("03-05:1550/3 03-06:0/1 04-06:1020/2", Values(Report("bandwidthToolStripMenuItem2"),
                c => c.Date.ToString("MM-dd:") + ((BandwidthCount)c).Bandwidth + "/" + c.Count));
            // Each hour of the day asked for: the longest and the average time (ms).
            Assert.Equal("10 Average=375 10 Maximum=500 11 Average=1000 11 Maximum=1000",
                Values(Report("timeTakenToolStripMenuItem2", Days(March5, March5)),
                    c => c.Date.Hour + " " + c.Name + "=" + ((TimeTakenCount)c).TT));
        }

        [Fact]
        public void BotsSearchEnginesAndFileTypes()
        {
            Assert.Equal("81.2.69.160=2", Counts<LogLine>(Report("botHitsToolStripMenuItem1"), l => l.ipaddr));
            Assert.Equal("Bing=1 Google=2", Counts<ReportCriteria>(Report("searchVisitsToolStripMenuItem1"), c => c.Criteria));
            Assert.Equal("03-05 logs=1 03-06 viewer=1 04-06 logs=1",
                Values(Report("searchVisitsPerDayToolStripMenuItem"), c => c.Date.ToString("MM-dd ") + c.Name + "=" + c.Count));
            Assert.Equal("03-05 HTML=1 03-05 PNG=1 03-05 TXT=1 03-06 CSS=1 04-06 HTML=1 04-06 OTHER=1",
                Values(Report("fileTypesPerDayToolStripMenuItem"), c => c.Date.ToString("MM-dd ") + c.Name + "=" + c.Count));
        }
    }

    public class ReportMessagesTests
    {
        [Fact]
        public void NoLogEmptyLogAndCancelledDialogs()
        {
            // Fresh settings: no log of an earlier window is opened again.
            MainFormHarness.SetProgramField("DefaltConf", true);
            try
            {
            using (var h = new MainFormHarness())
            {
                h.Click("visitMonthToolStripMenuItem");
                Assert.Equal(new[] { Resource("MainForm_NoLogOpenReport") }, h.Messages);

                string empty = TestEnv.WriteFile("empty.log");
                Assert.True((bool)h.Call("addLog", new LoggerInfo(empty, 0, "IO|iB|Iq|IS|Is")));
                // A cancelled input or date dialog ends the report without a word.
                Func<Form, bool> cancel = f =>
                {
                    if (!(f is InputForm) && !(f is DateTimeForm)) return false;
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                };
                h.Answer = cancel;
                foreach (string item in new[] { "visitsByIPToolStripMenuItem", "anyToolStripMenuItem" })
                {
                    ToolStripItem tsi = h.Field<ToolStripItem>(item);
                    h.Run(f =>
                    {
                        tsi.Enabled = true;
                        tsi.PerformClick();
                        tsi.Enabled = false;
                    });
                }
                h.Answer = null;
                Assert.Single(h.Messages);
                Assert.Empty(h.Windows);

                // The hits of an empty log: nothing matches.
                h.Answer = ReportsTests.Days(ReportsTests.March5, ReportsTests.March5);
                ToolStripItem any = h.Field<ToolStripItem>("anyToolStripMenuItem");
                h.Run(f =>
                {
                    any.Enabled = true;
                    any.PerformClick();
                    any.Enabled = false;
                });
                // The message is recorded as it shows: wait until it is closed, too.
                h.WaitFor(() => h.Messages.Count == 2 && h.Run(f => Application.OpenForms.Count) == 1, "the message");
                Assert.Equal(Resource("MainForm_NoMatches"), h.Messages[1]);
                Assert.Empty(h.Windows);
            }
            }
            finally
            {
                MainFormHarness.SetProgramField("DefaltConf", false);
            }
        }
    }
}
