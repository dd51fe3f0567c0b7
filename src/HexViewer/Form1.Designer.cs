using SyveNor.HexViewerControl;

namespace HexViewer {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpenFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCloseFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSEparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGoTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddressColumnViewMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddressColumnViewModeHex = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddressColumnViewModeDecimal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1StColumnViewMode = new System.Windows.Forms.ToolStripMenuItem();
            this.hexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.decimal1byteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.decimal2byteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.octalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textASCIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textUnicodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBigEndianUnicodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2mdColumnViewMode = new System.Windows.Forms.ToolStripMenuItem();
            this.hexToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.decimal1byteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.decimal2byteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.octalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.textASCIIToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.textUnicodeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.textBigEndianUnicodeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.viewAppliationLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelpWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSyveNor = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.panelEditViewer = new System.Windows.Forms.Panel();
            this.labelSelectedAddress = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.octalEditBox1 = new HexViewerControl.OctalEditBox(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.hexEditBox1 = new HexViewerControl.HexEditBox(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.hexVewerWithAdsControl2 = new HexViewerWithAdsControl();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panelEditViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpenFile,
            this.toolStripButton2,
            this.toolStripButton3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 30);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(716, 31);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonOpenFile
            // 
            this.toolStripButtonOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenFile.Image = (System.Drawing.Image)resources.GetObject("toolStripButtonOpenFile.Image");
            this.toolStripButtonOpenFile.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonOpenFile.Name = "toolStripButtonOpenFile";
            this.toolStripButtonOpenFile.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonOpenFile.Text = "Open File";
            this.toolStripButtonOpenFile.Click += new System.EventHandler(this.toolStripButtonOpenFile_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = (System.Drawing.Image)resources.GetObject("toolStripButton2.Image");
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton2.Text = "Search";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = (System.Drawing.Image)resources.GetObject("toolStripButton3.Image");
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton3.Text = "Help";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolStripMenuItemSearch,
            this.toolStripMenuItemView,
            this.toolStripMenuItemHelp,
            this.toolStripMenuItemPin,
            this.toolStripMenuItemSyveNor});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(716, 30);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripMenuItemCloseFile,
            this.toolStripMenuItem4,
            this.toolStripMenuItemSEparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 26);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCloseFile
            // 
            this.toolStripMenuItemCloseFile.Name = "toolStripMenuItemCloseFile";
            this.toolStripMenuItemCloseFile.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItemCloseFile.Text = "&Close";
            this.toolStripMenuItemCloseFile.Click += new System.EventHandler(this.toolStripMenuItemCloseFile_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(109, 6);
            // 
            // toolStripMenuItemSEparator1
            // 
            this.toolStripMenuItemSEparator1.Name = "toolStripMenuItemSEparator1";
            this.toolStripMenuItemSEparator1.Size = new System.Drawing.Size(109, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSearch
            // 
            this.toolStripMenuItemSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFind,
            this.toolStripMenuItemGoTo});
            this.toolStripMenuItemSearch.Name = "toolStripMenuItemSearch";
            this.toolStripMenuItemSearch.Size = new System.Drawing.Size(52, 26);
            this.toolStripMenuItemSearch.Text = "&Search";
            // 
            // toolStripMenuItemFind
            // 
            this.toolStripMenuItemFind.Name = "toolStripMenuItemFind";
            this.toolStripMenuItemFind.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.toolStripMenuItemFind.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItemFind.Text = "&Find";
            this.toolStripMenuItemFind.Click += new System.EventHandler(this.toolStripMenuItemFind_Click);
            // 
            // toolStripMenuItemGoTo
            // 
            this.toolStripMenuItemGoTo.Name = "toolStripMenuItemGoTo";
            this.toolStripMenuItemGoTo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.toolStripMenuItemGoTo.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItemGoTo.Text = "&GoTo";
            this.toolStripMenuItemGoTo.Click += new System.EventHandler(this.toolStripMenuItemGoTo_Click);
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddressColumnViewMode,
            this.toolStripMenuItem2,
            this.toolStripMenuItem1StColumnViewMode,
            this.toolStripMenuItem2mdColumnViewMode,
            this.toolStripMenuItem3,
            this.viewAppliationLogFileToolStripMenuItem});
            this.toolStripMenuItemView.Name = "toolStripMenuItemView";
            this.toolStripMenuItemView.Size = new System.Drawing.Size(41, 26);
            this.toolStripMenuItemView.Text = "&View";
            // 
            // toolStripMenuItemAddressColumnViewMode
            // 
            this.toolStripMenuItemAddressColumnViewMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddressColumnViewModeHex,
            this.toolStripMenuItemAddressColumnViewModeDecimal});
            this.toolStripMenuItemAddressColumnViewMode.Name = "toolStripMenuItemAddressColumnViewMode";
            this.toolStripMenuItemAddressColumnViewMode.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemAddressColumnViewMode.Text = "Address  Column View Mode";
            this.toolStripMenuItemAddressColumnViewMode.DropDownOpening += new System.EventHandler(this.toolStripMenuItemAddressColumnViewMode_DropDownOpening);
            // 
            // toolStripMenuItemAddressColumnViewModeHex
            // 
            this.toolStripMenuItemAddressColumnViewModeHex.Checked = true;
            this.toolStripMenuItemAddressColumnViewModeHex.CheckOnClick = true;
            this.toolStripMenuItemAddressColumnViewModeHex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemAddressColumnViewModeHex.Name = "toolStripMenuItemAddressColumnViewModeHex";
            this.toolStripMenuItemAddressColumnViewModeHex.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItemAddressColumnViewModeHex.Text = "Hex";
            this.toolStripMenuItemAddressColumnViewModeHex.Click += new System.EventHandler(this.toolStripMenuItemAddressColumnViewModeHex_Click);
            // 
            // toolStripMenuItemAddressColumnViewModeDecimal
            // 
            this.toolStripMenuItemAddressColumnViewModeDecimal.CheckOnClick = true;
            this.toolStripMenuItemAddressColumnViewModeDecimal.Name = "toolStripMenuItemAddressColumnViewModeDecimal";
            this.toolStripMenuItemAddressColumnViewModeDecimal.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItemAddressColumnViewModeDecimal.Text = "Decimal";
            this.toolStripMenuItemAddressColumnViewModeDecimal.Click += new System.EventHandler(this.toolStripMenuItemAddressColumnViewModeDecimal_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(205, 6);
            // 
            // toolStripMenuItem1StColumnViewMode
            // 
            this.toolStripMenuItem1StColumnViewMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hexToolStripMenuItem,
            this.decimal1byteToolStripMenuItem,
            this.decimal2byteToolStripMenuItem,
            this.octalToolStripMenuItem,
            this.textASCIIToolStripMenuItem,
            this.textUnicodeToolStripMenuItem,
            this.textBigEndianUnicodeToolStripMenuItem});
            this.toolStripMenuItem1StColumnViewMode.Name = "toolStripMenuItem1StColumnViewMode";
            this.toolStripMenuItem1StColumnViewMode.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItem1StColumnViewMode.Text = "1st Column View Mode";
            this.toolStripMenuItem1StColumnViewMode.DropDownOpening += new System.EventHandler(this.toolStripMenuItem1StColumnViewMode_DropDownOpening);
            // 
            // hexToolStripMenuItem
            // 
            this.hexToolStripMenuItem.Name = "hexToolStripMenuItem";
            this.hexToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.hexToolStripMenuItem.Text = "Hex";
            this.hexToolStripMenuItem.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // decimal1byteToolStripMenuItem
            // 
            this.decimal1byteToolStripMenuItem.Name = "decimal1byteToolStripMenuItem";
            this.decimal1byteToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.decimal1byteToolStripMenuItem.Text = "Decimal 1-byte";
            this.decimal1byteToolStripMenuItem.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // decimal2byteToolStripMenuItem
            // 
            this.decimal2byteToolStripMenuItem.Name = "decimal2byteToolStripMenuItem";
            this.decimal2byteToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.decimal2byteToolStripMenuItem.Text = "Decimal 2-byte";
            this.decimal2byteToolStripMenuItem.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // octalToolStripMenuItem
            // 
            this.octalToolStripMenuItem.Name = "octalToolStripMenuItem";
            this.octalToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.octalToolStripMenuItem.Text = "Octal";
            this.octalToolStripMenuItem.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // textASCIIToolStripMenuItem
            // 
            this.textASCIIToolStripMenuItem.Name = "textASCIIToolStripMenuItem";
            this.textASCIIToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.textASCIIToolStripMenuItem.Text = "Text (ASCII)";
            this.textASCIIToolStripMenuItem.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // textUnicodeToolStripMenuItem
            // 
            this.textUnicodeToolStripMenuItem.Name = "textUnicodeToolStripMenuItem";
            this.textUnicodeToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.textUnicodeToolStripMenuItem.Text = "Text (Unicode)";
            this.textUnicodeToolStripMenuItem.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // textBigEndianUnicodeToolStripMenuItem
            // 
            this.textBigEndianUnicodeToolStripMenuItem.Name = "textBigEndianUnicodeToolStripMenuItem";
            this.textBigEndianUnicodeToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.textBigEndianUnicodeToolStripMenuItem.Text = "Text (Big Endian Unicode)";
            this.textBigEndianUnicodeToolStripMenuItem.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2mdColumnViewMode
            // 
            this.toolStripMenuItem2mdColumnViewMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hexToolStripMenuItem1,
            this.decimal1byteToolStripMenuItem1,
            this.decimal2byteToolStripMenuItem1,
            this.octalToolStripMenuItem1,
            this.textASCIIToolStripMenuItem1,
            this.textUnicodeToolStripMenuItem1,
            this.textBigEndianUnicodeToolStripMenuItem1});
            this.toolStripMenuItem2mdColumnViewMode.Name = "toolStripMenuItem2mdColumnViewMode";
            this.toolStripMenuItem2mdColumnViewMode.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItem2mdColumnViewMode.Text = "2nd Column View Mode";
            this.toolStripMenuItem2mdColumnViewMode.DropDownOpening += new System.EventHandler(this.toolStripMenuItem2mdColumnViewMode_DropDownOpening);
            // 
            // hexToolStripMenuItem1
            // 
            this.hexToolStripMenuItem1.Name = "hexToolStripMenuItem1";
            this.hexToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.hexToolStripMenuItem1.Text = "Hex";
            this.hexToolStripMenuItem1.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // decimal1byteToolStripMenuItem1
            // 
            this.decimal1byteToolStripMenuItem1.Name = "decimal1byteToolStripMenuItem1";
            this.decimal1byteToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.decimal1byteToolStripMenuItem1.Text = "Decimal 1-byte";
            this.decimal1byteToolStripMenuItem1.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // decimal2byteToolStripMenuItem1
            // 
            this.decimal2byteToolStripMenuItem1.Name = "decimal2byteToolStripMenuItem1";
            this.decimal2byteToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.decimal2byteToolStripMenuItem1.Text = "Decimal 2-byte";
            this.decimal2byteToolStripMenuItem1.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // octalToolStripMenuItem1
            // 
            this.octalToolStripMenuItem1.Name = "octalToolStripMenuItem1";
            this.octalToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.octalToolStripMenuItem1.Text = "Octal";
            this.octalToolStripMenuItem1.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // textASCIIToolStripMenuItem1
            // 
            this.textASCIIToolStripMenuItem1.Name = "textASCIIToolStripMenuItem1";
            this.textASCIIToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.textASCIIToolStripMenuItem1.Text = "Text (ASCII)";
            this.textASCIIToolStripMenuItem1.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // textUnicodeToolStripMenuItem1
            // 
            this.textUnicodeToolStripMenuItem1.Name = "textUnicodeToolStripMenuItem1";
            this.textUnicodeToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.textUnicodeToolStripMenuItem1.Text = "Text (Unicode)";
            this.textUnicodeToolStripMenuItem1.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // textBigEndianUnicodeToolStripMenuItem1
            // 
            this.textBigEndianUnicodeToolStripMenuItem1.Name = "textBigEndianUnicodeToolStripMenuItem1";
            this.textBigEndianUnicodeToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.textBigEndianUnicodeToolStripMenuItem1.Text = "Text (Big Endian Unicode)";
            this.textBigEndianUnicodeToolStripMenuItem1.Click += new System.EventHandler(this.viewModeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(205, 6);
            // 
            // viewAppliationLogFileToolStripMenuItem
            // 
            this.viewAppliationLogFileToolStripMenuItem.Name = "viewAppliationLogFileToolStripMenuItem";
            this.viewAppliationLogFileToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.viewAppliationLogFileToolStripMenuItem.Text = "&View Application Log File";
            this.viewAppliationLogFileToolStripMenuItem.Click += new System.EventHandler(this.viewAppliationLogFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemHelpWeb,
            this.toolStripMenuItemAbout});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(40, 26);
            this.toolStripMenuItemHelp.Text = "&Help";
            // 
            // toolStripMenuItemHelpWeb
            // 
            this.toolStripMenuItemHelpWeb.Name = "toolStripMenuItemHelpWeb";
            this.toolStripMenuItemHelpWeb.Size = new System.Drawing.Size(128, 22);
            this.toolStripMenuItemHelpWeb.Text = "&Help (Web)";
            this.toolStripMenuItemHelpWeb.Click += new System.EventHandler(this.toolStripMenuItemHelpWeb_Click);
            // 
            // toolStripMenuItemAbout
            // 
            this.toolStripMenuItemAbout.Name = "toolStripMenuItemAbout";
            this.toolStripMenuItemAbout.Size = new System.Drawing.Size(128, 22);
            this.toolStripMenuItemAbout.Text = "&About...";
            this.toolStripMenuItemAbout.Click += new System.EventHandler(this.toolStripMenuItemAbout_Click);
            // 
            // toolStripMenuItemPin
            // 
            this.toolStripMenuItemPin.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItemPin.Image = (System.Drawing.Image)resources.GetObject("toolStripMenuItemPin.Image");
            this.toolStripMenuItemPin.Name = "toolStripMenuItemPin";
            this.toolStripMenuItemPin.Size = new System.Drawing.Size(34, 26);
            this.toolStripMenuItemPin.Click += new System.EventHandler(this.toolStripMenuItemPin_Click);
            // 
            // toolStripMenuItemSyveNor
            // 
            this.toolStripMenuItemSyveNor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItemSyveNor.Name = "toolStripMenuItemSyveNor";
            this.toolStripMenuItemSyveNor.Size = new System.Drawing.Size(70, 26);
            this.toolStripMenuItemSyveNor.Text = "                 ";
            this.toolStripMenuItemSyveNor.ToolTipText = "Go to Binary Viewer home page";
            this.toolStripMenuItemSyveNor.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripMenuItemSyveNor_Paint);
            this.toolStripMenuItemSyveNor.Click += new System.EventHandler(this.toolStripMenuItemSyveNor_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList2.ImageStream");
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "PinDn1-22.png");
            this.imageList2.Images.SetKeyName(1, "PinUp1-22.png");
            // 
            // panelEditViewer
            // 
            this.panelEditViewer.Controls.Add(this.labelSelectedAddress);
            this.panelEditViewer.Controls.Add(this.label1);
            this.panelEditViewer.Controls.Add(this.maskedTextBox1);
            this.panelEditViewer.Controls.Add(this.octalEditBox1);
            this.panelEditViewer.Controls.Add(this.textBox1);
            this.panelEditViewer.Controls.Add(this.hexEditBox1);
            this.panelEditViewer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEditViewer.Location = new System.Drawing.Point(0, 61);
            this.panelEditViewer.Name = "panelEditViewer";
            this.panelEditViewer.Size = new System.Drawing.Size(716, 34);
            this.panelEditViewer.TabIndex = 7;
            // 
            // labelSelectedAddress
            // 
            this.labelSelectedAddress.AutoSize = true;
            this.labelSelectedAddress.Location = new System.Drawing.Point(69, 14);
            this.labelSelectedAddress.Name = "labelSelectedAddress";
            this.labelSelectedAddress.Size = new System.Drawing.Size(0, 13);
            this.labelSelectedAddress.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Address: ";
            // 
            // maskedTextBox1
            // 
            this.maskedTextBox1.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.maskedTextBox1.Location = new System.Drawing.Point(639, 11);
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBox1.TabIndex = 3;
            // 
            // octalEditBox1
            // 
            this.octalEditBox1.Length = 1;
            this.octalEditBox1.Location = new System.Drawing.Point(450, 7);
            this.octalEditBox1.Mask = "999";
            this.octalEditBox1.Name = "octalEditBox1";
            this.octalEditBox1.PromptChar = '0';
            this.octalEditBox1.Size = new System.Drawing.Size(162, 20);
            this.octalEditBox1.TabIndex = 2;
            this.octalEditBox1.Value = 0UL;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(344, 7);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 1;
            // 
            // hexEditBox1
            // 
            this.hexEditBox1.Casing = HexViewerControl.HexEditorCasing.Upper;
            this.hexEditBox1.Length = 2;
            this.hexEditBox1.Location = new System.Drawing.Point(238, 8);
            this.hexEditBox1.Mask = "AA";
            this.hexEditBox1.Name = "hexEditBox1";
            this.hexEditBox1.PromptChar = '0';
            this.hexEditBox1.Size = new System.Drawing.Size(100, 20);
            this.hexEditBox1.TabIndex = 0;
            this.hexEditBox1.Value = 0UL;
            this.hexEditBox1.TextChanged += new System.EventHandler(this.hexEditBox1_TextChanged);
            this.hexEditBox1.ExitAttempt += new HexViewerControl.HexEditBox.ExitAttemptEvemtHandler(this.hexEditBox1_ExitAttempt);
            // 
            // hexVewerWithAdsControl2
            // 
            this.hexVewerWithAdsControl2.AddressColumnViewMode = SyveNor.HexViewerControl.AddressViewModes.Hex;
            this.hexVewerWithAdsControl2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.hexVewerWithAdsControl2.BytesPerLine = 16;
            this.hexVewerWithAdsControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hexVewerWithAdsControl2.Editable = true;
            this.hexVewerWithAdsControl2.FileName = "";
            this.hexVewerWithAdsControl2.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.hexVewerWithAdsControl2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.hexVewerWithAdsControl2.Location = new System.Drawing.Point(0, 95);
            this.hexVewerWithAdsControl2.Name = "hexVewerWithAdsControl2";
            this.hexVewerWithAdsControl2.ShowStatusStrip = true;
            this.hexVewerWithAdsControl2.Size = new System.Drawing.Size(716, 344);
            this.hexVewerWithAdsControl2.TabIndex = 6;
            this.hexVewerWithAdsControl2.ViewerFont = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.hexVewerWithAdsControl2.EditedItemChaged += new HexViewerWithAdsControl.EditedItemChagedHandler(this.hexVewerWithAdsControl2_EditedItemChaged);
            this.hexVewerWithAdsControl2.Click += new System.EventHandler(this.hexVewerWithAdsControl2_Click);
            this.hexVewerWithAdsControl2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.hexVewerWithAdsControl2_MouseClick);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(716, 439);
            this.Controls.Add(this.hexVewerWithAdsControl2);
            this.Controls.Add(this.panelEditViewer);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Binary  Viewer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelEditViewer.ResumeLayout(false);
            this.panelEditViewer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItemSEparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSyveNor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPin;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelpWeb;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAbout;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCloseFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSearch;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGoTo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFind;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddressColumnViewMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1StColumnViewMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2mdColumnViewMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddressColumnViewModeHex;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddressColumnViewModeDecimal;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem hexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem decimal1byteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem decimal2byteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textASCIIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textUnicodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textBigEndianUnicodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hexToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem decimal1byteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem decimal2byteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem octalToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem textASCIIToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem textUnicodeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem textBigEndianUnicodeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem octalToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem viewAppliationLogFileToolStripMenuItem;
        private HexViewerWithAdsControl hexVewerWithAdsControl2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.Panel panelEditViewer;
        private HexViewerControl.HexEditBox hexEditBox1;
        private System.Windows.Forms.TextBox textBox1;
        private HexViewerControl.OctalEditBox octalEditBox1;
        private System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.Label labelSelectedAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
