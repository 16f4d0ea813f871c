/*
 * Tests the statistics menus on one shared main window that holds a five-line log.
 * StatisticsWindow writes the log, opens it in a harness and answers each dialog the window
 * raises: the format prompt, date ranges as all dates, and the CSV save dialog with the Export
 * path. Show clicks a menu item and reads the resulting ListView on that window's thread. xUnit
 * gives all StatisticsTests the same fixture, so a test that changes Export or H.Answer restores
 * it in finally. StatisticsNoLogTests starts its own window with no log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ApacheLogsView;
using Xunit;
using static HttpLogsViewer.Tests.TestEnv;

namespace HttpLogsViewer.Tests
{
    /// <summary>
    /// The main window with a log made with the parser's format keys (vhost|host|logname|user|
    /// [time]|"request"|status|size|"referrer"|"agent") open, as a locked user. Date dialogs are
    /// answered "all dates", the file dialog of Export CSV with Export.
    /// </summary>
    public sealed class StatisticsWindow : IDisposable
    {
        public readonly MainFormHarness H;
        /// <summary>
        /// Path handed to the CSV save dialog; while it is null, Show does not press Export.
        /// </summary>
        public string Export;

        public StatisticsWindow()
        {
            string log = TestEnv.WriteFile("access.log",
                "vh1|8.8.8.8|-|bob|[2015-01-02 10:11:12 +0100]|\"GET /a.html?x=1 HTTP/1.1\"|200|100|\"http://ext.com/p\"|\"Mozilla/5.0 (X11)\"",
                "vh1|8.8.8.8|-|bob|[2015-01-02 10:20:00 +0100]|\"GET /img/b.jpg HTTP/1.1\"|200|300|\"http://ext.com/p\"|\"Mozilla/5.0 (X11)\"",
                "vh2|1.1.1.1|-|-|[2015-01-03 11:00:00 +0100]|\"GET /a.html HTTP/1.1\"|404|50|\"http://mysite.com/\"|\"curl/7.0\"",
                "vh1|8.8.8.8|-|ann|[2015-01-03 12:00:00 +0100]|\"GET /shop?y=2 HTTP/1.1\"|200|150|\"-\"|\"Mozilla/5.0 (X11)\"",
                "vh1|10.0.0.9|-|-|[2015-01-03 13:00:00 +0100]|\"GET /shop HTTP/1.1\"|200|0|\"-\"|\"Googlebot/2.1\"");
            H = new MainFormHarness();
            H.Answer = Answer;
            // addLog must report success here, or building the fixture fails and with it every
            // test in the class.
            Assert.True((bool)H.Call("addLog", log, true, false, null));
        }

        private bool Answer(Form f)
        {
            // Tried in turn: the log-format prompt, then date dialogs, then the file dialog; the
            // first one that accepts the form ends the search.
            if (MainFormHarness.CustomFormat(f, "LogFormat \"IV|IO|IP|Ip|IQ|iC|IS|Is|iR|iq\""))
            {
                return true;
            }
            if (f is DateTimeForm)
            {
                Field<CheckBox>(f, "cBoxAllDates").Checked = true;
                Field<Button>(f, "button1").PerformClick();
                return true;
            }
            return MainFormHarness.FileDialog(f, Export);
        }

        /// <summary>
        /// Clicks the item as the user does and returns the title and rows (column names first) of
        /// the statistics window it opens; with Export set, its Export CSV is pressed before it closes.
        /// </summary>
        public string[][] Show(string item, out string title)
        {
            Form w = H.ClickForWindow(item);
            string t = null;
            // Control.Invoke runs the reading on the statistics window's UI thread; the title goes
            // out through t because the delegate returns only the rows.
            string[][] rows = (string[][])w.Invoke(new Func<string[][]>(() =>
            {
                t = w.Text;
                ListView lv = w.Controls.OfType<ListView>().Single();
                // Row 0 holds the column headers and each later row holds one item's subitem
                // texts, the same shape Rows builds from pipe-separated strings.
                string[][] r = new[] { lv.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray() }
                    .Concat(lv.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray())).ToArray();
                // Single asserts that the window has exactly one button, which is pressed as
                // Export CSV.
                if (Export != null) w.Controls.OfType<Button>().Single().PerformClick();
                w.Close();
                return r;
            }));
            title = t;
            return rows;
        }

        public string[][] Show(string item)
        {
            string title;
            return Show(item, out title);
        }

        public void Dispose()
        {
            H.Dispose();
        }
    }

    public class StatisticsTests : IClassFixture<StatisticsWindow>
    {
        private readonly StatisticsWindow w;

        public StatisticsTests(StatisticsWindow w)
        {
            this.w = w;
        }

        /// <summary>
        /// Example: Rows("Date|Bytes", "02-01-2015|400") gives
        /// [["Date","Bytes"],["02-01-2015","400"]].
        /// </summary>
        private static string[][] Rows(params string[] rows)
        {
            return rows.Select(r => r.Split('|')).ToArray();
        }

        [Fact]
        public void BandwidthShownAndExported()
        {
            string title;
            string csv = System.IO.Path.Combine(TestEnv.Root, "bandwidth.csv");
            w.Export = csv;
            try
            {
                // Bytes per day: 2 January is 100+300 = 400 and 3 January is 50+150+0 = 200, with
                // the day printed first.
                Assert.Equal(Rows("Date|Bytes", "02-01-2015|400", "03-01-2015|200"), w.Show("bandwidthToolStripMenuItem", out title));
            }
            finally
            {
                w.Export = null;
            }
            Assert.Equal("Statistics - Bandwidth", title);
            // Carriage returns are dropped so that either kind of line ending passes.
            Assert.Equal("Date,Bytes\n02-01-2015,400\n03-01-2015,200\n", System.IO.File.ReadAllText(csv).Replace("\r", ""));
        }

        [Fact]
        public void Top4xxRequests()
        {
            // Only the 404 line falls in the 4xx range, so there is one request with count 1.
            Assert.Equal(Rows("Request|Count", "GET /a.html HTTP/1.1|1"), w.Show("top4xxRequestsURLsToolStripMenuItem"));
        }

        [Fact]
        public void HitsOfADayPickedOnTheDrawnCalendar()
        {
            int dark = 0;
            Func<Form, bool> keep = w.H.Answer;
            // Replaces the fixture's date answer for this test only; forms other than the date
            // dialog are not handled here.
            w.H.Answer = f =>
            {
                if (!(f is DateTimeForm)) return false;
                MonthCalendar start = Field<MonthCalendar>(f, "monthCalendar1");
                using (var bmp = new System.Drawing.Bitmap(start.Width, start.Height))
                {
                    // Counts pixels darker than brightness 0.4 between a third and three quarters
                    // of the height, which is rows 50 to 111 on a 150-pixel calendar. More than
                    // 100 of them shows that the day numbers were drawn.
                    start.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, start.Width, start.Height));
                    // The middle rows of days, below the title and above the "Today" line.
                    for (int x = 0; x < bmp.Width; x++)
                        for (int y = bmp.Height / 3; y < bmp.Height * 3 / 4; y++)
                            if (bmp.GetPixel(x, y).GetBrightness() < 0.4f) dark++;
                }
                // Both ends are set to 3 January, so only that day's three lines count.
                start.SetDate(new DateTime(2015, 1, 3));
                Field<MonthCalendar>(f, "monthCalendar2").SetDate(new DateTime(2015, 1, 3));
                Field<Button>(f, "button1").PerformClick();
                return true;
            };
            try
            {
                Assert.Equal(Rows("Date|Count", "03-01-2015|3"), w.Show("hitsToolStripMenuItem"));
            }
            finally
            {
                w.H.Answer = keep;
            }
            // Checked after Answer is restored, so a failure here cannot leave the shared fixture
            // altered.
            Assert.True(dark > 100, dark + " dark pixels");
        }

        [Fact]
        public void SourceIsTheFilteredLinesOrTheWholeLog()
        {
            // Status 200 only: the 404 line's 50 bytes of the 3rd count only in the whole log.
            Assert.Equal(new[] { Rows("Date|Bytes", "02-01-2015|400", "03-01-2015|150"), Rows("Date|Bytes", "02-01-2015|400", "03-01-2015|200") },
                w.H.FilteredThenAll("statisticsSourceFilteredDataToolStripMenuItem", () => w.Show("bandwidthToolStripMenuItem")));
        }
    }
    public class StatisticsNoLogTests
    {
        [Fact]
        public void NoLogGivesTheCodesMessageAndCancelledDatesNothing()
        {
            using (var h = new MainFormHarness())
            {
                // No log is open yet, so the report is refused with one message.
                h.Click("bandwidthToolStripMenuItem");
                h.WaitFor(() => h.Messages.Count > 0, "message");
                Assert.Equal(Resource("MainForm_NoLogOpenReport"), h.Messages.Single());
                // A cancelled date dialog ends the statistic without a word.
                Assert.True((bool)h.Call("addLog", new GARVEDEX.Parser.LoggerInfo(TestEnv.WriteFile("empty.log"), 0, "IO|iB|Iq|IS|Is")));
                h.Answer = f =>
                {
                    if (!(f is DateTimeForm)) return false;
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                };
                h.Click("hitsToolStripMenuItem");
                // Still only the message from the first click: the cancelled date dialog added
                // none and opened no window.
                Assert.Single(h.Messages);
                Assert.Empty(h.Windows);
            }
        }
    }
}
