/*
 * UI tests that drive the main window through MainFormHarness. Open writes a sixteen-line log and
 * adds it with a custom format. Each test then clicks menu items by field name, sets toolbar
 * texts, and reads back the list view, the status bar and the messages shown. Windows that the
 * clicks open are handled by the function in h.Answer, which gets the window and returns true for
 * one it dealt with and false for others. The tests cover the quick filter toolbar, IP lists
 * filled from the log, saved filter files and highlight rules.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GARVEDEX.Parser;
using Xunit;
using static HttpLogsViewer.Tests.TestEnv;

namespace HttpLogsViewer.Tests
{
    /// <summary>
    /// The filter toolbars and the highlight rules of the main window, tried as a locked user on a
    /// log written with the format keys (IV vhost, IO host, Ip user, IQ time, iC request, IS status,
    /// Is size, iR referrer, iq user agent).
    /// </summary>
    public class FiltersTests
    {
        /// <summary>
        /// Fields are joined by | in the order of the format in Open. The request is quoted with
        /// HTTP/1.1 added, the size is always 5, the referrer is - and the user agent is quoted.
        /// </summary>
        private static string Line(string ip, string request, int status, string ua)
        {
            return "vh|" + ip + "|-|[J1 +0000]|\"" + request + " HTTP/1.1\"|" + status + "|5|\"-\"|\"" + ua + "\"";
        }

        /// <summary>Starts the window and opens the log through File > Add Log's dialog.</summary>
        private static MainFormHarness Open()
        {
            // Sixteen lines: five single ones plus eleven 404 lines from one address with user
            // agent Bad. The bot's line asks for /robots.txt with user agent Jbot, and one address
            // has both a GET line and a RequestPrefix2 line.
            string log = TestEnv.WriteFile("access.log",
                new[] { Line("8.8.8.8", "GET /a", 200, "Edge"), Line("8.8.4.4", "GET /robots.txt", 200, "Jbot"),
                        Line("2.2.2.2", "GET /b", 500, "Edge"), Line("3.3.3.3", "GET /d", 302, "Edge"), Line("3.3.3.3", "RequestPrefix2 /c", 201, "Edge") }
                .Concat(Enumerable.Repeat(Line("9.9.9.9", "GET /x", 404, "Bad"), 11)).ToArray());
            var h = new MainFormHarness();
            // The format window is answered with this custom format while the log is added. Answer
            // is then cleared, so no later window gets it.
            h.Answer = w => MainFormHarness.CustomFormat(w, "LogFormat IV|IO|Ip|IQ|iC|IS|Is|iR|iq");
            h.Call("addLog", log, true, false, null);
            h.Answer = null;
            return h;
        }

        /// <summary>
        /// The form's current list view, whose TotalItems, CurrentItems and AllItems the asserts
        /// read.
        /// </summary>
        private static DummyListView List(MainFormHarness h)
        {
            return (DummyListView)h.Call("getCurrentListView");
        }

        /// <summary>
        /// Reads or sets a toolbar item's text through h.Run, finding the item by its field name.
        /// </summary>
        private static string Text(MainFormHarness h, string item)
        {
            return h.Run(f => h.Field<ToolStripItem>(item).Text);
        }

        private static void SetText(MainFormHarness h, string item, string text)
        {
            h.Run(f => h.Field<ToolStripItem>(item).Text = text);
        }

        [Fact]
        public void ToolbarFilterAppliesAndClears()
        {
            using (var h = Open())
            {
                // Apply with no criterion set shows this message.
                h.Click("toolStripBtnApplyFilter2");
                Assert.Equal("Please enter at least one valid filter criterion.", h.Messages.Last());
                h.Click("includeToolStripMenuItem1");
                SetText(h, "toolStripComboBox2", "404");
                h.Click("toolStripBtnApplyFilter2");
                // Including status 404 keeps just the eleven repeated lines.
                Assert.Equal(11, List(h).TotalItems);
                Assert.Equal("Filter active", Text(h, "toolStripStatusLBFilter"));
                // The clear button brings back all sixteen lines, and the status bar shows the
                // count and no filter.
                h.Click("toolStripButton2");
                Assert.Equal(16, List(h).TotalItems);
                Assert.Equal("16", Text(h, "toolStripStatusCount"));
                Assert.Equal("No filter", Text(h, "toolStripStatusLBFilter"));

                // IP exclude by regex and a request type; a bad pattern is refused first.
                h.Click("ignoreToolStripMenuItem");
                h.Click("excludeRegexToolStripMenuItem4");
                SetText(h, "toolStripTboxIP2", "(");
                h.Click("toolStripBtnApplyFilter2");
                Assert.StartsWith("Invalid regular expression:", h.Messages.Last());
                // The bad pattern was refused, so the list stays at sixteen lines.
                Assert.Equal(16, List(h).TotalItems);
                SetText(h, "toolStripTboxIP2", "^9\\.|^2\\.");
                h.Click("toolStripBtnApplyFilter2");
                // Excluding addresses that start with 9. or 2. leaves four lines in log order, the
                // bot's line among them.
                Assert.Equal(new[] { "8.8.8.8", "8.8.4.4", "3.3.3.3", "3.3.3.3" }, List(h).CurrentItems.Select(l => l.ipaddr));
                h.Click("resetListToolStripMenuItem");
                h.Click("toolStripMenuItem30");
                // Menu item 30 sets the request type to Type 2, which only the RequestPrefix2 line
                // matches.
                Assert.Equal("Type 2", Text(h, "toolStripDDBtnRequestType"));
                h.Click("toolStripBtnApplyFilter2");
                Assert.Equal("3.3.3.3", List(h).CurrentItems.Single().ipaddr);
                // Unique IPs: the address's first line, of another type, does not hide its matching one.
                h.Click("resetListToolStripMenuItem");
                // Unique IPs is switched on for one apply and then off again, so the menu returns
                // to its earlier state.
                h.Click("uniqueIPsToolStripMenuItem");
                h.Click("toolStripBtnApplyFilter2");
                Assert.Equal("3.3.3.3", List(h).CurrentItems.Single().ipaddr);
                h.Click("uniqueIPsToolStripMenuItem");

                // Locked: the advanced filter stays off, though its toolbar can be shown and hidden.
                Assert.False(h.Run(f => h.Field<ToolStripItem>("tsddRequest").Enabled || h.Field<ToolStripItem>("tsddDate").Enabled));
                bool shown = h.Run(f => h.Field<ToolStrip>("toolStripAFilter").Visible);
                h.Click("showHideAdvancedFilterToolStripMenuItem");
                Assert.NotEqual(shown, h.Run(f => h.Field<ToolStrip>("toolStripAFilter").Visible));
            }
        }

        [Fact]
        public void IPFilterFilledFromTheLog()
        {
            using (var h = Open())
            {
                // Error addresses give only the address with eleven 404 lines, not the one with a
                // single 500.
                h.Click("errorIPAddressesToolStripMenuItem2");
                Assert.Equal("9.9.9.9", Text(h, "toolStripTboxIP2"));
                // Both bot menus pick the address whose user agent is Jbot.
                h.Click("botsToolStripMenuItem2");
                Assert.Equal("8.8.4.4", Text(h, "toolStripTboxIP2"));
                h.Click("botsbyUserAgentToolStripMenuItem");
                Assert.Equal("8.8.4.4", Text(h, "toolStripTboxIP2"));
                h.Click("topIPAddressesToolStripMenuItem2");
                // Top addresses come as a ;-separated list, led by the address with eleven lines.
                Assert.StartsWith("9.9.9.9;", Text(h, "toolStripTboxIP2"));
                // The country menu asks for a value in an InputForm: se goes into its first box
                // and the form is accepted. The handler returns false for other windows.
                h.Answer = w =>
                {
                    if (w.GetType().Name != "InputForm") return false;
                    ((TextBox[])Field(w, "boxes"))[0].Text = "se";
                    ((Button)w.AcceptButton).PerformClick();
                    return true;
                };
                h.Click("countryToolStripMenuItem2");
                Assert.Equal("2.2.2.2", Text(h, "toolStripTboxIP2"));

                // A list of addresses is matched whole, not by prefix.
                SetText(h, "toolStripTboxIP2", "8.8.8.8;3.3.3");
                h.Click("includeToolStripMenuItem2");
                h.Click("toolStripBtnApplyFilter2");
                Assert.Equal("8.8.8.8", List(h).CurrentItems.Single().ipaddr);
                // Clear empties both the text and the Tag behind it.
                h.Click("clearToolStripMenuItem2");
                Assert.Equal("", Text(h, "toolStripTboxIP2"));
                Assert.Null(h.Run(f => h.Field<ToolStripItem>("toolStripTboxIP2").Tag));
            }
        }

        [Fact]
        public void FilterFileSavedAndLoadedBackLocked()
        {
            // A fresh file name under TestEnv.Root on each run, so no earlier filter file can be
            // loaded.
            string file = Path.Combine(TestEnv.Root, Guid.NewGuid().ToString("N") + ".garvedex");
            using (var h = Open())
            {
                // Every file dialog in this test gets this path, for Save as well as Load.
                h.Answer = w => MainFormHarness.FileDialog(w, file);
                // Include status 200 with request type Type 1 is saved. The status and the type
                // are then reset before loading.
                h.Click("includeToolStripMenuItem1");
                SetText(h, "toolStripComboBox2", "200");
                h.Click("toolStripMenuItem29");
                h.Click("saveFilterToolStripMenuItem");
                h.Click("ignoreToolStripMenuItem");
                h.Click("toolStripMenuItem28");
                h.Click("loadFilterToolStripMenuItem");
                Assert.Equal("Type 1", Text(h, "toolStripDDBtnRequestType"));
                Assert.Equal("200", Text(h, "toolStripComboBox2"));
                h.Click("toolStripBtnApplyFilter2");
                // Status 200 and Type 1 together match none of the lines.
                Assert.Equal(0, List(h).TotalItems);
                // Menu item 28 sets the request type back, and the status text stays after the
                // clear button, so applying again shows the two 200 lines.
                h.Click("toolStripMenuItem28");
                h.Click("toolStripButton2");
                h.Click("toolStripBtnApplyFilter2");
                Assert.Equal(new[] { "8.8.8.8", "8.8.4.4" }, List(h).CurrentItems.Select(l => l.ipaddr));

                // The parts a locked user may not use are dropped on load.
                Filter.Save(file, new Filter { Request = "/b", RequestInclude = IncludeExcludeIgnore.Include, RequestTypeInclude = IncludeExcludeIgnore.Ignore,
                    IPAddress = "2.2.", IPAddressInclude = IncludeExcludeIgnore.Include, DtRangeInclude = IncludeExcludeIgnore.Exclude });
                // The request part is dropped and its drop-down set to Ignore, while the address
                // part is kept. The file has no status, so the earlier 200 is gone too, and the
                // single 500 line matching 2.2. shows.
                h.Click("toolStripButton2");
                h.Click("loadFilterToolStripMenuItem");
                Assert.Equal("", Text(h, "toolStripTBoxRequest2"));
                Assert.Equal("Ignore", h.Run(f => h.Field<ToolStripItem>("tsddRequest").Tag));
                h.Click("toolStripBtnApplyFilter2");
                Assert.Equal("2.2.2.2", List(h).CurrentItems.Single().ipaddr);

                // A file that is no saved filter gets the invalid-filter message.
                File.WriteAllText(file, "not a filter");
                h.Click("loadFilterToolStripMenuItem");
                Assert.Equal(Resource("MainForm_InvalidFilter_PleaseEnter"), h.Messages.Last());
            }
        }

        [Fact]
        public void HighlightRulesAppliedClearedAndKeptWithTheLog()
        {
            using (var h = Open())
            {
                // Set when the rules window opens, so that the single rule's handler can press OK
                // on it afterwards.
                Form rules = null;
                bool requestLocked = true;
                h.Answer = w =>
                {
                    if (w.GetType().Name == "LogLineColors")
                    {
                        rules = w;
                        // BeginInvoke queues the Add click on the window's thread, so it runs
                        // after the handler has returned.
                        w.BeginInvoke(new Action(() => w.Controls.OfType<Button>().First(b => b.Text == "Add").PerformClick()));
                        return true;
                    }
                    if (w.GetType().Name != "LogLineColor") return false;
                    // Records whether the request check box is disabled, which the test then
                    // expects for the locked user.
                    requestLocked = !((CheckBox)Field(w, "cBoxRequest")).Enabled;
                    ((CheckBox)Field(w, "cBoxIP")).Checked = true;
                    ((Control)Field(w, "tBoxIP")).Text = "9.9.";
                    ((Button)Field(w, "btnIPColor")).BackColor = Color.Yellow;
                    ((Button)Field(w, "btnApply")).PerformClick();
                    // OK on the rules window is queued the same way, so it runs after this handler
                    // returns.
                    rules.BeginInvoke(new Action(() => ((Button)rules.AcceptButton).PerformClick()));
                    return true;
                };
                h.Click("applyLogLineHighlightToolStripMenuItem");
                // Highlighting shows up only after the windows close, so the test waits for the
                // last line, one of the eleven 404 lines, to turn yellow.
                h.WaitFor(() => h.Run(f => List(h).AllItems.Last().IPAddressColor.ToArgb() == Color.Yellow.ToArgb()), "highlight");
                Assert.True(requestLocked);
                // The first line's address does not start with 9., so it keeps its color.
                Assert.NotEqual(Color.Yellow.ToArgb(), h.Run(f => List(h).AllItems[0].IPAddressColor.ToArgb()));

                h.Click("clearLogLineHighlightToolStripMenuItem");
                // Clearing resets the colors to Color.Empty and removes the rule list from the
                // log's info.
                Assert.Equal(Color.Empty, h.Run(f => List(h).AllItems.Last().IPAddressColor));
                Assert.Null(h.Run(f => ((LoggerInfo)h.Call("getCurrentLoggerInfo")).Highlight));

                // Cancel keeps the rules as they were; OK with an emptied list clears them.
                h.Answer = w =>
                {
                    if (w.GetType().Name == "LogLineColors")
                    {
                        ((Button)w.CancelButton).PerformClick();
                        return true;
                    }
                    return false;
                };
                // Rules are set directly on the log's info, and then the rules window is opened
                // and cancelled.
                h.Run(f => ((LoggerInfo)h.Call("getCurrentLoggerInfo")).Highlight = new HighlightColorCriteriaList
                {
                    HighlightCriteria = { new HighlightColorCriteria { Column = LogLineCriteria.IP, Criteria = "^8", IncludeType = IncludeExcludeIgnore.IncludeRegex, ColorCode = Color.Red } }
                });
                h.Click("applyLogLineHighlightToolStripMenuItem");
                // After Cancel, the one regex rule is still there.
                Assert.Equal("^8", h.Run(f => ((LoggerInfo)h.Call("getCurrentLoggerInfo")).Highlight.HighlightCriteria.Single().Criteria));
                // Set before the harness is disposed, so that prefs.xml is still there for the
                // check below.
                h.KeepSettings = true;
            }
            // The rules are saved with the log.
            Assert.Contains("<Criteria>^8</Criteria>", File.ReadAllText(Path.Combine(TestEnv.ConfigDir, "prefs.xml")));
            // Removed afterwards, since KeepSettings left it in place.
            File.Delete(Path.Combine(TestEnv.ConfigDir, "prefs.xml"));
        }
    }
}
