/*
 * Shows a binary file in the hosted viewer control and keeps the form's menus, title and settings
 * in step with it. Files arrive from the open dialog, a dropped file or the recently used list,
 * and all three paths end in OpenFile. OpenFile resets the viewer, records the file, sets the
 * m_IsFileOpen flag that setupMenus reads, and puts a FileSystemWatcher on that one file. Watcher
 * events arrive on a worker thread and are sent through BeginInvoke to RefreshView, RenameView or
 * CloseView on the UI thread. Settings are read into Controller.userSettings before the controls
 * exist, applied in Form1_Load and written back as XML when the form closes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyveNor.HexViewerControl;
using LogServices;
using HexViewerControl;

namespace HexViewer {
    public partial class Form1 : Form {
        /// <summary>
        /// Used in the watcher messages and as the title after Close; OpenFile builds its title
        /// from Controller.ApplicationName instead.
        /// </summary>
        const string ApplicationName = "Binary Viewer";
        /// <summary>
        /// Read only by the open handler; while it is empty the dialog keeps its own start folder.
        /// </summary>
        string InitialDirectory = "";
        /// <summary>
        /// Set to true by OpenFile once the viewer has taken the file, and back to false on a
        /// failed open or on Close; setupMenus copies it into the Close item, the Search menu and
        /// the search button.
        /// </summary>
        bool m_IsFileOpen = false;
        /// <summary>
        /// Holds one watcher for the open file, or null when no file is open. Its
        /// EnableRaisingEvents also acts as a flag: it is false while a reload or rename prompt is
        /// pending.
        /// </summary>
        private FileSystemWatcher m_FileWatcher;

        /// <summary>
        /// Settings are loaded first, and LoadUserSettings is static so it can run before any
        /// control exists. The steps after InitializeComponent must stay after it, because the
        /// Editable setter and setupMenus use designer-created controls.
        /// </summary>
        public Form1() {
            LoadUserSettings();

            InitializeComponent();

            Controller.InitialzeLog();
            Controller.CleanupLogFiles();

            // Shows the edit panel and makes the viewer editable, and the File-menu separator
            // follows the same flag.
            Editable = true;
            toolStripMenuItemSEparator1.Visible = Editable;

            // m_IsFileOpen is still false here, so Close, Search and the search button start out
            // disabled.
            setupMenus();
            // The ADS context menu stays disabled until OpenFile succeeds, and closing the file or
            // a failed open disables it again.
            hexVewerWithAdsControl2.ContextMenuADS.Enabled = false;
        }

        bool m_Editable;
        bool Editable {
            get { return m_Editable; }
            set {
                m_Editable = value;
                // The edit panel shows only while the view is editable.
                this.panelEditViewer.Visible = value;
                hexVewerWithAdsControl2.Editable = value;
            }
        }

        /// <summary>
        /// Must be called after every change to m_IsFileOpen, because the menus do not read the
        /// flag on their own.
        /// </summary>
        void setupMenus() {
            toolStripMenuItemCloseFile.Enabled = m_IsFileOpen;
            toolStripMenuItemSearch.Enabled = m_IsFileOpen;
            this.toolStripButton2.Enabled = m_IsFileOpen;
        }

        /// <summary>
        /// Copies window bounds, the three view modes, the viewer font and bytes per line into
        /// Controller.userSettings, then serializes them to
        /// &lt;ApplicationDataFolder&gt;\Settings\&lt;ProductName&gt;_UserSettings.xml. The step
        /// counter records how far the method got, so a log line such as "Error saving settings(3):
        /// ..." points to the bytes-per-line read. Errors are only logged, so closing the form goes
        /// on.
        /// </summary>
        void SaveUserSettings() {

            string settingsPath = null;
            int step = 0;
            try {
                Controller.userSettings.X = this.Left;
                Controller.userSettings.Y = this.Top;
                Controller.userSettings.Width = this.Width;
                Controller.userSettings.Height = this.Height;

                step = 1;
                // Viewer columns are numbered 1 and 2 here, as in the SetViewMode calls in
                // Form1_Load.
                Controller.userSettings.AddressViewMode = hexVewerWithAdsControl2.AddressColumnViewMode;
                Controller.userSettings.FirstColumnViewMode = hexVewerWithAdsControl2.GetViewMode(1);
                Controller.userSettings.SecondColumnViewMode = hexVewerWithAdsControl2.GetViewMode(2);

                step = 2;
                // With no active viewer the stored font is left as it was.
                if (hexVewerWithAdsControl2.ActiveViewer != null) {
                    Controller.userSettings.setViewerFont(hexVewerWithAdsControl2.ActiveViewer.Font);
                }

                step = 3;
                Controller.userSettings.BytesPerLine = hexVewerWithAdsControl2.BytesPerLine;

                step = 4;
                settingsPath = Utils.ApplicationDataFolder;
                if (settingsPath != null) {
                    Log.LogThis("SettingFileName: " + settingsPath, eloglevel.LogLevelInfo);
                } else {
                    Log.LogThis("SettingFileName is null");
                }

                step = 5;
                // Adds the trailing separator before "Settings\\" is appended, whether or not the
                // folder path already ends with one.
                if (!settingsPath.EndsWith("\\")) {
                    settingsPath = settingsPath + "\\";
                }

                settingsPath = settingsPath + "Settings\\";
                if (!Directory.Exists(settingsPath)) {
                    Directory.CreateDirectory(settingsPath);
                }

                // For a product named P the file is P_UserSettings.xml inside the Settings folder.
                settingsPath = settingsPath + Application.ProductName + "_UserSettings.xml";
                // FileMode.Create truncates any earlier file. Closing the writer flushes the
                // serialized text before the stream is disposed.
                using (FileStream fs = new FileStream(settingsPath, FileMode.Create, FileAccess.Write)) {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                    System.Xml.Serialization.XmlSerializer oXmlSerializer =
                        new System.Xml.Serialization.XmlSerializer(Controller.userSettings.GetType());
                    oXmlSerializer.Serialize(sw, Controller.userSettings);

                    sw.Close();
                    fs.Close();
                }
            } catch (Exception ex) {
                Log.LogThis("Error saving settings(" + step.ToString() + "): " + ex.Message, eloglevel.LogLevelError);
                Log.LogThis("Settings file name: " + settingsPath, eloglevel.LogLevelError);
            }
        }

        /// <summary>
        /// Fills Controller.userSettings from the per-user Settings folder. When that folder is
        /// missing or empty, it is first seeded with every file from the Settings folder beside the
        /// executable. On first run, or with a missing or unreadable file, the exception is logged
        /// at info level and the defaults already in Controller.userSettings stay in use.
        /// </summary>
        static void LoadUserSettings() {
            string settingsPath = "";
            try {

                string appDir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

                settingsPath = Utils.ApplicationDataFolder;

                if (!appDir.EndsWith("\\")) {
                    appDir = appDir + "\\";
                }
                if (!settingsPath.EndsWith("\\")) {
                    settingsPath = settingsPath + "\\";
                }
                appDir = appDir + "Settings\\";
                settingsPath = settingsPath + "Settings\\";
                // CreateDirectory does nothing if the folder already exists, so the empty-folder
                // case reaches the same copy.
                if (!Directory.Exists(settingsPath) || (Directory.GetFiles(settingsPath).Length < 1)) {
                    Directory.CreateDirectory(settingsPath);
                    try {
                        // If listing or copying throws, for example because the folder beside the
                        // executable is absent, the method reads from that folder instead. Any
                        // files copied before the failure stay in the per-user folder.
                        string[] fileNames = Directory.GetFiles(appDir);
                        foreach (string fileName in fileNames) {
                            File.Copy(fileName, settingsPath + Path.GetFileName(fileName));
                        }
                    }catch{
                        settingsPath = appDir;
                    }
                  
                }

                settingsPath = settingsPath + Application.ProductName + "_UserSettings.xml";


                // FileMode.Open throws when the file does not exist, and the outer catch handles
                // that case.
                using (FileStream fs = new FileStream(settingsPath, FileMode.Open, FileAccess.Read)) {
                    System.IO.StreamReader sr = new System.IO.StreamReader(fs);
                    System.Xml.Serialization.XmlSerializer oXmlSerializer =
                        new System.Xml.Serialization.XmlSerializer(Controller.userSettings.GetType());
                    Controller.userSettings = (Settings)oXmlSerializer.Deserialize(sr);
                    sr.Close();

                    // The count is raised only in memory; SaveUserSettings writes it back when the
                    // form closes.
                    Controller.userSettings.UsageCount++;
                }
            } catch (Exception ex) {
                Log.LogThis("Cannot retrieve user's settings from " + settingsPath + ". If this is first time application was run this error is OK. Message=" + ex.Message, eloglevel.LogLevelInfo);

            }
        }

        /// <summary>
        /// Applies the loaded settings once the controls exist: position first, then address mode,
        /// both column modes, bytes per line and font.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e) {
            RestoreFormPosition();
            hexVewerWithAdsControl2.AddressColumnViewMode = Controller.userSettings.AddressViewMode;
            hexVewerWithAdsControl2.SetViewMode(1, Controller.userSettings.FirstColumnViewMode);
            hexVewerWithAdsControl2.SetViewMode(2, Controller.userSettings.SecondColumnViewMode);
            hexVewerWithAdsControl2.BytesPerLine = Controller.userSettings.BytesPerLine;
            hexVewerWithAdsControl2.ApplyFont(Controller.userSettings.getViewerFont());

        }

        /// <summary>
        /// Clamps the saved bounds to the primary screen. Left and Top go from 0 up to 75% of the
        /// screen size, and Width and Height go from 200 by 150 up to the full screen. With a
        /// 1920x1080 screen and saved X=-50, Y=900, Width=100, Height=2000, the result is Left 0,
        /// Top 810, Width 200, Height 1080.
        /// </summary>
        private void RestoreFormPosition() {
            Left = Math.Min((int)(Screen.PrimaryScreen.Bounds.Width * 0.75), Math.Max(0, Controller.userSettings.X));
            Top = Math.Min((int)(Screen.PrimaryScreen.Bounds.Height * 0.75), Math.Max(0, Controller.userSettings.Y));
            Width = Math.Min(Screen.PrimaryScreen.Bounds.Width, Math.Max(200, Controller.userSettings.Width));
            Height = Math.Min(Screen.PrimaryScreen.Bounds.Height, Math.Max(150, Controller.userSettings.Height));
        }

        /// <summary>
        /// Hides the viewer and suspends its layout while it loads, and the finally block always
        /// shows it again. The old watcher is released before Cleanup, so if the load throws,
        /// m_FileWatcher stays null. The recently used list, title and flag change only after the
        /// FileName assignment has gone through.
        /// </summary>
        private void OpenFile(string FileName) {
            try {

                Log.LogThis("Open File: " + FileName, eloglevel.LogLevelInfo);
                this.hexVewerWithAdsControl2.showMessage("Loading File...");
                hexVewerWithAdsControl2.SuspendLayout();
                hexVewerWithAdsControl2.Visible = false;
                ReleaseFileWatcher();
                hexVewerWithAdsControl2.Cleanup();
                hexVewerWithAdsControl2.FileName = FileName;
                Controller.userSettings.appendToMRU(FileName);
                this.Text = Controller.ApplicationName + " : " + FileName;
                m_IsFileOpen = true;
                setupMenus();
                // Watches the file's folder with the bare file name as the filter, so only events
                // for that one file arrive.
                m_FileWatcher = new FileSystemWatcher(Path.GetDirectoryName(FileName), Path.GetFileName(FileName));
                m_FileWatcher.Changed += new FileSystemEventHandler(m_FileWatcher_Changed);
                m_FileWatcher.Deleted += new FileSystemEventHandler(m_FileWatcher_Deleted);
                m_FileWatcher.Renamed += new RenamedEventHandler(m_FileWatcher_Renamed);
                m_FileWatcher.EnableRaisingEvents = true;

                // The ADS menu is enabled only here, after every earlier step has succeeded.
                hexVewerWithAdsControl2.ContextMenuADS.Enabled = true;

            } catch (Exception ex) {
                m_IsFileOpen = false;
                setupMenus();
                hexVewerWithAdsControl2.ContextMenuADS.Enabled = false;
                // The "File is empty" message is matched exactly. In that case no dialog or log
                // entry is shown, but the menus are still disabled.
                if (ex.Message != "File is empty") {
                    this.hexVewerWithAdsControl2.showMessage("Cannot open file: " + FileName);
                    Log.LogThis("Cannot open file: " + FileName, eloglevel.LogLevelError);
                    Log.LogThis("for the following reason: " + ex.Message, eloglevel.LogLevelError);
                    MessageBox.Show("Cannot open file: " + FileName + "\nfor the following reason:\n" + ex.Message,
                        "Cannot Open", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            } finally {
                hexVewerWithAdsControl2.ResumeLayout(true);
                hexVewerWithAdsControl2.Visible = true;
            }
        }

        void m_FileWatcher_Renamed(object sender, RenamedEventArgs e) {
            // Read once: the UI thread may drop the watcher meanwhile, and then there is nothing
            // left to tell.
            FileSystemWatcher watcher = m_FileWatcher;
            if (watcher == null || !watcher.EnableRaisingEvents) {
                return;
            }
            watcher.EnableRaisingEvents = false;
            RenameView(e.OldFullPath, e.FullPath);
        }

        /// <summary>
        /// On a watcher thread, BeginInvoke queues the call on the UI thread and returns at once.
        /// On the UI thread it reopens the file under its new name. A successful OpenFile installs
        /// a fresh, enabled watcher, so the re-enable below touches that one; after a failed open
        /// the field is null and nothing is re-enabled.
        /// </summary>
        private void RenameView(string OldName, string NewName) {
            if (InvokeRequired) {
                RenameViewDelegate d = new RenameViewDelegate(RenameView);
                BeginInvoke(d, new object[] { OldName, NewName });
            } else {
                MessageBox.Show("File '" + OldName + "'  was renamed outside of " + ApplicationName + " application to '" + NewName + "'.\n\nCurrent View will be refreshed",
                    "File was renamed.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                OpenFile(NewName);
                if (m_FileWatcher != null) {
                    m_FileWatcher.EnableRaisingEvents = true;
                }
            }
        }

        /// <summary>
        /// Runs on a watcher thread. It drops the watcher first, so no further events arrive while
        /// the close is queued on the UI thread.
        /// </summary>
        void m_FileWatcher_Deleted(object sender, FileSystemEventArgs e) {
            ReleaseFileWatcher();
            CloseView(e.FullPath);
        }

        /// <summary>
        /// Removes the three handlers from the watcher, if there is one, and disposes it. The field
        /// is read once, since the Deleted handler runs on a watcher thread while the UI thread may
        /// drop the watcher.
        /// </summary>
        private void ReleaseFileWatcher() {
            FileSystemWatcher watcher = m_FileWatcher;
            if (watcher != null) {
                watcher.Changed -= new FileSystemEventHandler(m_FileWatcher_Changed);
                watcher.Deleted -= new FileSystemEventHandler(m_FileWatcher_Deleted);
                watcher.Renamed -= new RenamedEventHandler(m_FileWatcher_Renamed);
                watcher.Dispose();
                m_FileWatcher = null;
            }
        }

        /// <summary>
        /// Closes through the Close menu handler. Its second ReleaseFileWatcher call finds the
        /// field already null and does nothing.
        /// </summary>
        private void CloseView(string Name) {
            if (InvokeRequired) {
                CloseViewDelegate d = new CloseViewDelegate(CloseView);
                BeginInvoke(d, new object[] { Name });
            } else {
                MessageBox.Show("File '" + Name + "'  was deleted outside of " + ApplicationName + " application.\n\nCurrent View will be closed",
                    "File was deleted.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                toolStripMenuItemCloseFile_Click(null, null);
            }
        }

        void m_FileWatcher_Changed(object sender, FileSystemEventArgs e) {
            // Read once, as in m_FileWatcher_Renamed.
            FileSystemWatcher watcher = m_FileWatcher;
            if (watcher == null || !watcher.EnableRaisingEvents) {
                return;
            }
            watcher.EnableRaisingEvents = false;
            RefreshView(e.FullPath);
        }

        /// <summary>
        /// Because the Changed handler turned raising off, all further change events are ignored
        /// until this prompt is answered. On No, the same watcher is switched back on, so later
        /// edits prompt again. On Yes, OpenFile replaces the watcher.
        /// </summary>
        private void RefreshView(string Name) {
            if (InvokeRequired) {
                RefreshViewDelegate d = new RefreshViewDelegate(RefreshView);
                BeginInvoke(d, new object[] { Name });
            } else {
                if (DialogResult.Yes == MessageBox.Show("File '" + Name + "'  was modified outside of " + ApplicationName + " application.\n\nDo you want to reload it?",
                        "File was modified.", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    OpenFile(Name);
                }
                if (m_FileWatcher != null) {
                    m_FileWatcher.EnableRaisingEvents = true;
                }
            }
        }

        /// <summary>
        /// Handles the Open toolbar button and, through openToolStripMenuItem_Click, the Open menu
        /// item.
        /// </summary>
        private void toolStripButtonOpenFile_Click(object sender, EventArgs e) {
            // The dialog's start folder is changed only when InitialDirectory names an existing
            // folder, and it is then set to the root of the executable's drive.
            if (!(InitialDirectory == "") && Directory.Exists(InitialDirectory)) {
                openFileDialog1.InitialDirectory = System.IO.Path.GetPathRoot(System.Windows.Forms.Application.ExecutablePath);
            }

            // A cancelled dialog leaves the current file and watcher untouched.
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK) {
                OpenFile(this.openFileDialog1.FileName);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButtonOpenFile_Click(null, null);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            Application.Exit();
        }

        /// <summary>
        /// Image 0 is shown while the form is pinned on top and image 1 while it is not, matching
        /// the order of the keys set in the designer.
        /// </summary>
        private void toolStripMenuItemPin_Click(object sender, EventArgs e) {
            this.TopMost = !this.TopMost;
            this.SuspendLayout();
            if (this.TopMost) {
                this.toolStripMenuItemPin.Image = imageList2.Images[0];
            } else {
                this.toolStripMenuItemPin.Image = imageList2.Images[1];
            }
            this.ResumeLayout();
        }

        private void Form1_Paint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// Opens the product home page through Utils.OpenFile.
        /// </summary>
        private void toolStripMenuItemSyveNor_Click(object sender, EventArgs e) {
            Utils.OpenFile("http://www.binaryviewer.example");
        }

        /// <summary>
        /// The item's text is only spaces, so this painting is its visible label. The pieces are laid
        /// from width minus the measured width of the SyveNor string, on the top row, each one
        /// starting where the one before it ends: the second after "pro", the third after "proX".
        /// Selecting the item swaps the two brushes.
        /// </summary>
        private void toolStripMenuItemSyveNor_Paint(object sender, PaintEventArgs e) {
            const string fontName = "Times New Roman";
            const string SyveNor = "SyveNor";
            // Text starts at width minus the measured string width, so it sits against the right
            // edge. With an item 70 pixels wide and a measured width of 60, the first piece is
            // drawn at x = 10.
            int width = this.toolStripMenuItemSyveNor.Width;
            int y = 0;
            int offset = 0;
            Brush redBrush, blackBrush;
            if (this.toolStripMenuItemSyveNor.Selected) {
                redBrush = Brushes.Red;
                blackBrush = Brushes.Black;
            } else {
                redBrush = Brushes.Black;
                blackBrush = Brushes.Red;
            }
            using (Font drawFont = new Font(fontName, 12, FontStyle.Regular)) {
                // Pixel units keep the measured widths in the same units as the item's Width.
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                var sf = e.Graphics.MeasureString(SyveNor, drawFont);

                float txtWidth = sf.Width;
                e.Graphics.DrawString("pro", drawFont, redBrush, width - txtWidth, y);
                sf = e.Graphics.MeasureString("pro", drawFont);
                offset = (int)sf.Width;
                e.Graphics.DrawString("X", drawFont, blackBrush, width - txtWidth + offset, y);
                offset = (int)e.Graphics.MeasureString("proX", drawFont).Width;
                e.Graphics.DrawString("oft", drawFont, redBrush, width - txtWidth + offset, y);
            }
        }

        private void toolStripMenuItemFind_Click(object sender, EventArgs e) {
            this.hexVewerWithAdsControl2.ShowFindDialog();
        }

        private void toolStripMenuItemGoTo_Click(object sender, EventArgs e) {
            this.hexVewerWithAdsControl2.ShowGoToDialog();
        }

        /// <summary>
        /// Also reached from CloseView with null arguments, which is fine because neither argument
        /// is used. The viewer is cleared, the title and message are reset, and the menus go back
        /// to their no-file state.
        /// </summary>
        private void toolStripMenuItemCloseFile_Click(object sender, EventArgs e) {
            ReleaseFileWatcher();

            Log.LogThis("Closing file", eloglevel.LogLevelInfo);
            hexVewerWithAdsControl2.Cleanup();
            hexVewerWithAdsControl2.FileName = "";
            this.Text = ApplicationName;
            this.hexVewerWithAdsControl2.showMessage("");
            m_IsFileOpen = false;
            setupMenus();
            hexVewerWithAdsControl2.ContextMenuADS.Enabled = false;
        }

        /// <summary>
        /// The two address items are kept mutually exclusive by hand, because CheckOnClick alone
        /// would let both be checked.
        /// </summary>
        private void toolStripMenuItemAddressColumnViewModeHex_Click(object sender, EventArgs e) {
            this.toolStripMenuItemAddressColumnViewModeDecimal.Checked = false;
            this.toolStripMenuItemAddressColumnViewModeHex.Checked = true;
            this.hexVewerWithAdsControl2.AddressColumnViewMode = AddressViewModes.Hex;
        }

        private void toolStripMenuItemAddressColumnViewModeDecimal_Click(object sender, EventArgs e) {
            this.toolStripMenuItemAddressColumnViewModeDecimal.Checked = true;
            this.toolStripMenuItemAddressColumnViewModeHex.Checked = false;
            this.hexVewerWithAdsControl2.AddressColumnViewMode = AddressViewModes.Decimal;
        }

        /// <summary>
        /// Re-reads the viewer's mode each time the menu opens, so the checks match it even after
        /// Form1_Load applied a saved mode.
        /// </summary>
        private void toolStripMenuItemAddressColumnViewMode_DropDownOpening(object sender, EventArgs e) {
            this.toolStripMenuItemAddressColumnViewModeDecimal.Checked = this.hexVewerWithAdsControl2.AddressColumnViewMode == AddressViewModes.Decimal;
            this.toolStripMenuItemAddressColumnViewModeHex.Checked = !(this.toolStripMenuItemAddressColumnViewModeDecimal.Checked);
        }

        /// <summary>
        /// Column 0 selects the first-column menu and any other value the second. Note that
        /// SetViewMode and GetViewMode number the same columns 1 and 2.
        /// </summary>
        private void uncheckViewModeMenuItems(int column) {
            if (column == 0) {
                this.hexToolStripMenuItem.Checked = false;
                this.decimal1byteToolStripMenuItem.Checked = false;
                this.decimal2byteToolStripMenuItem.Checked = false;
                this.octalToolStripMenuItem.Checked = false;
                this.textASCIIToolStripMenuItem.Checked = false;
                this.textUnicodeToolStripMenuItem.Checked = false;
                this.textBigEndianUnicodeToolStripMenuItem.Checked = false;
            } else {
                this.hexToolStripMenuItem1.Checked = false;
                this.decimal1byteToolStripMenuItem1.Checked = false;
                this.decimal2byteToolStripMenuItem1.Checked = false;
                this.octalToolStripMenuItem1.Checked = false;
                this.textASCIIToolStripMenuItem1.Checked = false;
                this.textUnicodeToolStripMenuItem1.Checked = false;
                this.textBigEndianUnicodeToolStripMenuItem1.Checked = false;
            }
        }

        /// <summary>
        /// All fourteen column items share this handler. It clears the checks in both menus and
        /// checks only the sender, since each menu re-syncs its own checks when it opens. The
        /// sender is compared by reference to pick the column and mode, and the cast throws if the
        /// sender is not a ToolStripMenuItem.
        /// </summary>
        private void viewModeToolStripMenuItem_Click(object sender, EventArgs e) {
            uncheckViewModeMenuItems(0);
            uncheckViewModeMenuItems(1);
            ToolStripMenuItem source = (ToolStripMenuItem)sender;
            source.Checked = true;
            if (source == hexToolStripMenuItem) {
                this.hexVewerWithAdsControl2.SetViewMode(1, HexViewerDataDispalyModes.HexMode);
                return;
            }
            if (source == hexToolStripMenuItem1) {
                this.hexVewerWithAdsControl2.SetViewMode(2, HexViewerDataDispalyModes.HexMode);
                return;
            }
            if (source == decimal1byteToolStripMenuItem) {
                this.hexVewerWithAdsControl2.SetViewMode(1, HexViewerDataDispalyModes.DecimalMode1Byte);
                return;
            }
            if (source == decimal1byteToolStripMenuItem1) {
                this.hexVewerWithAdsControl2.SetViewMode(2, HexViewerDataDispalyModes.DecimalMode1Byte);
                return;
            }
            if (source == decimal2byteToolStripMenuItem) {
                this.hexVewerWithAdsControl2.SetViewMode(1, HexViewerDataDispalyModes.DecimalMode2Byte);
                return;
            }
            if (source == decimal2byteToolStripMenuItem1) {
                this.hexVewerWithAdsControl2.SetViewMode(2, HexViewerDataDispalyModes.DecimalMode2Byte);
                return;
            }
            if (source == octalToolStripMenuItem) {
                this.hexVewerWithAdsControl2.SetViewMode(1, HexViewerDataDispalyModes.OctalMode);
                return;
            }
            if (source == octalToolStripMenuItem1) {
                this.hexVewerWithAdsControl2.SetViewMode(2, HexViewerDataDispalyModes.OctalMode);
                return;
            }
            if (source == textASCIIToolStripMenuItem) {
                this.hexVewerWithAdsControl2.SetViewMode(1, HexViewerDataDispalyModes.ASCIIMode);
                return;
            }
            if (source == textASCIIToolStripMenuItem1) {
                this.hexVewerWithAdsControl2.SetViewMode(2, HexViewerDataDispalyModes.ASCIIMode);
                return;
            }
            if (source == textUnicodeToolStripMenuItem) {
                this.hexVewerWithAdsControl2.SetViewMode(1, HexViewerDataDispalyModes.UnicodeMode);
                return;
            }
            if (source == textUnicodeToolStripMenuItem1) {
                this.hexVewerWithAdsControl2.SetViewMode(2, HexViewerDataDispalyModes.UnicodeMode);
                return;
            }
            if (source == textBigEndianUnicodeToolStripMenuItem) {
                this.hexVewerWithAdsControl2.SetViewMode(1, HexViewerDataDispalyModes.UnicodeBigEndianMode);
                return;
            }
            if (source == textBigEndianUnicodeToolStripMenuItem1) {
                this.hexVewerWithAdsControl2.SetViewMode(2, HexViewerDataDispalyModes.UnicodeBigEndianMode);
            }
        }

        /// <summary>
        /// A mode with no case here leaves every first-column item unchecked.
        /// </summary>
        private void toolStripMenuItem1StColumnViewMode_DropDownOpening(object sender, EventArgs e) {
            uncheckViewModeMenuItems(0);
            switch (this.hexVewerWithAdsControl2.GetViewMode(1)) {
                case HexViewerDataDispalyModes.HexMode:
                    hexToolStripMenuItem.Checked = true;
                    break;

                case HexViewerDataDispalyModes.DecimalMode1Byte:
                    decimal1byteToolStripMenuItem.Checked = true;
                    break;

                case HexViewerDataDispalyModes.DecimalMode2Byte:
                    decimal2byteToolStripMenuItem.Checked = true;
                    break;

                case HexViewerDataDispalyModes.OctalMode:
                    octalToolStripMenuItem.Checked = true;
                    break;

                case HexViewerDataDispalyModes.ASCIIMode:
                    textASCIIToolStripMenuItem.Checked = true;
                    break;

                case HexViewerDataDispalyModes.UnicodeMode:
                    textUnicodeToolStripMenuItem.Checked = true;
                    break;

                case HexViewerDataDispalyModes.UnicodeBigEndianMode:
                    textBigEndianUnicodeToolStripMenuItem.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Same as the first-column handler, but for viewer column 2 and menu index 1.
        /// </summary>
        private void toolStripMenuItem2mdColumnViewMode_DropDownOpening(object sender, EventArgs e) {
            uncheckViewModeMenuItems(1);
            switch (this.hexVewerWithAdsControl2.GetViewMode(2)) {
                case HexViewerDataDispalyModes.HexMode:
                    this.hexToolStripMenuItem1.Checked = true;
                    break;

                case HexViewerDataDispalyModes.DecimalMode1Byte:
                    this.decimal1byteToolStripMenuItem1.Checked = true;
                    break;

                case HexViewerDataDispalyModes.DecimalMode2Byte:
                    this.decimal2byteToolStripMenuItem1.Checked = true;
                    break;

                case HexViewerDataDispalyModes.OctalMode:
                    this.octalToolStripMenuItem1.Checked = true;
                    break;

                case HexViewerDataDispalyModes.ASCIIMode:
                    this.textASCIIToolStripMenuItem1.Checked = true;
                    break;

                case HexViewerDataDispalyModes.UnicodeMode:
                    this.textUnicodeToolStripMenuItem1.Checked = true;
                    break;

                case HexViewerDataDispalyModes.UnicodeBigEndianMode:
                    this.textBigEndianUnicodeToolStripMenuItem1.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The dialog is modal and is disposed once it closes.
        /// </summary>
        private void toolStripMenuItemAbout_Click(object sender, EventArgs e) {
            AboutDialog dlg = new AboutDialog();
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void toolStripMenuItemHelpWeb_Click(object sender, EventArgs e) {
            Utils.OpenFile("http://www.binaryviewer.example/BinaryViewerhelp.aspx");
        }

        /// <summary>
        /// Saves the settings on every close, including the usage count and changes to the recently
        /// used list.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
            Log.LogThis("Closing Application", eloglevel.LogLevelInfo);
            SaveUserSettings();
        }

        /// <summary>
        /// Rebuilds the dynamic File items each time the menu opens. Earlier items are found by the
        /// Name tags "ADS" and "MRU" and removed from the highest index down, so a removal does not
        /// shift the indices still to be removed. ADS clones go in first, at 3+j, counted among the
        /// static items only. Recently used entries are then inserted at 2 in reverse, with a
        /// separator above them. With MRU [a, b] and one ADS item the menu reads: Open, Close,
        /// separator, a, b, separator, ADS item, separator, Exit.
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            List<int> indxs = new List<int>();
            int i;
            for (i = 0; i < this.fileToolStripMenuItem.DropDownItems.Count; i++) {
                if (this.fileToolStripMenuItem.DropDownItems[i].Name == "ADS") {
                    indxs.Add(i);
                }
            }
            indxs.Sort();
            for (i = indxs.Count - 1; i >= 0; i--) {
                this.fileToolStripMenuItem.DropDownItems.RemoveAt(indxs[i]);
            }

            indxs.Clear();
            for (i = 0; i < this.fileToolStripMenuItem.DropDownItems.Count; i++) {
                if (this.fileToolStripMenuItem.DropDownItems[i].Name == "MRU") {
                    indxs.Add(i);
                }
            }
            indxs.Sort();
            for (i = indxs.Count - 1; i >= 0; i--) {
                this.fileToolStripMenuItem.DropDownItems.RemoveAt(indxs[i]);
            }

            var items = hexVewerWithAdsControl2.ContextMenuADS;
            for (int j = 0; j < items.Items.Count; j++) {
                // The cast throws if the ADS context menu holds any item that is not a
                // ClonableToolStripMenuItem.
                ToolStripMenuItem newItem = ((ClonableToolStripMenuItem)items.Items[j]).Clone();
                newItem.Name = "ADS";
                this.fileToolStripMenuItem.DropDownItems.Insert(3 + j, newItem);
            }

            if (Controller.userSettings.MRU.Count > 0) {
                for (int j = Controller.userSettings.MRU.Count - 1; j >= 0; j--) {
                    string s = Controller.userSettings.MRU[j];
                    ToolStripMenuItem item = new ToolStripMenuItem(s);
                    item.Click += new EventHandler(item_Click);
                    item.Name = "MRU";
                    this.fileToolStripMenuItem.DropDownItems.Insert(2, item);
                }
                ToolStripSeparator sep = new ToolStripSeparator();
                sep.Name = "MRU";
                this.fileToolStripMenuItem.DropDownItems.Insert(2, sep);
            }
        }

        /// <summary>
        /// The item's text is the stored path. Removing a missing file from the list shows up the
        /// next time the File menu opens, because the menu is rebuilt then.
        /// </summary>
        void item_Click(object sender, EventArgs e) {
            string fileName = ((ToolStripMenuItem)sender).Text;
            if (File.Exists(fileName)) {
                OpenFile(fileName);
            } else {
                if (DialogResult.Yes == MessageBox.Show("Selected file does not exist.\n\rFile Name: " + fileName + "\n\r\n\rDo you want to remove it from most-recently-used list?", "File does not exist",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    Controller.userSettings.MRU.Remove(fileName);
                }
            }
        }

        private void viewAppliationLogFileToolStripMenuItem_Click(object sender, EventArgs e) {
            Log.Flush();
            LogViewerDlg dlg = new LogViewerDlg();

            dlg.ShowDialog();
        }

        private void toolStripButton2_Click(object sender, EventArgs e) {
            this.hexVewerWithAdsControl2.ShowFindDialog();
        }

        private void toolStripButton3_Click(object sender, EventArgs e) {
            Utils.OpenFile("http://www.binaryviewer.example/BinaryViewerhelp.aspx");
        }

        private void hexEditBox1_ExitAttempt(ExitAttemptEventArgs e) {
            MessageBox.Show("Exit");
        }

        /// <summary>
        /// Mirrors the hex box's numeric value into the decimal text box and the octal box.
        /// </summary>
        private void hexEditBox1_TextChanged(object sender, EventArgs e) {
            this.textBox1.Text = hexEditBox1.Value.ToString();
            this.octalEditBox1.Value = hexEditBox1.Value;
        }

        private void hexVewerWithAdsControl2_Click(object sender, EventArgs e) {

        }

        private void hexVewerWithAdsControl2_MouseClick(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Shows the address as eight hex digits and as a grouped decimal number. For address 4660
        /// the label reads 00001234(Hex)/4,660(Dec), and for 0 it reads 00000000(Hex)/0(Dec). The
        /// group separator follows the current culture.
        /// </summary>
        private void hexVewerWithAdsControl2_EditedItemChaged(EditedItemChagedEventArgs e) {
            this.labelSelectedAddress.Text = String.Format("{0:X8}", e.Address) + "(Hex)/" + e.Address.ToString("###,##0") + "(Dec)";
            this.hexEditBox1.Length = 2;
            this.hexEditBox1.Value = e.Value;
        }

        /// <summary>
        /// Only file drops get an effect; any other data keeps the default None, so it cannot be
        /// dropped.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true) {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Opens exactly one existing file. A drop of several files is refused with a message, and
        /// a path that does not exist is reported.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e) {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files.Length == 0) {
                return;
            } else {
                if (files.Length > 1) {
                    System.Windows.Forms.MessageBox.Show(this, "Only one file can be dropped at the form.", "Cannot Open Multiple Files",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    if (File.Exists(files[0])) {
                        OpenFile(files[0]);
                    } else {
                        System.Windows.Forms.MessageBox.Show("File: '" + files[0] + "' doesn't exist", "Cannot Open File",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Used by CloseView, RefreshView and RenameView to queue themselves onto the UI thread
        /// through BeginInvoke.
        /// </summary>
        private delegate void CloseViewDelegate(string Name);

        private delegate void RefreshViewDelegate(string Name);

        private delegate void RenameViewDelegate(string OldName, string NewName);
    }
}
