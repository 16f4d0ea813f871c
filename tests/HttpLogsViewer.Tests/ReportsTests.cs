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
    /// The Reports and Graph items a locked user can click, on a log made here: each report's data
    /// set, as the report window is given it.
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
                    "81.2.69.160|-|2024-03-06T09:00:00|GET /b.html HTTP/1.1|304|0|\"http://www.bing.com/search?q=viewer\"|\"Mozilla/5.0 (X11; Linux) Firefox/115\"|0.1",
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

        private static object Prop(object o, string name)
        {
            return o.GetType().GetProperty(name).GetValue(o);
        }

        /// <summary>Clicks a report item and returns the report its window shows (then closes the window).</summary>
        private object LocalReport(string item)
        {
            Form f = h.ClickForWindow(item);
            object report = null;
            f.Invoke(new Action(() => report = Prop(Field(f, "reportViewer"), "LocalReport")));
            f.Invoke(new Action(f.Close));
            // The report's thread ends once its window is disposed.
            h.WaitFor(() => f.IsDisposed, "the report window to close");
            return report;
        }

        /// <summary>The data set of the report that the item shows.</summary>
        private object Report(string item)
        {
            return Prop(((IList)Prop(LocalReport(item), "DataSources"))[0], "Value");
        }

        /// <summary>"key=count" for each key, in key order.</summary>
        private static string Counts<T>(object rows, Func<T, object> key)
        {
            return string.Join(" ", ((IEnumerable)rows).Cast<T>().GroupBy(key).OrderBy(g => g.Key)
                .Select(g => g.Key + "=" + g.Count()));
        }

        [Fact]
        public void SourceIsTheFilteredLinesOrAllLines()
        {
            // Each count with the repFull it was made under.
            Assert.Equal(new[] { "3 False", "6 True" }, h.FilteredThenAll("reportSourceFilteredDataToolStripMenuItem",
                () => ((List<LogLine>)Report("visitMonthToolStripMenuItem")).Count + " " + h.Field<Prefs>("prefs").repFull));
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
        public void HitsEachDay()
        {
            object report = LocalReport("visitMonthToolStripMenuItem");
            object source = ((IList)Prop(report, "DataSources"))[0];
            // The data set is given under the name the report definition reads it by.
            Assert.Contains("<DataSet Name=\"" + Prop(source, "Name") + "\"", (string)Prop(report, "ReportDefinition"));
            Assert.EndsWith("[access.log]", (string)Prop(report, "DisplayName"));
            // The log's own lines, grouped by day in the report.
            Assert.Equal("3/5/2024=3 3/6/2024=1 4/6/2024=2",
                Counts<LogLine>(Prop(source, "Value"), l => l.dt.Date.ToString("M/d/yyyy")));
        }

        [Fact]
        public void VisitsPerCountryAsATableAndOnTheMap()
        {
            Assert.Equal("GB=2 IE=1 US=3", Counts<LogLine>(Report("visitsByCountryToolStripMenuItem2"), l => l.Country));
            Assert.Equal("GB=2 IE=1 US=3", Counts<LogLine>(Report("worldToolStripMenuItem"), l => l.Country));
        }

        [Fact]
        public void UserAgents()
        {
            Assert.Equal("Chrome=3 Firefox=1 Googlebot=1 iPhone=1",
                Counts<LogLine>(Report("userAgentToolStripMenuItem3"), l => l.useragent));
        }
    }

    public class ReportMessagesTests
    {
        [Fact]
        public void NoLogAndNoMatches()
        {
            // Fresh settings: no log of an earlier window is opened again.
            MainFormHarness.SetProgramField("DefaultConf", true);
            try
            {
            using (var h = new MainFormHarness())
            {
                h.Click("visitMonthToolStripMenuItem");
                Assert.Equal(new[] { Resource("MainForm_NoLogOpenReport") }, h.Messages);

                // The country map of an empty log: nothing matches.
                string empty = TestEnv.WriteFile("empty.log");
                Assert.True((bool)h.Call("addLog", new LoggerInfo(empty, 0, "IO|iB|Iq|IS|Is")));
                h.Click("worldToolStripMenuItem");
                // The message is recorded as it shows: wait until it is closed, too.
                h.WaitFor(() => h.Messages.Count == 2 && h.Run(f => Application.OpenForms.Count) == 1, "the message");
                Assert.Equal(Resource("MainForm_NoMatches"), h.Messages[1]);
                Assert.Empty(h.Windows);
            }
            }
            finally
            {
                MainFormHarness.SetProgramField("DefaultConf", false);
            }
        }
    }
}
