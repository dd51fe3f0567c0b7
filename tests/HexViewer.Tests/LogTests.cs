/*
 * Tests the application log and the LoggerViewer list that displays log files. The first tests
 * check today's log name and line format, the cleanup of old logs, and how the Form1 log dialog
 * splits each line into row number, date, level and message. The other tests put a bare
 * LoggerViewer into a plain form through ViewerInForm, with one column showing each raw line.
 * LogFile feeds it numbered lines in which every even line contains "Connect". Those tests cover
 * filtering, MaxLinesToShow, numbering on refresh, autorefresh of a file that appears later, and
 * GetFirstNonEmpty.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Iterate;
using LogServices;
using Xunit;
using static HexViewer.Tests.TestSupport;

namespace HexViewer.Tests
{
    public class LogTests
    {
        [Fact]
        public void TodaysLogHoldsHeaderAndEntries()
        {
            Controller.InitialzeLog();
            Log.LogThis("entry for today", eloglevel.debug);
            // Flush puts the buffered entries on disk before the file is read back.
            Log.Flush();
            Assert.EndsWith("Binary Viewer_Log" + DateTime.Now.ToString("yyyyMMdd") + ".txt", Log.LogName);
            string[] lines = File.ReadAllLines(Log.LogName);
            Assert.Contains(lines, l => l.Contains("Binary Viewer Start"));
            // An entry line has the form yyyy/MM/dd-HH.mm.ss:level:message.
            Assert.Matches(@"^\d{4}/\d{2}/\d{2}-\d{2}\.\d{2}\.\d{2}:debug:entry for today$", lines.Last());
        }

        [Fact]
        public void CleanupDeletesOldLogsAndKeepsTodays()
        {
            Controller.InitialzeLog();
            // Writing here relies on the log folder under the temp path existing once InitialzeLog
            // has run.
            string old = Path.Combine(Path.GetTempPath(), "Binary Viewer_Log", "old.txt");
            File.WriteAllText(old, "old");
            // Under Mono a file's creation time follows its last-write time.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-Controller.userSettings.LogHistoryInDays - 1));
            Controller.CleanupLogFiles();
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(Log.LogName));
        }

        [Fact]
        public void LogViewerDialogParsesEachLine()
        {
            using (Form1 form = NewForm1())
            {
                Log.LogThis("debug entry for the viewer", eloglevel.debug);
                Log.LogThis("error entry: disk full", eloglevel.error);
                Log.Flush();
                // Two lines are added without a timestamp: one plain line, and one shaped like a
                // stack-trace frame.
                File.AppendAllText(Log.LogName, "a line with no stamp" + Environment.NewLine + "   at Stack-Frame.Method(): line 12" + Environment.NewLine);
                LoggerViewer viewer = null;
                object[][] rows = null;
                string tip = null;
                WithForms(() => Call(form, "viewAppliationLogFileToolStripMenuItem_Click", null, EventArgs.Empty), f =>
                {
                    viewer = Field<LoggerViewer>(f, "loggerViewer1");
                    // The last four rows are read through every column's AspectGetter. The columns
                    // are 0 row number, 1 date, 2 level and 3 message.
                    rows = viewer.LoggerLines.Skip(viewer.LoggerLines.Count - 4)
                        .Select(line => viewer.AllColumns.Select(c => c.AspectGetter(line)).ToArray()).ToArray();
                    // This asks for the message column's tooltip on the error row, the third row
                    // from the end.
                    tip = viewer.CellToolTipGetter(viewer.AllColumns[3], viewer.LoggerLines[viewer.LoggerLines.Count - 3]);
                    f.Close();
                });
                Assert.NotNull(viewer);
                int count = (int)rows[2][0];
                // The rows are numbered one after another, so the debug row's number is two less
                // than the number of the unstamped row.
                Assert.Equal(new object[] { count - 2, "debug", "debug entry for the viewer" }, new[] { rows[0][0], rows[0][2], rows[0][3] });
                Assert.Equal(DateTime.Today, ((DateTime)rows[0][1]).Date);
                Assert.Equal(new object[] { "error", "error entry: disk full" }, new[] { rows[1][2], rows[1][3] });
                // A line with no stamp gets empty date and level cells and keeps the whole line as
                // its message.
                Assert.Equal(new object[] { "", "", "a line with no stamp" }, rows[2].Skip(1).ToArray());
                // A stack line has a dash before its first colon but no date.
                Assert.Equal("", rows[3][1]);
                Assert.Equal("error entry: disk full", tip);
            }
        }

        static string LogFile(int lines)
        {
            string path = TempFile(new byte[0]);
            // Odd lines end in " idle" and even lines in " Connect (ok)", so the filters have a
            // known split to match against.
            File.WriteAllLines(path, Enumerable.Range(1, lines).Select(i => "line " + i + (i % 2 == 0 ? " Connect (ok)" : " idle")));
            return path;
        }

        static LoggerViewer ViewerInForm(Form form, LoggerViewer viewer = null)
        {
            // Without a supplied viewer, this uses the constructor that takes a container.
            viewer = viewer ?? new LoggerViewer(new Container());
            var column = new OLVColumn();
            // The one column shows each row's raw line, so an item's Text is that line exactly.
            column.AspectGetter = row => ((RawListItem)row).unParsedLine;
            viewer.AllColumns.Add(column);
            viewer.Columns.Add(column);
            viewer.View = View.Details;
            viewer.VirtualMode = true;
            form.Controls.Add(viewer);
            return viewer;
        }

        static string[] Shown(LoggerViewer viewer)
        {
            // Reading Items pulls each row through the column's aspect getter, so this returns the
            // lines that pass the current filter.
            return Enumerable.Range(0, viewer.Items.Count).Select(i => viewer.Items[i].Text).ToArray();
        }

        [Fact]
        public void FilterMatchesSubstringOrPattern()
        {
            using (var form = new Form())
            {
                LoggerViewer viewer = ViewerInForm(form);
                viewer.ViewedFile = LogFile(6);
                viewer.Filter = "CONNECT";
                Assert.Equal(new[] { "line 2 Connect (ok)", "line 4 Connect (ok)", "line 6 Connect (ok)" }, Shown(viewer));
                viewer.UseRegExp = true;
                // The trailing space makes the pattern match only the line numbers 1 and 3.
                viewer.Filter = "^line [13] ";
                Assert.Equal(new[] { "line 1 idle", "line 3 idle" }, Shown(viewer));
                // An invalid pattern falls back to the substring match.
                viewer.Filter = "6 connect (";
                Assert.Equal(new[] { "line 6 Connect (ok)" }, Shown(viewer));
                viewer.UseRegExp = false;
                // An empty filter shows all six lines again.
                viewer.Filter = "";
                Assert.Equal(6, Shown(viewer).Length);
            }
        }

        [Fact]
        public void MaxLinesToShowKeepsTheLastLines()
        {
            using (var form = new Form())
            {
                LoggerViewer viewer = ViewerInForm(form);
                // The limit is set before the file is loaded. Of 5 lines, the last 2 are kept, and
                // their RowNumber stays their line number in the file.
                viewer.MaxLinesToShow = 2;
                viewer.ViewedFile = LogFile(5);
                Assert.Equal(new[] { "line 4 Connect (ok)", "line 5 idle" }, Shown(viewer));
                Assert.Equal(new[] { 4, 5 }, viewer.LoggerLines.Select(l => l.RowNumber));
            }
        }

        [Fact]
        public void RefreshNumbersAddedLinesOnFromThoseHeld()
        {
            using (var form = new Form())
            {
                LoggerViewer viewer = ViewerInForm(form);
                string path = LogFile(250);
                viewer.ViewedFile = path;
                // RefreshView reads only the 150 appended lines and numbers them 251 to 400,
                // carrying on from the 250 rows already held.
                File.AppendAllLines(path, Enumerable.Range(251, 150).Select(i => "line " + i));
                viewer.RefreshView();
                Assert.Equal(400, viewer.LoggerLines.Count);
                Assert.Equal(Enumerable.Range(1, 400), viewer.LoggerLines.Select(l => l.RowNumber));
                Assert.Equal("line 400", viewer.LoggerLines[399].unParsedLine);
            }
        }

        [Fact]
        public void RefreshWithMaxLinesNumbersRowsByFileLine()
        {
            using (var form = new Form())
            {
                LoggerViewer viewer = ViewerInForm(form);
                viewer.MaxLinesToShow = 100;
                string path = LogFile(3);
                viewer.ViewedFile = path;
                // The file grows from 3 lines to 253 and then to 403, with a refresh after each
                // step. Even with only 100 rows held, the last row number follows the file line,
                // 403.
                File.AppendAllLines(path, Enumerable.Range(4, 250).Select(i => "line " + i));
                viewer.RefreshView();
                File.AppendAllLines(path, Enumerable.Range(254, 150).Select(i => "line " + i));
                viewer.RefreshView();
                Assert.Equal(403, viewer.LoggerLines.Last().RowNumber);
            }
        }

        [Fact]
        public void AutorefreshFollowsAFileThatStartsLater()
        {
            using (var form = new Form())
            {
                // The parameterless constructor, as in the class's usage example.
                LoggerViewer viewer = ViewerInForm(form, new LoggerViewer());
                form.Show();
                // The ".log" suffix names a path that does not exist yet, so the viewer starts
                // with no lines.
                string path = TempFile(new byte[0]) + ".log";
                viewer.ViewedFile = path;
                Assert.Empty(viewer.LoggerLines);

                File.WriteAllLines(path, new[] { "line 1", "line 2" });
                viewer.Autorefresh = true;
                viewer.MinRefreshTimeInMs = 100;
                File.AppendAllLines(path, new[] { "line 3" });
                DateTime end = DateTime.Now.AddSeconds(5);
                // Messages are pumped for up to 5 s, in 20 ms steps, until the appended third line
                // has been picked up.
                while (DateTime.Now < end && viewer.LoggerLines.Count < 3)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal(new[] { "line 1", "line 2", "line 3" }, viewer.LoggerLines.Select(l => l.unParsedLine));
            }
        }

        [Fact]
        public void GetFirstNonEmptySearchesBackwardsFromTheLineBefore()
        {
            using (var form = new Form())
            {
                LoggerViewer viewer = ViewerInForm(form);
                string path = TempFile(new byte[0]);
                File.WriteAllLines(path, new[] { "a,first", "b,second", "c,", "d,", "e,fifth" });
                viewer.ViewedFile = path;
                // Row numbers start at 1 and fields at 0. From row 5, the search steps back
                // through rows 4 and 3, whose field 1 is empty, and returns "second" from row 2.
                Assert.Equal("second", viewer.GetFirstNonEmpty(5, 1, ','));
                Assert.Equal("first", viewer.GetFirstNonEmpty(2, 1, ','));
                // Row 1 has no row before it, and no line has a field 4, so both searches return
                // an empty string.
                Assert.Equal("", viewer.GetFirstNonEmpty(1, 1, ','));
                Assert.Equal("", viewer.GetFirstNonEmpty(5, 4, ','));
            }
        }
    }
}
