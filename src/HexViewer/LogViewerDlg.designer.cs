namespace HexViewer
{
    partial class LogViewerDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.loggerViewer1 = new Iterate.LoggerViewer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.olvColumnRowNumber = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnTimeStamp = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnType = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnMessage = new BrightIdeasSoftware.OLVColumn();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loggerViewer1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(484, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 221);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(5);
            this.panelButtons.Size = new System.Drawing.Size(484, 35);
            this.panelButtons.TabIndex = 2;
            this.panelButtons.Resize += new System.EventHandler(this.panelButtons_Resize);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(204, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // loggerViewer1
            // 
            this.loggerViewer1.AllColumns.Add(this.olvColumnRowNumber);
            this.loggerViewer1.AllColumns.Add(this.olvColumnTimeStamp);
            this.loggerViewer1.AllColumns.Add(this.olvColumnType);
            this.loggerViewer1.AllColumns.Add(this.olvColumnMessage);
            this.loggerViewer1.AllowFontSelection = true;
            this.loggerViewer1.AllowPrinting = true;
            this.loggerViewer1.Autorefresh = false;
            this.loggerViewer1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnRowNumber,
            this.olvColumnTimeStamp,
            this.olvColumnType,
            this.olvColumnMessage});
            this.loggerViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loggerViewer1.Filter = "";
            this.loggerViewer1.FlushRequred = false;
            this.loggerViewer1.FullRowSelect = true;
            this.loggerViewer1.Location = new System.Drawing.Point(10, 23);
            this.loggerViewer1.MaxLinesToShow = -1;
            this.loggerViewer1.MinRefreshTimeInMs = 3000;
            this.loggerViewer1.Name = "loggerViewer1";
            this.loggerViewer1.Preparse = false;
            this.loggerViewer1.PreparseSeparator = ',';
            this.loggerViewer1.ShowGroups = false;
            this.loggerViewer1.Size = new System.Drawing.Size(484, 198);
            this.loggerViewer1.TabIndex = 0;
            this.loggerViewer1.UseCompatibleStateImageBehavior = false;
            this.loggerViewer1.UseRegExp = false;
            this.loggerViewer1.View = System.Windows.Forms.View.Details;
            this.loggerViewer1.ViewedFile = "";
            this.loggerViewer1.VirtualMode = true;
            this.loggerViewer1.OnContextMenuOpen += new Iterate.LoggerViewer.ContectMenuOpenHandler(this.loggerViewer1_OnContextMenuOpen);
            this.loggerViewer1.FileChanged += new Iterate.LoggerViewer.FileChagedHandler(this.loggerViewer1_FileChanged);
            // 
            // olvColumnRowNumber
            // 
            this.olvColumnRowNumber.Text = "Row #";
            this.olvColumnRowNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumnRowNumber.Width = 44;
            // 
            // olvColumnTimeStamp
            // 
            this.olvColumnTimeStamp.Text = "Timestamp";
            this.olvColumnTimeStamp.Width = 144;
            // 
            // olvColumnType
            // 
            this.olvColumnType.Text = "Type";
            // 
            // olvColumnMessage
            // 
            this.olvColumnMessage.Text = "Message";
            this.olvColumnMessage.Width = 666;
            // 
            // LogViewerDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 266);
            this.Controls.Add(this.loggerViewer1);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogViewerDlg";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.Text = "Binary Viewer Log File";
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loggerViewer1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Iterate.LoggerViewer loggerViewer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonClose;
        private BrightIdeasSoftware.OLVColumn olvColumnRowNumber;
        private BrightIdeasSoftware.OLVColumn olvColumnTimeStamp;
        private BrightIdeasSoftware.OLVColumn olvColumnType;
        private BrightIdeasSoftware.OLVColumn olvColumnMessage;

    }
}
