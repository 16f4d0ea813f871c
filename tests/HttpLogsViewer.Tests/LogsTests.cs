/*
 * Drives the program's main window through MainFormHarness: a test writes temporary log files,
 * starts a window with Start, then clicks menu items by their field names. It sets h.Answer before
 * each click, so that the dialogs the click opens are filled in on their own thread. Results are
 * read back on the window's thread through List, Row, Headers, Ips and Tabs, which reach private
 * members by reflection. Message boxes that Answer leaves alone land in h.Messages, which the
 * tests compare with the program's resource strings. The settings file is removed before each
 * window starts and after each test, so saved tabs never carry over between tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ApacheLogsView;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using GARVEDEX.Parser;
using Xunit;
using static HttpLogsViewer.Tests.TestEnv;

namespace HttpLogsViewer.Tests
{
    /// <summary>
    /// The log jobs of the main window: open, append, tabs, refresh, sort, find, copy, export,
    /// split. Logs are written in a custom LogFormat of the parser's keys, '|'-separated.
    /// </summary>
    public class LogsTests : IDisposable
    {
        /// <summary>The logs a test leaves open are saved on close: the next window must not reopen them.</summary>
        public void Dispose()
        {
            // xUnit disposes the test class after every test, so this also runs after a test whose
            // harness set KeepSettings, once that test has read the saved settings.
            File.Delete(Prefs.Filename);
        }

        /// <summary>
        /// Eight '|'-separated keys; Line writes exactly eight fields in this same order, which is
        /// why the headers at the first test line up with the row's values.
        /// </summary>
        private const string Format = "LogFormat \"IO|Ip|IQ|iC|IS|Is|iR|iq\" keys";

        private static string Line(string ip, int day, string request, int status, int size)
        {
            return ip + "|-|[2015-01-0" + day + " 10:00:00 +0100]|\"" + request + " HTTP/1.1\"|" + status + "|" + size + "|\"-\"|\"UA\"";
        }

        private static string Access(string name, params string[] lines)
        {
            return TestEnv.WriteFile(name, lines.Length > 0 ? lines : new[] { Line("8.8.8.8", 2, "GET /b", 200, 30), Line("9.9.9.9", 3, "GET /a", 404, 10) });
        }

        private static string Error24()
        {
            return TestEnv.WriteFile("err.log",
                "[Sun Dec 27 03:55:30.020943 2015] [core:S4] [pid 1:tid 2] [client 8.8.8.8:50950] File does not exist",
                "[Mon Dec 28 15:00:00.000001 2015] [core:S5] [pid 1:tid 2] [client 1.1.1.1:50951] Script error");
        }

        /// <summary>Writes name.gz holding the lines, and returns its path.</summary>
        private static string Gz(string name, params string[] lines)
        {
            // The plain file stays beside the .gz in the same fresh folder.
            string plain = Access(name, lines);
            // The GZipStream must be disposed before the path is returned, so that the compressed
            // data is flushed and the file handle is released before the window reads it.
            using (var gz = new GZipStream(File.Create(plain + ".gz"), CompressionMode.Compress))
            {
                byte[] text = File.ReadAllBytes(plain);
                gz.Write(text, 0, text.Length);
            }
            return plain + ".gz";
        }

        /// <summary>A window with a fresh settings file (no logs saved by an earlier test).</summary>
        private static MainFormHarness Start(params string[] files)
        {
            // Without this, a settings file kept by an earlier harness would make the new window
            // reopen that harness's logs.
            File.Delete(Prefs.Filename);
            return new MainFormHarness(files);
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Depth-first: each control comes before its own children, so FirstOrDefault finds the
            // earliest TextBox in that order.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>Opens the file from File > Open in the custom Format (and more settings).</summary>
        private static void Open(MainFormHarness h, string file, Action<Form> more = null)
        {
            // One answer covers both dialogs of the click: the file dialog first, then
            // LoadFileOptions. Other windows return false and fall to the recorder. Answer stays
            // set after the click, until a test replaces it.
            h.Answer = f => MainFormHarness.FileDialog(f, file) || MainFormHarness.CustomFormat(f, Format, more);
            h.Click("addLogToolStripMenuItem");
        }

        private static DummyListView List(MainFormHarness h)
        {
            // Calling this inside h.Run is fine: Call invokes on the window's thread, and Invoke
            // from that same thread runs directly.
            return (DummyListView)h.Call("getCurrentListView");
        }

        private static string[] Row(MainFormHarness h, int i)
        {
            // Every subitem, the first column's text included, so index 1 is the Date column.
            return h.Run(f => List(h).Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
        }

        private static string[] Headers(MainFormHarness h)
        {
            return h.Run(f => List(h).Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
        }

        private static string[] Ips(MainFormHarness h)
        {
            // CurrentItems reflects sorting and filtering, unlike AllItems, so the sort assertions
            // compare this order.
            return h.Run(f => List(h).CurrentItems.Select(l => l.ipaddr).ToArray());
        }

        private static int Tabs(MainFormHarness h)
        {
            // Counts tab pages; TabsSwitchCloseAndComeBackOnTheNextStart checks the loggers list
            // separately.
            return h.Run(f => h.Field<XtraTabControl>("tabControl1").TabPages.Count);
        }

        [Fact]
        public void OpensAccessLogsFromTheMenuAndAppends()
        {
            string a = Access("a.log"), b = Access("b.log", Line("4.4.4.4", 4, "GET /c", 301, 5));
            string gz = Gz("c.log", Line("5.5.5.5", 5, "GET /gz", 200, 1));
            using (var h = Start())
            {
                int asked = 0;
                // asked counts how often LoadFileOptions was answered; two files chosen in one
                // dialog must give one count.
                h.Answer = f => MainFormHarness.FileDialog(f, a, b) || MainFormHarness.CustomFormat(f, Format, x => asked++);
                h.Click("addLogToolStripMenuItem");
                // Both files in one tab, the second appended; the format is asked once.
                Assert.Equal(1, asked);
                Assert.Equal(1, Tabs(h));
                Assert.Equal(new[] { "8.8.8.8", "9.9.9.9", "4.4.4.4" }, Ips(h));
                // Columns follow the row's order: each header stands over its own value.
                Assert.Equal(new[] { "Host", "Date", "Request", "Status", "Size", "Country", "Referer", "User agent" }, Headers(h));
                // Index 1, the Date text, is left out; the other seven values are checked, with
                // Country "N/A" for 9.9.9.9.
                Assert.Equal(new[] { "9.9.9.9", "GET /a HTTP/1.1", "404", "10", "N/A", "-", "UA" }, Row(h, 1).Where((s, i) => i != 1).ToArray());

                // Only the file dialog is answered here: the appended .gz is read with the tab's
                // existing format, decompressed.
                h.Answer = f => MainFormHarness.FileDialog(f, gz);
                h.Click("appendLogToolStripMenuItem");
                Assert.Equal("5.5.5.5", Ips(h).Last());
                Assert.Equal(1, Tabs(h));

                // A file that is already open is not opened again.
                h.Answer = f => MainFormHarness.FileDialog(f, a);
                h.Click("addLogToolStripMenuItem");
                Assert.Equal(1, Tabs(h));
                // The duplicate open is reported in a message box whose text comes from the
                // program's resources.
                Assert.Contains(Resource("MainForm_Exists"), h.Messages);
            }
        }

        [Fact]
        public void OpensErrorLogsFromTheCommandLineTheMenuAndDragAndDrop()
        {
            // The zip goes into the same folder as z.log.
            string zip = Path.Combine(Path.GetDirectoryName(Access("z.log")), "z.zip");
            // Not recursive, with a file filter that matches only z.log, so the archive holds just
            // that file.
            new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(zip, Path.GetDirectoryName(zip), false, @"z\.log$");
            // An error line without microseconds or pid, read as a different log type from
            // Error24's.
            string err22 = TestEnv.WriteFile("e22.log", "[Sun Dec 27 15:55:30 2015] [S5] [client 8.8.8.8] x");
            using (var h = Start(Error24()))
            {
                // An Apache 2.4 error log: error columns in the error row's order.
                Assert.Equal(4, h.Run(f => ((LoggerInfo)h.Call("getCurrentLoggerInfo")).logtype));
                Assert.Equal(new[] { "Host", "Date", "Message", "Level", "Country" }, Headers(h));
                string[] row = Row(h, 0);
                // row[1], the Date, is skipped.
                Assert.Equal(new[] { "8.8.8.8", "File does not exist", "S4", "US" }, new[] { row[0], row[2], row[3], row[4] });

                h.Answer = f => MainFormHarness.FileDialog(f, err22);
                h.Click("addErrorLogToolStripMenuItem");
                Assert.Equal(1, h.Run(f => ((LoggerInfo)h.Call("getCurrentLoggerInfo")).logtype));

                // A dropped zip opens no file dialog, so only LoadFileOptions needs an answer.
                h.Answer = f => MainFormHarness.CustomFormat(f, Format);
                var data = new DataObject(DataFormats.FileDrop, new[] { zip });
                // The key state and position are zero; DragEnter must turn the None effect into
                // Copy before the drop is handled.
                var drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                h.Call("MainForm_DragEnter", h.Form, drag);
                Assert.Equal(DragDropEffects.Copy, drag.Effect);
                h.Call("MainForm_DragDrop", h.Form, drag);
                // Three tabs: the command-line error log, the one from the menu, and the zip's
                // z.log.
                Assert.Equal(3, Tabs(h));
                Assert.Equal(new[] { "8.8.8.8", "9.9.9.9" }, Ips(h));
            }
        }

        [Fact]
        public void ReadsOnlyTheDateRangeWithTheHourShift()
        {
            // Three lines on days 1, 2 and 3, each at 10:00 +0100.
            string a = Access("a.log", Line("1.1.1.1", 1, "GET /1", 200, 1), Line("2.2.2.2", 2, "GET /2", 200, 1), Line("3.3.3.3", 3, "GET /3", 200, 1));
            using (var h = Start())
            {
                // The range runs from 2015-01-02 00:00 to 2015-01-03 11:00 with a two-hour
                // adjustment. Day 1 becomes 12:00 on the 1st, before the start, so only day 2
                // remains.
                h.Answer = f => MainFormHarness.FileDialog(f, a) || MainFormHarness.CustomFormat(f, Format, x =>
                {
                    Field<RadioButton>(x, "rb_read_dt").Checked = true;
                    Field<DevExpress.XtraEditors.DateEdit>(x, "dtStart").DateTime = new DateTime(2015, 1, 2);
                    Field<DevExpress.XtraEditors.TimeEdit>(x, "timeEditStart").Time = new DateTime(2015, 1, 2, 0, 0, 0);
                    Field<DevExpress.XtraEditors.DateEdit>(x, "dtEnd").DateTime = new DateTime(2015, 1, 3);
                    Field<DevExpress.XtraEditors.TimeEdit>(x, "timeEditEnd").Time = new DateTime(2015, 1, 3, 11, 0, 0);
                    Field<CheckBox>(x, "cboxAdjustDate").Checked = true;
                    Field<NumericUpDown>(x, "numUpDownTimeAdjust").Value = 2;
                });
                h.Click("addLogToolStripMenuItem");
                // Shifted by two hours, the line of the 3rd at 10:00 falls after 11:00 and is left out.
                Assert.Equal(new[] { "2.2.2.2" }, Ips(h));
                // 10 + 2 = 12: the stored time carries the shift, not just the filter.
                Assert.Equal(12, h.Run(f => List(h).AllItems[0].dt.Hour));
            }
        }

        [Fact]
        public void TabsSwitchCloseAndComeBackOnTheNextStart()
        {
            string a = Access("a.log");
            string gz = Gz("g.log");
            string copy;
            // err.log becomes tab 0; the two Open calls add tabs 1 and 2.
            using (var h = Start(Error24()))
            {
                Open(h, a);
                Open(h, gz);
                // Captured now, so that after the window closes the test can check this file is
                // gone.
                copy = h.Run(f => ((LoggerInfo)h.Call("getCurrentLoggerInfo")).filename);
                Assert.True(File.Exists(copy));
                var tabs = h.Field<XtraTabControl>("tabControl1");
                h.Run(f => tabs.SelectedTabPageIndex = 0);
                Assert.Equal("err.log", h.Call("getCurrentLogName"));
                // The status count follows the selected tab: err.log holds two lines.
                Assert.Equal("2", h.Run(f => h.Field<ToolStripStatusLabel>("toolStripStatusCount").Text));
                // The handler is called directly with the page's event args, as a click on the
                // header's X would.
                h.Call("tabControl1_CloseButtonClick", tabs, new ClosePageButtonEventArgs(h.Run(f => tabs.TabPages[0])));
                Assert.Equal(2, Tabs(h));
                // Closing the page also removes its LoggerInfo, keeping both counts at 2.
                Assert.Equal(2, h.Field<List<LoggerInfo>>("loggers").Count);
                // The window state must be Normal for the size to apply; the width is checked
                // after the restart.
                h.Run(f => { f.WindowState = FormWindowState.Normal; f.Size = new System.Drawing.Size(900, 650); });
                // Keeps the settings file for the second window below; the class's Dispose deletes
                // it after the test.
                h.KeepSettings = true;
            }
            // The uncompressed copy is cleaned up and not saved; the other log opens again.
            Assert.False(File.Exists(copy));
            // Built directly, not through Start, so the saved settings are not deleted first.
            using (var h = new MainFormHarness())
            {
                // Only a.log returns: err.log was closed and the .gz copy was not saved.
                Assert.Equal(1, Tabs(h));
                Assert.Equal(new[] { "8.8.8.8", "9.9.9.9" }, Ips(h));
                Assert.Equal(900, h.Run(f => f.Width));
            }
        }

        [Fact]
        public void ClosingTheSelectedTabShowsItsNeighbour()
        {
            // Four fresh err.log files, one tab each.
            using (var h = Start(Error24(), Error24(), Error24(), Error24()))
            {
                var tabs = h.Field<XtraTabControl>("tabControl1");
                // The rightmost tab, with the focus in its list, closed from the menu.
                h.Run(f => { tabs.SelectedTabPageIndex = 3; List(h).Focus(); });
                h.Click("closeLogToolStripMenuItem");
                // Closing the rightmost tab selects its left neighbour, index 2.
                Assert.Equal(2, h.Run(f => tabs.SelectedTabPageIndex));
                // A middle tab closed with its header's X: the next one is shown.
                XtraTabPage next = h.Run(f => tabs.TabPages[2]);
                h.Run(f => { tabs.SelectedTabPageIndex = 1; List(h).Focus(); });
                h.Call("tabControl1_CloseButtonClick", tabs, new ClosePageButtonEventArgs(h.Run(f => tabs.TabPages[1])));
                Assert.Equal(2, Tabs(h));
                Assert.Same(next, h.Run(f => tabs.SelectedTabPage));
                Assert.True(h.Run(f => next.Visible && List(h).Parent == next));
                // The last tab, with the focus in its list, closed from the menu: the window stays.
                h.Click("closeLogToolStripMenuItem");
                h.Run(f => List(h).Focus());
                h.Click("closeLogToolStripMenuItem");
                Assert.Equal(0, Tabs(h));
            }
        }

        [Fact]
        public void RefreshFollowsTheLog()
        {
            string a = Access("a.log");
            using (var h = Start())
            {
                Open(h, a);
                // A fourth line appended after the window has read the first two.
                File.AppendAllText(a, Line("7.7.7.7", 4, "GET /n", 200, 1) + "\n");
                h.Call("timer1_Tick", null, EventArgs.Empty);
                h.Call("timer1_Tick", null, EventArgs.Empty);
                // Read once, from where the last read stopped.
                Assert.Equal(new[] { "8.8.8.8", "9.9.9.9", "7.7.7.7" }, Ips(h));

                // Clicking unchecks the refresh button; the tick at 262 then reads nothing until
                // refreshToolStripMenuItem forces a read.
                h.Click("toolStripBtnRefresh");
                Assert.False(h.Run(f => h.Field<ToolStripButton>("toolStripBtnRefresh").Checked));
                File.AppendAllText(a, Line("6.6.6.6", 4, "GET /m", 200, 1) + "\n");
                h.Call("timer1_Tick", null, EventArgs.Empty);
                Assert.Equal(3, Ips(h).Length);
                h.Click("refreshToolStripMenuItem");
                Assert.Equal("6.6.6.6", Ips(h).Last());

                // A sorted list stays sorted when lines come in.
                h.Click("iPAddressToolStripMenuItem");
                File.AppendAllText(a, Line("5.5.5.5", 4, "GET /o", 200, 1) + "\n");
                h.Click("toolStripRefreshNow");
                Assert.Equal(DummyListViewMode.Sort, h.Run(f => List(h).ListMode));
                Assert.Equal(5, h.Run(f => List(h).AllItems.Count));
            }
        }

        [Fact]
        public void SortsFromTheToolbarAndTheColumns()
        {
            // IP, request and size are each out of order in the file: IPs 3,1,2, requests b,c,a,
            // sizes 5,9,1.
            string a = Access("a.log", Line("3.3.3.3", 1, "GET /b", 200, 5), Line("1.1.1.1", 2, "GET /c", 200, 9), Line("2.2.2.2", 3, "GET /a", 200, 1));
            using (var h = Start())
            {
                Open(h, a);
                // The menu items' tags are not LogLineCriteria values: "Request" sorts by request.
                h.Click("requestToolStripMenuItem");
                Assert.Equal(new[] { "2.2.2.2", "3.3.3.3", "1.1.1.1" }, Ips(h));
                h.Click("tsBtnSortDsc");
                Assert.Equal(new[] { "1.1.1.1", "3.3.3.3", "2.2.2.2" }, Ips(h));
                // None restores the file's order.
                h.Click("noneToolStripMenuItem");
                Assert.Equal(new[] { "3.3.3.3", "1.1.1.1", "2.2.2.2" }, Ips(h));
                h.Click("sizeToolStripMenuItem");
                h.Click("tsBtnSortAsc");
                h.Call("toolStripSplitButtonSort_ButtonClick", null, EventArgs.Empty);
                Assert.Equal(new[] { "2.2.2.2", "3.3.3.3", "1.1.1.1" }, Ips(h));
                // A column click sorts by that column, the other way on the next click.
                int host = Array.IndexOf(Headers(h), "Host");
                h.Run(f => h.Call("list_ColumnClick", List(h), new ColumnClickEventArgs(host)));
                // Single-digit octets sort the same as text or as numbers here.
                Assert.Equal(new[] { "1.1.1.1", "2.2.2.2", "3.3.3.3" }, Ips(h));
                h.Run(f => h.Call("list_ColumnClick", List(h), new ColumnClickEventArgs(host)));
                Assert.Equal(new[] { "3.3.3.3", "2.2.2.2", "1.1.1.1" }, Ips(h));
            }
        }

        [Fact]
        public void SortsByVirtualHost()
        {
            // Each line is prefixed with a host name field, written in the order vb, vc, va.
            string a = Access("v.log", "vb|" + Line("1.1.1.1", 1, "GET /", 200, 1), "vc|" + Line("2.2.2.2", 2, "GET /", 200, 1), "va|" + Line("3.3.3.3", 3, "GET /", 200, 1));
            using (var h = Start())
            {
                // Overrides the text CustomFormat set, putting one key in front of the eight to
                // match the prefix field.
                Open(h, a, x => Field<ComboBox>(x, "cBoxFormatCustom").Text = "LogFormat IV|IO|Ip|IQ|iC|IS|Is|iR|iq");
                h.Click("virtualHostToolStripMenuItem");
                Assert.Equal(new[] { "3.3.3.3", "1.1.1.1", "2.2.2.2" }, Ips(h));
            }
        }

        [Fact]
        public void FindsCopiesCountsAndLooksUpAddresses()
        {
            // "nohost" cannot be resolved, which the lookup at 342 relies on.
            string a = Access("a.log", Line("8.8.8.8", 1, "GET /x", 200, 5), Line("nohost", 2, "GET /y", 200, 9), Line("9.9.9.9", 3, "GET /x", 200, 1));
            using (var h = Start())
            {
                Open(h, a);
                // Handles only the Find window: searches requests for "/x" and presses Find.
                h.Answer = f =>
                {
                    if (!(f is Find)) return false;
                    Field<CheckBox>(f, "cBoxRequest").Checked = true;
                    Field<DevExpress.XtraEditors.TextEdit>(f, "tBoxRequest").Text = "/x";
                    Field<Button>(f, "btnFind").PerformClick();
                    return true;
                };
                h.Click("toolStripBtnFind");
                Assert.Equal(new[] { 0 }, h.Run(f => List(h).SelectedIndices.Cast<int>().ToArray()));
                h.Click("findNextToolStripMenuItem");
                // Find next adds row 2, the other "/x" line, and keeps row 0 selected.
                Assert.Equal(new[] { 0, 2 }, h.Run(f => List(h).SelectedIndices.Cast<int>().ToArray()));

                // Toggling leaves only row 1 (nohost) selected, so the count ends in " 1" and the
                // copy holds nohost.
                h.Click("toggleSelectionToolStripMenuItem");
                h.Click("countSelectionToolStripMenuItem");
                Assert.EndsWith(" 1", h.Messages.Last());
                h.Click("copyToolStripMenuItem");
                Assert.Contains("nohost", h.Run(f => Clipboard.GetText()));
                h.Click("copyIPsToolStripMenuItem");
                // All three IPs come out in list order even with one row selected; "\r" is dropped
                // so line endings do not matter.
                Assert.Equal("8.8.8.8\nnohost\n9.9.9.9\n", h.Run(f => Clipboard.GetText()).Replace("\r", ""));
                h.Click("iPAddressToHostToolStripMenuItem");
                Assert.Equal(Resource("MainForm_FailedResolveIP"), h.Messages.Last());
                h.Click("clearSelectionToolStripMenuItem");
                Assert.Equal(0, h.Run(f => List(h).SelectedIndices.Count));
                h.Click("countListToolStripMenuItem");
                Assert.EndsWith(": 3", h.Messages.Last());

                // Answers the first input dialog that holds a TextBox, skipping LoadFileOptions;
                // the dialog must have an AcceptButton set.
                h.Answer = f =>
                {
                    TextBox box = All(f).OfType<TextBox>().FirstOrDefault();
                    if (box == null || f is LoadFileOptions) return false;
                    box.Text = "8.8.8.8";
                    f.AcceptButton.PerformClick();
                    return true;
                };
                h.Click("iPAddressToCountryToolStripMenuItem");
                Assert.EndsWith("8.8.8.8: US", h.Messages.Last());

                // A toolbar item hides and shows its own strip; the strips shown lie in their
                // panel, none over another.
                ToolStripPanel panel = h.Field<ToolStripContainer>("GARVEDEXToolStripContainer500").TopToolStripPanel;
                // Each visible strip must lie inside the panel and intersect only itself (a count
                // of 1 includes the strip itself); the number of visible strips is returned.
                Func<int> laidOut = () => h.Run(f =>
                {
                    ToolStrip[] shown = panel.Controls.OfType<ToolStrip>().Where(s => s.Visible).ToArray();
                    Assert.All(shown, s => Assert.True(panel.ClientRectangle.Contains(s.Bounds) && shown.Count(o => o.Bounds.IntersectsWith(s.Bounds)) == 1, s.Name));
                    return shown.Length;
                });
                Assert.Equal(5, laidOut());
                h.Click("showHideGeneralToolStripMenuItem");
                Assert.False(h.Run(f => h.Field<ToolStrip>("toolStripMain").Visible));
                Assert.Equal(4, laidOut());
                h.Click("showHideGeneralToolStripMenuItem");
                Assert.Equal(5, laidOut());

                // Going up in a list that a filter left empty finds nothing.
                h.Click("includeToolStripMenuItem1");
                // The filter text "500" leaves the list empty, which the upward search below
                // needs.
                h.Run(f => h.Field<ToolStripItem>("toolStripComboBox2").Text = "500");
                h.Click("toolStripBtnApplyFilter2");
                h.Answer = f =>
                {
                    if (!(f is Find)) return false;
                    Field<CheckBox>(f, "cBoxRequest").Checked = true;
                    Field<DevExpress.XtraEditors.TextEdit>(f, "tBoxRequest").Text = "/x";
                    Field<RadioButton>(f, "rbuttonUp").Checked = true;
                    Field<Button>(f, "btnFind").PerformClick();
                    return true;
                };
                h.Click("toolStripBtnFind");
                Assert.Equal(Resource("MainForm_NothingFound"), h.Messages.Last());
                // Removes the filter, as FilteredThenAll does after its measure.
                h.Click("toolStripButton2");
            }
        }

        [Fact]
        public void ExportsAndSplitsLogs()
        {
            string a = Access("a.log");
            string csv = Path.Combine(Path.GetDirectoryName(a), "out.csv");
            string err = Error24();
            using (var h = Start())
            {
                Open(h, a);
                h.Answer = f => MainFormHarness.FileDialog(f, csv);
                h.Click("exportToolStripMenuItem");
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("9.9.9.9,", lines[2]);
                // The stored date is written back in the access-log form [03/Jan/2015:10:00:00
                // +0100].
                Assert.Contains(",[03/Jan/2015:10:00:00 +0100],\"GET /a HTTP/1.1\",404,10,", lines[2]);
                // A zone west of Greenwich keeps its one minus.
                Open(h, Access("west.log", Line("7.7.7.7", 4, "GET /w", 200, 5).Replace("+0100", "-0500")));
                string west = Path.Combine(Path.GetDirectoryName(a), "west.csv");
                h.Answer = f => MainFormHarness.FileDialog(f, west);
                h.Click("exportToolStripMenuItem");
                Assert.Contains(",[04/Jan/2015:10:00:00 -0500],", File.ReadAllLines(west)[1]);

                // A split is started from the window's own loop. Under Mono a worker reports its end
                // to the first window thread of the process (the program's own window): here, the
                // split hands it to this window.
                BackgroundWorker worker = null;
                // log is the file chosen, options fill in SplitLog, and cancel presses Cancel
                // right after Start. The worker is read from the dialog so its end can be awaited.
                Action<string, Action<Form>, bool> split = (log, options, cancel) =>
                {
                    h.Answer = f =>
                    {
                        if (MainFormHarness.FileDialog(f, log)) return true;
                        if (!(f is SplitLog)) return false;
                        options(f);
                        worker = Field<BackgroundWorker>(f, "backgroundWorker1");
                        // Posted, not run inline, so Answer returns before the split starts.
                        f.BeginInvoke(new Action(() =>
                        {
                            // BackgroundWorker captures SynchronizationContext.Current when
                            // started, so only the Start click runs under WindowContext. Its
                            // completion is then posted to the main window's thread. The dialog
                            // thread's own context is restored right after.
                            SynchronizationContext before = SynchronizationContext.Current;
                            SynchronizationContext.SetSynchronizationContext(new WindowContext(h.Form));
                            Field<Button>(f, "btnStart").PerformClick();
                            SynchronizationContext.SetSynchronizationContext(before);
                            // Pressed in the same posted action, while the worker is running.
                            if (cancel) Field<Button>(f, "btnCancel").PerformClick();
                        }));
                        return true;
                    };
                    h.Click("splitLogFileToolStripMenuItem");
                    // Polls IsBusy every 50 ms, up to the default 30 seconds.
                    h.WaitFor(() => !worker.IsBusy, "the split to end");
                };
                split(err, f => Field<RadioButton>(f, "rbDate").Checked = true, false);
                // One part a day.
                Assert.Equal(2, Directory.GetFiles(Path.GetDirectoryName(err), "err_*.log").Length);

                // Split by size, 1 MB parts. A part that is already there ends the split with its
                // error, and Cancel stops a running split.
                string big = TestEnv.WriteFile("big.log", Enumerable.Repeat(Line("8.8.8.8", 1, "GET /" + new string('x', 200), 200, 1), 32000).ToArray());
                string taken = TestEnv.WriteFile("taken.log", Line("8.8.8.8", 1, "GET /", 200, 1));
                // An empty taken_1.log takes the name of the first part.
                File.WriteAllText(taken.Replace("taken.log", "taken_1.log"), "");
                // A limit of 1, so with this count the parts are 1 MB each.
                Action<Form> oneMB = f => Field<NumericUpDown>(f, "numericUpDown1").Value = 1;
                split(taken, oneMB, false);
                Assert.Contains("taken_1.log", h.Messages.Last());
                // big.log holds 32000 lines of about 270 bytes, about 8.6 MB. The cancelled split
                // must write less than that in total.
                split(big, oneMB, true);
                long parts = Directory.GetFiles(Path.GetDirectoryName(big), "big_*.log").Sum(p => new FileInfo(p).Length);
                Assert.True(parts < new FileInfo(big).Length);
            }
        }

        /// <summary>Posts to the window's thread.</summary>
        private sealed class WindowContext : SynchronizationContext
        {
            /// <summary>
            /// Only Post is overridden; Send keeps the base behaviour and runs on the caller's
            /// thread.
            /// </summary>
            private readonly Control window;

            public WindowContext(Control window)
            {
                this.window = window;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                // Queued on the window's thread without waiting, as BackgroundWorker expects of
                // Post.
                window.BeginInvoke(d, state);
            }
        }

        [Fact]
        public void SplitBySizeEndsEachPartWithItsLine()
        {
            // 3000 lines whose request and size grow with i, about 76 bytes each, about 230 KB in
            // all.
            string log = TestEnv.WriteFile("big.log", Enumerable.Range(0, 3000).Select(i => Line("8.8.8.8", 1, "GET /" + i, 200, i)).ToArray());
            // The private static split runs directly with a 50000-byte limit and a worker that is
            // never started.
            typeof(SplitLog).GetMethod("SplitFileBySize", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { 50000L, log, new BackgroundWorker() });
            // Parts are named big_1.log, big_2.log and so on; the list stops at the first missing
            // number, with at most 100.
            string[] parts = Enumerable.Range(1, 100).Select(i => log.Replace("big.log", "big_" + i + ".log")).TakeWhile(File.Exists).ToArray();
            Assert.True(parts.Length > 2);
            // The parts joined in order must equal the log byte for byte: no line is cut across
            // parts, lost or repeated.
            Assert.Equal(File.ReadAllText(log), string.Concat(parts.Select(File.ReadAllText)));
        }
    }
}
