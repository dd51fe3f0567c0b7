/*
 * Exercises the main window through its private handlers and fields, which TestSupport's Call and
 * Field reach by reflection. Tests drop temporary files on the form, click menu items, and drive
 * the Find, Go To and About dialogs with WithForms. They check the title, the most-recently-used
 * list, menu states and the text of the viewer's columns. xUnit builds a new instance for each
 * test, so every test gets a fresh, shown form with default view modes, and Dispose releases it.
 * Controller.userSettings is static and shared, which is why one test can replace it and open a
 * second window.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SyveNor.HexViewerControl;
using Xunit;
using static HexViewer.Tests.TestSupport;

namespace HexViewer.Tests
{
    public class Form1Tests : IDisposable
    {
        // 48 00 69 00 E9 0A: "Hi" in UTF-16, then a Latin-1 letter and a line feed.
        static readonly byte[] Sample = { 0x48, 0x00, 0x69, 0x00, 0xE9, 0x0A };

        /// <summary>
        /// The field initializer runs before the constructor body, so the form already exists when
        /// the constructor shows it.
        /// </summary>
        readonly Form1 form = NewForm1();
        readonly HexViewerWithAdsControl viewer;

        public Form1Tests()
        {
            // Show raises the form's Load event first, so the resets below override whatever the
            // window restored on load.
            form.Show();
            viewer = Field<HexViewerWithAdsControl>(form, "hexVewerWithAdsControl2");
            // Earlier windows may have saved other modes; each test starts from the defaults.
            viewer.BytesPerLine = 16;
            viewer.AddressColumnViewMode = AddressViewModes.Hex;
            // Index 0 of a line's columns is the address column, and indexes 1 and 2 are the two
            // data columns.
            viewer.SetViewMode(1, HexViewerDataDispalyModes.HexMode);
            viewer.SetViewMode(2, HexViewerDataDispalyModes.Ansi);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Builds a one-file FileDrop payload and invokes the form's DragDrop handler directly, as
        /// a real drop onto the window would.
        /// </summary>
        void Drop(string path)
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { path });
            Call(form, "Form1_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        ToolStripMenuItem Item(string name)
        {
            return Field<ToolStripMenuItem>(form, name);
        }

        [Fact]
        public void DroppedFileOpensAndEmptyFileDoesNot()
        {
            string path = TempFile(Sample);
            Drop(path);
            Assert.Equal("Binary Viewer : " + path, form.Text);
            Assert.Equal(path, Controller.userSettings.MRU[0]);
            // Column 1 is in hex mode, so the first line shows each byte as two hex digits.
            Assert.Equal("48 00 69 00 E9 0A", viewer.GetLineColumns(0)[1]);
            Assert.True(viewer.ContextMenuADS.Enabled);
            Assert.True(Item("toolStripMenuItemCloseFile").Enabled);

            // An empty file shows no message box, since WithForms closes any form that appears. It
            // also leaves no file open: the close item goes from enabled to disabled, and the path
            // never reaches the MRU list.
            string empty = TempFile(new byte[0]);
            var dialogs = WithForms(() => Drop(empty), f => f.Close());
            Assert.Empty(dialogs);
            Assert.False(Item("toolStripMenuItemCloseFile").Enabled);
            Assert.NotEqual(empty, Controller.userSettings.MRU[0]);
        }

        /// <summary>
        /// Worked values for Sample. As 2-byte little-endian words, 48 00 = 72, 69 00 = 105 and E9
        /// 0A = 0x0AE9 = 2793. In octal, 0x48 = 110, 0x69 = 151 and 0xE9 = 351. The ASCII mode
        /// prints '.' for 00, E9 and 0A.
        /// </summary>
        [Fact]
        public void EachViewModeFormatsItsColumn()
        {
            Drop(TempFile(Sample));
            var expected = new[]
            {
                Tuple.Create("hexToolStripMenuItem", "48 00 69 00 E9 0A"),
                Tuple.Create("decimal1byteToolStripMenuItem", "072 000 105 000 233 010"),
                Tuple.Create("decimal2byteToolStripMenuItem", "00072 00105 02793"),
                Tuple.Create("octalToolStripMenuItem", "110 000 151 000 351 012"),
                Tuple.Create("textASCIIToolStripMenuItem", "H.i..."),
                Tuple.Create("textUnicodeToolStripMenuItem", "Hi\u0AE9"),
                Tuple.Create("textBigEndianUnicodeToolStripMenuItem", "\u4800\u6900\uE90A"),
            };
            foreach (var mode in expected)
            {
                // The handler picks the mode from the clicked item. Items whose names end in "1"
                // belong to the second column's menu.
                Call(form, "viewModeToolStripMenuItem_Click", Item(mode.Item1), EventArgs.Empty);
                Assert.Equal(mode.Item2, viewer.GetLineColumns(0)[1]);
                // The same item of the second column's menu drives column 2.
                Call(form, "viewModeToolStripMenuItem_Click", Item(mode.Item1 + "1"), EventArgs.Empty);
                Assert.Equal(mode.Item2, viewer.GetLineColumns(0)[2]);
            }
            viewer.SetViewMode(2, HexViewerDataDispalyModes.Ansi);
            // Unlike ASCII mode, Ansi shows 0xE9 as é, while 00 and 0A still appear as '.'.
            Assert.Equal("H.i.\u00E9.", viewer.GetLineColumns(0)[2]);
        }

        [Fact]
        public void AddressColumnFollowsModeAndBytesPerLine()
        {
            Drop(TempFile(Enumerable.Range(0, 40).Select(i => (byte)i).ToArray()));
            Assert.Equal("00000010", viewer.GetLineColumns(1)[0]);
            Call(form, "toolStripMenuItemAddressColumnViewModeDecimal_Click", null, EventArgs.Empty);
            Assert.Equal("00000016", viewer.GetLineColumns(1)[0]);
            viewer.BytesPerLine = 4;
            Assert.Equal("00000004", viewer.GetLineColumns(1)[0]);
            Assert.Equal("04 05 06 07", viewer.GetLineColumns(1)[1]);
            Call(form, "toolStripMenuItemAddressColumnViewModeHex_Click", null, EventArgs.Empty);
            Assert.Equal("00000024", viewer.GetLineColumns(9)[0]);
            Assert.Equal("24 25 26 27", viewer.GetLineColumns(9)[1]);
        }

        [Fact]
        public void FindSelectsTextAndHexMatches()
        {
            // "needle" starts at offset 4. With the hex option, "78 79" is the bytes of "xy",
            // found at offset 11.
            Drop(TempFile(System.Text.Encoding.ASCII.GetBytes("abc needle xyz")));
            Find(false, "needle");
            Assert.Equal(4, viewer.SelectedAddress);
            var messages = Find(true, "78 79");
            Assert.Equal(11, viewer.SelectedAddress);
            Assert.Empty(messages);
            // A failed search shows exactly one message box and leaves the previous selection (11)
            // in place.
            messages = Find(false, "missing");
            Assert.Single(messages);
            Assert.Equal(11, viewer.SelectedAddress);
        }

        [Fact]
        public void GoToSelectsAddressFillsEditPanelAndRefusesPastEnd()
        {
            // Byte i holds i*3, so address 0x21 = 33 holds 99 = 0x63. That is the value the edit
            // box must show, beside the label's hex and decimal forms of the address.
            Drop(TempFile(Enumerable.Range(0, 0x40).Select(i => (byte)(i * 3)).ToArray()));
            GoTo("21");
            Assert.Equal(0x21, viewer.SelectedAddress);
            Assert.Equal("00000021(Hex)/33(Dec)", Field<Label>(form, "labelSelectedAddress").Text);
            Assert.Equal(0x63UL, Field<HexViewerControl.HexEditBox>(form, "hexEditBox1").Value);
            Assert.True(Field<Panel>(form, "panelEditViewer").Visible);

            // 0x40 = 64 is one past the last address (0x3F). It is refused with one message box,
            // and the selection stays at 0x21.
            var messages = GoTo("40");
            Assert.Single(messages);
            Assert.Equal(0x21, viewer.SelectedAddress);
        }

        System.Collections.Generic.List<Form> Find(bool hex, string text)
        {
            return UseDialog("toolStripMenuItemFind_Click", "textBoxFind", text, "buttonFindNext", hex ? "radioButtonHex" : "radioButtonText");
        }

        System.Collections.Generic.List<Form> GoTo(string address)
        {
            return UseDialog("toolStripMenuItemGoTo_Click", "textBoxAddress", address, "buttonGo", null);
        }

        /// <summary>
        /// Opens a dialog through its Search menu handler, fills its text box, picks the radio
        /// button and clicks the button; returns the message boxes it showed.
        /// </summary>
        System.Collections.Generic.List<Form> UseDialog(string handler, string textBox, string text, string button, string radio)
        {
            Form dialog = null;
            var forms = WithForms(() => Call(form, handler, null, EventArgs.Empty), f =>
            {
                // Any form without the text box, such as a message box raised by the button, is
                // closed at once. It stays in WithForms' list, and that is how the caller counts
                // messages.
                if (f.Controls.Find(textBox, true).Length == 0)
                {
                    f.Close();
                    return;
                }
                dialog = f;
                f.Controls.Find(textBox, true)[0].Text = text;
                if (radio != null)
                    ((RadioButton)f.Controls.Find(radio, true)[0]).Checked = true;
                ((Button)f.Controls.Find(button, true)[0]).PerformClick();
                // A dialog that stays open after its button is pressed is closed here, so that
                // WithForms stops waiting.
                if (f.Visible)
                    f.Close();
            });
            Assert.NotNull(dialog);
            // Only the message boxes are left in the list once the dialog itself is removed.
            forms.Remove(dialog);
            return forms;
        }

        [Fact]
        public void SiblingStreamShowsInFileMenuAndOpensFromClone()
        {
            string path = TempFile(Sample);
            // Two bytes are written under the file's path plus ":meta". The viewer then lists two
            // entries: the file itself and this stream.
            File.WriteAllBytes(path + ":meta", new byte[] { 0xCA, 0xFE });
            Drop(path);
            Assert.Equal(2, viewer.ContextMenuADS.Items.Count);

            ToolStripMenuItem file = Item("fileToolStripMenuItem");
            // The File menu's stream items are built by its DropDownOpening handler, so it must
            // run before DropDownItems is read. Those items are recognised by the name "ADS".
            Call(form, "fileToolStripMenuItem_DropDownOpening", file, EventArgs.Empty);
            var streams = file.DropDownItems.Cast<ToolStripItem>().Where(i => i.Name == "ADS").ToList();
            Assert.Equal(2, streams.Count);
            Assert.Contains("meta", streams[1].Text);
            streams[1].PerformClick();
            Assert.Equal("CA FE", viewer.GetLineColumns(0)[1]);
        }

        [Fact]
        public void CloseEmptiesViewAndDisablesMenus()
        {
            Drop(TempFile(Sample));
            Call(form, "toolStripMenuItemCloseFile_Click", null, EventArgs.Empty);
            Assert.Equal("Binary Viewer", form.Text);
            Assert.Null(viewer.ActiveViewer);
            Assert.Empty(viewer.ContextMenuADS.Items);
            Assert.False(Item("toolStripMenuItemCloseFile").Enabled);
            Assert.False(Item("toolStripMenuItemSearch").Enabled);
            Assert.False(viewer.ContextMenuADS.Enabled);

            // A change or rename that the watcher raised as the file was closed finds no watcher.
            string folder = Path.GetTempPath();
            // Reflection's Invoke would fail the test if either handler threw. Getting here with
            // the title unchanged shows that late watcher events are ignored once no file is open.
            Call(form, "m_FileWatcher_Changed", null, new FileSystemEventArgs(WatcherChangeTypes.Changed, folder, "a"));
            Call(form, "m_FileWatcher_Renamed", null, new RenamedEventArgs(WatcherChangeTypes.Renamed, folder, "b", "a"));
            Assert.Equal("Binary Viewer", form.Text);
        }

        [Fact]
        public void SettingsComeBackInANewWindow()
        {
            Drop(TempFile(Sample));
            form.Left = 40;
            form.Top = 30;
            Call(form, "viewModeToolStripMenuItem_Click", Item("octalToolStripMenuItem"), EventArgs.Empty);
            viewer.BytesPerLine = 8;
            form.Close();

            // Replacing the shared settings object means the new window cannot read the values
            // from memory. They must come back from what Close saved.
            Controller.userSettings = new Settings();
            using (Form1 next = NewForm1())
            {
                next.Show();
                var nextViewer = Field<HexViewerWithAdsControl>(next, "hexVewerWithAdsControl2");
                Assert.Equal(40, next.Left);
                Assert.Equal(30, next.Top);
                Assert.Equal(HexViewerDataDispalyModes.OctalMode, nextViewer.GetViewMode(1));
                Assert.Equal(8, nextViewer.BytesPerLine);
            }
        }

        [Fact]
        public void MostRecentlyUsedListMovesEntryFirstAndKeepsSeven()
        {
            var settings = new Settings();
            foreach (string name in new[] { "c", "b", "a" })
                settings.appendToMRU(name);
            settings.appendToMRU("b");
            Assert.Equal(new[] { "b", "a", "c" }, settings.MRU);
            foreach (string name in new[] { "1", "2", "3", "4", "5", "6" })
                settings.appendToMRU(name);
            Assert.Equal(new[] { "6", "5", "4", "3", "2", "1", "b" }, settings.MRU);
        }

        [Fact]
        public void AboutOpensAndWebHelpGoesToTheOpener()
        {
            var dialogs = WithForms(() => Call(form, "toolStripMenuItemAbout_Click", null, EventArgs.Empty), f => f.Close());
            Assert.IsType<AboutDialog>(Assert.Single(dialogs));

            string output = Path.GetTempFileName();
            string browser = TempFile(System.Text.Encoding.ASCII.GetBytes("#!/bin/sh\necho \"$1\" > '" + output + "'\n"));
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            Call(form, "toolStripMenuItemHelpWeb_Click", null, EventArgs.Empty);
            // The launch finishes on its own time, so the loop polls for up to 5 s (100 × 50 ms)
            // until the script has written the URL.
            for (int i = 0; i < 100 && new FileInfo(output).Length == 0; i++)
                Thread.Sleep(50);
            Assert.Equal("http://www.binaryviewer.example/BinaryViewerhelp.aspx", File.ReadAllText(output).Trim());
        }
    }
}
