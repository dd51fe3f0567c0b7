/*
 * A list-view control that shows the lines of a text file, most often a log, one row per line. A
 * non-empty ViewedFile loads it in full; later refreshes of the same full path append only the
 * lines added since the last read. Rows can be narrowed by a substring or regular-expression
 * filter. With Autorefresh on, a FileSystemWatcher thread only sets a flag, and a UI timer does
 * the reading and filtering. Events report file and filter status, and a context menu offers copy,
 * select all, font choice, page setup and printing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using LogServices;


namespace Iterate
{
	/// <summary>
	/// LoggerViewer viewer is a Listview-based viewer application, 
	/// that will auto-refresh any text file.
  /// To use auto-refesh, in the constructor of the hosting FORM (for a singleton)
  /// 
  ///     public MainForm()
  ///     {
  ///        InitializeComponent();
  ///        ViewerForTest.ViewedFile = "Test.log";
  ///        ViewerForTest.Filter = "Connect";
  ///        ViewerForTest.UseRegExp = false;
  ///        ViewerForTest.Autorefresh = true;
  ///        ViewerForTest.MaxLinesToShow = 100;
  ///        ViewerForTest.MinRefreshTimeInMs = 20000;
  ///     }
  ///     
  /// 
  /// You also may add it to a Docktool 
  /// 
	/// </summary> 
	public class LoggerViewer : BrightIdeasSoftware.FastObjectListView
  {
    /// <summary>
    /// Every line read so far, in file order. ApplyFilter scans it, and it is shown whenever the
    /// filter is empty.
    /// </summary>
    private List<RawListItem> loggerLines = new List<RawListItem>();
    /// <summary>
    /// Rebuilt by ApplyFilter on each run with a non-empty filter. It holds the same item objects
    /// as loggerLines, not copies.
    /// </summary>
    private List<RawListItem> FilteredloggerLines = new List<RawListItem>();
    
    /// <summary>
    /// When true, ApplyFilter scrolls to the last row. LoggerViewer_ColumnClick sets it, and it
    /// takes effect on the next filter run.
    /// </summary>
    private bool AllowLastRowView = true;
    /// <summary>
    /// Starts true and flips only when the first column is clicked twice in a row.
    /// </summary>
    private bool FirstColSortAsc = true;
    /// <summary>
    /// -1 until any column is clicked. ApplyFilter scrolls to the top only when this is 0.
    /// </summary>
    private int lastColClicked = -1;

    /// <summary>
    /// An empty string means no filter; ApplyFilter then shows all of loggerLines.
    /// </summary>
    private string m_Filter = "";
    private bool m_UseRegExp = false;
    private bool m_Autorefresh = false;
    private string m_ViewedFile = "";
    /// <summary>
    /// Set from the watcher thread and cleared by timer1_Tick. Several changes between two ticks
    /// therefore collapse into one refresh.
    /// </summary>
    private bool m_RefreshRequested = false;
    
    

    public LoggerViewer()
    {
      InitializeComponent();
      this.FullRowSelect = true;
      this.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(LoggerViewer_ColumnClick);
      this.Resize += new System.EventHandler(LoggerViewer_Resize);
      this.timer1.Tick += new System.EventHandler(timer1_Tick);
      this.ContextMenuStrip = contextMenuStrip1;
      // Must follow InitializeComponent, which creates the printer and page setup dialog that this
      // configures.
      InitializePrinter();
    }
	
    /// <summary>
    /// Returns the live list, not a copy, so callers see later reads and any change they make
    /// reaches the view.
    /// </summary>
    public System.Collections.Generic.List<RawListItem> LoggerLines
    {
      get
      {
        return loggerLines;
      }
    }
    
    
    private char m_preparseSeparator = ',';
    /// <summary>
    /// Read only while lines arrive and Preparse is on. Changing it does not re-split lines already
    /// loaded.
    /// </summary>
    public char PreparseSeparator
    {
    	get{ return m_preparseSeparator;}
    	set{ m_preparseSeparator = value;}
    }
    
    private bool m_preparse = false;
    /// <summary>
    /// Checked only as lines arrive from a read. Switching it on leaves earlier lines without a
    /// split form until they are read again.
    /// </summary>
    public bool Preparse
    {
    	get{ return m_preparse;}
    	set{ m_preparse = value;}
    }
    
    /// <summary>
    /// Builds the control as the parameterless constructor does, then joins the container.
    /// </summary>
    public LoggerViewer( System.ComponentModel.IContainer container ) : this()
    {
        ///
        /// Required for Windows.Forms Class Composition Designer support
        ///
        container.Add(this);
        this.HideSelection = false;
        
        // m_Autorefresh is still false here, so this turns timer1 off and releases any watcher.
        this.OnAutoRefreshChaged();    
        
        // Any failure to read the saved font is swallowed, so the control keeps its default font.
        try
        {
          this.Font = HexViewer.Controller.userSettings.getLoggerFont();
        }
        catch
        {
        }        
    }


    #region Event handlers
    public delegate string ParseRawDataHandler(ParseForClipboardEventArgs e);
    public delegate void FilterStatusChagedHandler(FilteredLinesChangedEventArgs e);
    public delegate void FileChagedHandler(FileChangedEventArgs e);
    public delegate void ContectMenuOpenHandler(ContectMenuOpenEventArgs e);

    public event ParseRawDataHandler ClipboardRawDataParser;
    /// <summary>
    /// With no handler, the text comes back unchanged. With several handlers, the multicast call
    /// returns the last handler's result.
    /// </summary>
    protected virtual string ParseLieForClipboard(string sText)
    {
      if (ClipboardRawDataParser != null)
      {
        ParseForClipboardEventArgs objArgs = new ParseForClipboardEventArgs(sText);
        return ClipboardRawDataParser(objArgs);
      }
      return sText;
    }
    
    public event FilterStatusChagedHandler FilteredLinesChanged;
    protected virtual void OnFilteredLinesChanged(string Description, bool isFilterApplied, int FilterLineCount)
    {
      if (this.FilteredLinesChanged != null)
      {
        FilteredLinesChangedEventArgs objArgs = new FilteredLinesChangedEventArgs(Description, isFilterApplied, FilterLineCount);
        FilteredLinesChanged(objArgs);
      }
    }
    
    public event FileChagedHandler FileChanged;
    /// <summary>
    /// Passes raw values and ready-made description strings together, so handlers can use either.
    /// </summary>
    protected virtual void OnFileChanged(long Size, string SizeDescription, DateTime TimeStamp, string RefreshStatusDescription, int TotalLines, string TotalLinesDescription, string FileName)
    {
      if (this.FileChanged != null)
      {
        FileChangedEventArgs objArgs = new FileChangedEventArgs(Size, SizeDescription, TimeStamp, RefreshStatusDescription, TotalLines, TotalLinesDescription, FileName);
        FileChanged(objArgs);
      }
    }
    #endregion


		#region Windows Form Designer generated code
    /// <summary>
    /// Owns the timer and the context menu, which Dispose releases through it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
    private System.Windows.Forms.Timer timer1;
    private BrightIdeasSoftware.ListViewPrinter listViewPrinter1;
    private ToolStripMenuItem pageSetupToolStripMenuItem;
    private ToolStripMenuItem PrintPreviewToolStripMenuItem;
    private ToolStripMenuItem PrintToolStripMenuItem;
    private ToolStripSeparator toolStripSeparatorForPrint;
    private ToolStripMenuItem FontToolStripMenuItem;
    private ToolStripSeparator toolStripSeparatorForFont;
    private FontDialog fontDialog1;
    private PageSetupDialog pageSetupDialog1;
    

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // The watcher is released first so it stops raising Changed before the timer and menu are
        // disposed.
        SetAutorefresh(false);
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    /// <summary>
    /// Timer1's 3000 ms matches the m_MinRefreshTimeInMs default. The printer formats set here are
    /// replaced when InitializePrinter calls ApplyModernFormatting.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.FontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorForFont = new System.Windows.Forms.ToolStripSeparator();
      this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.PrintPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.PrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorForPrint = new System.Windows.Forms.ToolStripSeparator();
      this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.listViewPrinter1 = new BrightIdeasSoftware.ListViewPrinter();
      this.fontDialog1 = new System.Windows.Forms.FontDialog();
      this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
      this.contextMenuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FontToolStripMenuItem,
            this.toolStripSeparatorForFont,
            this.pageSetupToolStripMenuItem,
            this.PrintPreviewToolStripMenuItem,
            this.PrintToolStripMenuItem,
            this.toolStripSeparatorForPrint,
            this.copyToolStripMenuItem,
            this.selectAllToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(246, 148);
      this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
      // 
      // FontToolStripMenuItem
      // 
      this.FontToolStripMenuItem.Name = "FontToolStripMenuItem";
      this.FontToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
      this.FontToolStripMenuItem.Text = "Font...";
      this.FontToolStripMenuItem.Click += new System.EventHandler(this.FontToolStripMenuItem_Click);
      // 
      // toolStripSeparatorForFont
      // 
      this.toolStripSeparatorForFont.Name = "toolStripSeparatorForFont";
      this.toolStripSeparatorForFont.Size = new System.Drawing.Size(242, 6);
      // 
      // pageSetupToolStripMenuItem
      // 
      this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
      this.pageSetupToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
      this.pageSetupToolStripMenuItem.Text = "Page Setup...";
      this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
      // 
      // PrintPreviewToolStripMenuItem
      // 
      this.PrintPreviewToolStripMenuItem.Name = "PrintPreviewToolStripMenuItem";
      this.PrintPreviewToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
      this.PrintPreviewToolStripMenuItem.Text = "Print Preview...";
      this.PrintPreviewToolStripMenuItem.Click += new System.EventHandler(this.PrintPreviewToolStripMenuItem_Click);
      // 
      // PrintToolStripMenuItem
      // 
      this.PrintToolStripMenuItem.Name = "PrintToolStripMenuItem";
      this.PrintToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
      this.PrintToolStripMenuItem.Text = "Print...";
      this.PrintToolStripMenuItem.Click += new System.EventHandler(this.PrintToolStripMenuItem_Click);
      // 
      // toolStripSeparatorForPrint
      // 
      this.toolStripSeparatorForPrint.Name = "toolStripSeparatorForPrint";
      this.toolStripSeparatorForPrint.Size = new System.Drawing.Size(242, 6);
      // 
      // copyToolStripMenuItem
      // 
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this.copyToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
      this.copyToolStripMenuItem.Text = "&Copy Selected Lines to Clipboard";
      this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
      // 
      // selectAllToolStripMenuItem
      // 
      this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
      this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
      this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
      this.selectAllToolStripMenuItem.Text = "Select &All";
      this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
      // 
      // timer1
      // 
      this.timer1.Interval = 3000;
      // 
      // listViewPrinter1
      // 
      this.listViewPrinter1.CellFormat.CanWrap = true;
      this.listViewPrinter1.CellFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.listViewPrinter1.FooterFormat.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Italic);
      this.listViewPrinter1.GroupHeaderFormat.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
      this.listViewPrinter1.HeaderFormat.Font = new System.Drawing.Font("Verdana", 24F);
      this.listViewPrinter1.ListHeaderFormat.CanWrap = true;
      this.listViewPrinter1.ListHeaderFormat.Font = new System.Drawing.Font("Verdana", 12F);
      this.contextMenuStrip1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
	



    /// <summary>
    /// Runs from the menu item or its Ctrl+C shortcut.
    /// </summary>
    private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      this.CopySelectionToClipboard();
    }

    /// <summary>
    /// Selects the list currently shown: all lines when Filter is empty, otherwise only the
    /// filtered lines.
    /// </summary>
    private void selectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (this.Filter.Length == 0)
        this.SelectedObjects = loggerLines;
      else
        this.SelectedObjects = FilteredloggerLines;
    }

    /// <summary>
    /// Only with more than 100 rows, the last column is stretched to fill the client width. For
    /// example, an 800-pixel client with other columns of 150 and 200 gives the last column 450.
    /// </summary>
    private void LoggerViewer_Resize(object sender, System.EventArgs e)
    {
      if (this.Items.Count > 100)
      {
        int colcount = this.Columns.Count;
        int otherwidth = 0;
        for (int i = 0; i < colcount - 1; i++)
        {
          otherwidth += this.Columns[i].Width;
        }
        if (colcount > 0)
        {
          this.Columns[colcount - 1].Width = this.ClientSize.Width - otherwidth;
        }
      }
    }
    
    /// <summary>
    /// The watcher thread only raises m_RefreshRequested, and this tick, every MinRefreshTimeInMs
    /// on the UI thread, does the real work. The flag is cleared only while the control is
    /// visible, so changes made while hidden are shown once it becomes visible again. It is
    /// cleared before the file is read, so a change raised during the read is read on a later tick.
    /// </summary>
    private void timer1_Tick(object sender, System.EventArgs e)
    {
      try
      {
        // Flushing happens on every tick while FlushRequred is set, even when no refresh is
        // pending.
        if (this.m_FlushRequred) Log.Flush();
        if (this.m_RefreshRequested && this.Visible)
        {
           this.m_RefreshRequested = false;
           threadSafeRefresh();
        }
      }
      catch (System.Exception exc)
      {
        // The exception is logged here rather than thrown, so a failed read does not escape the
        // tick handler.
        Log.LogThis("LogViewer: Coudn't refresh view: " + exc.Message, eloglevel.error);
      }
    }
    
    /// <summary>
    /// Tracing the states: a first click on column 0 sets AllowLastRowView true. A second click
    /// there flips FirstColSortAsc to false and AllowLastRowView with it; a third makes both true
    /// again. A click on any other column makes AllowLastRowView false.
    /// </summary>
    private void LoggerViewer_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
      if (e.Column != 0)
      {
        this.AllowLastRowView = false;
      }
      else
      {
        if (this.lastColClicked == 0)
        {
          FirstColSortAsc = !FirstColSortAsc;
          this.AllowLastRowView = FirstColSortAsc;
        }
        else
          this.AllowLastRowView = true;
      }
      this.lastColClicked = e.Column;
    }

    private bool m_FlushRequred = false;
    /// <summary>
    /// When true, both timer ticks and RefreshView call Log.Flush before reading.
    /// </summary>
    public bool FlushRequred
    {
      get { return m_FlushRequred;}
      set { m_FlushRequred = value;}
    }

    /// <summary>
    /// Setting it re-filters at once, even when the value is unchanged.
    /// </summary>
    public string Filter
    {
      get { return m_Filter; }
      set
      {
        m_Filter = value;
        ApplyFilter();
      }
    }

    /// <summary>
    /// Setting it re-filters at once with the current Filter text.
    /// </summary>
    public bool UseRegExp
    {
      get { return m_UseRegExp; }
      set
      {
        m_UseRegExp = value;
        ApplyFilter();
      }
    }

    /// <summary>
    /// A non-empty name loads through threadSafeRefresh, which reads this.Parent, so the control
    /// needs a parent by then. The read runs before OnAutoRefreshChaged because the watcher is
    /// built from m_CurrentLogFile, which the read sets.
    /// </summary>
    public string ViewedFile
    {
      get { return m_ViewedFile;}
      set
      {
        if (value.Length > 0)
        {
          m_ViewedFile = value;
          threadSafeRefresh();
          OnAutoRefreshChaged();
        }
        else
        {
          m_ViewedFile = value;
          //
          // Force reset
          //
          if (m_watcher != null)
          {
            m_watcher.EnableRaisingEvents = false;
            m_watcher.Dispose();
            m_watcher = null;
          }
          // No full path equals "", so after this reset the next name set is always read in full.
          m_CurrentLogFile = "";
          m_LastStreamSize = 0;
          this.SetAutorefresh(false);
          // The view is unbound before both lists are cleared and then rebound to the now empty
          // line list.
          this.SetObjects(null);
          this.loggerLines.Clear();
          this.FilteredloggerLines.Clear();
          lock (((System.Collections.ICollection) loggerLines).SyncRoot)
          {
            this.SetObjects(this.loggerLines);
          }
        }
      }
    }

    /// <summary>
    /// Turns timer1 and the file watcher on or off together.
    /// </summary>
    public bool Autorefresh
    {
      get { return m_Autorefresh; }
      set
      {
        m_Autorefresh = value;
        OnAutoRefreshChaged();
      }
    }
    
    /// <summary>
    /// After loading and ViewedFile having been set you can force a refresh
    /// </summary>
    public void RefreshView()
    {
      // Unlike threadSafeRefresh, this runs on the calling thread without marshalling, and it
      // flushes first when FlushRequred is set.
      if (m_FlushRequred) Log.Flush();
      ReadLogFileSmartWay(m_ViewedFile);
      ApplyFilter();
    }

    private int m_MinRefreshTimeInMs = 3000;
    /// <summary>
    /// The setter writes timer1.Interval directly. A WinForms timer rejects values below 1 with
    /// ArgumentOutOfRangeException.
    /// </summary>
    public int MinRefreshTimeInMs
    {
      get { return m_MinRefreshTimeInMs; }
      set
      {
        m_MinRefreshTimeInMs = value;
        timer1.Interval = value;
      }
    }
    
    private int m_MaxLinesToShow = -1;
    /// <summary>
    /// Passed to ServerFileHelper on both full and added-line reads. The setter does not re-read,
    /// so a new value applies from the next read.
    /// </summary>
    public int MaxLinesToShow
    {
      get
      { return m_MaxLinesToShow; }
      set
      {
        m_MaxLinesToShow = value;
      }
    }

    private delegate void threadSafeRefreshDelegate();
    /// <summary>
    /// InvokeRequired is checked on Parent, not on this control. Off the UI thread the call queues
    /// itself with BeginInvoke and returns without waiting.
    /// </summary>
    private void threadSafeRefresh()
    {
      // The actual refreshing will take place in the parent object's thread.
      if (this.Parent.InvokeRequired)
      {
        Delegate EventControlInvoker = new threadSafeRefreshDelegate(threadSafeRefresh);
        this.Parent.BeginInvoke(EventControlInvoker);
      }
      else
      {
        ReadLogFileSmartWay(this.ViewedFile);
        ApplyFilter();
      }
    }
    

    /// <summary>
    /// Null whenever autorefresh is off or no file has been loaded.
    /// </summary>
    private FileSystemWatcher m_watcher = null;
    /// <summary>
    /// The full path of the file last read, or "" after a reset. ReadLogFileSmartWay compares
    /// against it to choose a partial or full read.
    /// </summary>
    private string m_CurrentLogFile = "";
    /// <summary>
    /// Taken from a full read and passed by ref to ReadAddedLinesOfLogFile, which can update it on
    /// each partial read.
    /// </summary>
    private long m_LastStreamSize = 0;

    private void m_watcher_Error(object sender, System.IO.ErrorEventArgs e)
    {
      // The watcher is not recreated here, so after an error refreshes wait until Autorefresh or
      // ViewedFile is set again.
      Log.LogThis("Watcher Error: " + e.GetException().Message, eloglevel.fatal);
    }
    /// <summary>
    /// Runs on a watcher thread, so it touches no UI and only raises the flag that timer1_Tick
    /// reads.
    /// </summary>
    private void m_watcher_Changed(object sender, System.IO.FileSystemEventArgs e)
    {
      this.m_RefreshRequested = true;
    }

    private void SetAutorefresh(bool status)
    {
      if (status)
      {
        // A watcher already running is released first, so only one watches at a time.
        SetAutorefresh(false);
        // With no file loaded yet, turning autorefresh on creates no watcher.
        if ((m_CurrentLogFile != null) && (m_CurrentLogFile.Length > 0))
        {
          // Directory and file name come from the full path, so the watcher reports only that one
          // file.
          string fpath = Path.GetDirectoryName(m_CurrentLogFile);
          string fname = Path.GetFileName(m_CurrentLogFile);
          //
          // Auto Refresh Jobs
          //
          this.m_watcher = new System.IO.FileSystemWatcher(fpath, fname);
          // Events stay off while the filter and handlers are wired, and are switched on only
          // after both are attached.
          m_watcher.EnableRaisingEvents = false;
          // Only size changes raise Changed, so a touch that leaves the size unchanged does not
          // trigger a refresh.
          m_watcher.NotifyFilter = NotifyFilters.Size;
          m_watcher.Changed += new System.IO.FileSystemEventHandler(this.m_watcher_Changed);
          m_watcher.Error += new System.IO.ErrorEventHandler(this.m_watcher_Error);
          m_watcher.EnableRaisingEvents = true;
        }
      }
      else
      {
        if (m_watcher != null)
        {
          m_watcher.EnableRaisingEvents = false;
          m_watcher.Dispose();
          m_watcher = null;
        }
      }
    }

    private void OnAutoRefreshChaged()
    {
      if (m_CurrentLogFile == null) return;
      // The timer and the watcher both follow m_Autorefresh, so neither runs without the other.
      timer1.Enabled = this.m_Autorefresh;
      this.SetAutorefresh(m_Autorefresh);
    }

    
    /// <summary>
    /// The regex is rebuilt on every call. An invalid pattern leaves MyRegExp null, and the text is
    /// then matched as a plain substring. For example, UseRegExp with "[" searches for a literal
    /// "[".
    /// </summary>
    private void ApplyFilter()
    {
      System.Text.RegularExpressions.Regex MyRegExp = null;
      if (this.m_UseRegExp)
      {
        try
        {
          MyRegExp = new System.Text.RegularExpressions.Regex(m_Filter);
        }
        catch
        {
          MyRegExp = null;
        }
      }
      if (m_Filter.Length > 0)
      {
        FilteredloggerLines.Clear();
        for (int i = 0; i < this.loggerLines.Count; i++)
        {
          if (this.m_UseRegExp && MyRegExp != null)
          {
            if (MyRegExp.IsMatch(this.loggerLines[i].unParsedLine))
              FilteredloggerLines.Add(this.loggerLines[i]);
          }
          else
          {
            // Both sides are upper-cased, so the match ignores case: "conn" matches "Connect ok".
            if (this.loggerLines[i].unParsedLine.ToUpper().Contains(m_Filter.ToUpper()))
              FilteredloggerLines.Add(this.loggerLines[i]);
          }
        }
        lock (((System.Collections.ICollection)FilteredloggerLines).SyncRoot)
        {
          this.SetObjects(FilteredloggerLines);
        }
        //
        // Autogoto support
        //
        if (this.AllowLastRowView)
        {
          // Scrolls so the last row, usually the newest line, is in view.
          this.TopItemIndex = FilteredloggerLines.Count - 1;
        }
        else
        {
          // The first column was clicked last, and AllowLastRowView is false only after its sort
          // flipped, so the view returns to the top.
          if ((lastColClicked == 0) && (this.Items.Count > 0))
          {
            this.TopItemIndex = 0;
          }
        }
        // "###,##0" groups thousands, so 1234 lines show as "1,234" and zero shows as "0".
        this.OnFilteredLinesChanged("Filtered Lines: " + FilteredloggerLines.Count.ToString("###,##0"), true, FilteredloggerLines.Count);
      }
      else
      {
        lock (((System.Collections.ICollection)loggerLines).SyncRoot)
        {
          this.SetObjects(loggerLines);
        }
        if (this.AllowLastRowView)
        {
          this.TopItemIndex = loggerLines.Count - 1;
        }
        else
        {
          if ((lastColClicked == 0) && (this.Items.Count > 0))
          {
            this.TopItemIndex = 0;
          }
        }
        this.OnFilteredLinesChanged("No filter Applied", false, FilteredloggerLines.Count);
      }
    }


    /// <summary>
    /// Walks backward from index LineNumber-2 to 0 and splits each line on separator. It returns
    /// the trimmed field itemNo of the first line where that field is non-empty. For "a,,c" with
    /// itemNo 1, that line is skipped. Returns "" if no line qualifies, if LineNumber is below 2,
    /// or on an exception, such as an index past the list.
    /// </summary>
    public string GetFirstNonEmpty(int LineNumber, int itemNo, char separator)
    {
      if (LineNumber < 2)
      {
        Log.LogThis("Serious Error: GetFirstNonEmpty: LineNumber=" + LineNumber.ToString(), eloglevel.fatal);
        return "";
      }
      try
      {
        //
        // we do not process the first item (0), since it may be the title.
        //
        // For example, with LineNumber 5 the lines at indexes 3, 2, 1 and 0 are checked in that
        // order.
        for (int i = LineNumber - 2; i >= 0; i--)
        {
          string[] readArr = loggerLines[i].unParsedLine.Split(separator);
          if (readArr.Length > itemNo)
            if (readArr[itemNo].Length > 0)
              return readArr[itemNo].Trim();
        }
      }
      catch (System.Exception ex)
      {
        Log.LogThis("Serious Error: GetFirstNonEmpty: LineNumber=" + LineNumber.ToString() + 
          "; loggerLines.Count=" + loggerLines.Count.ToString() + "; Message=" + ex.Message, eloglevel.error);
        Log.LogThis("Serious Error: GetFirstNonEmpty: itemNo=" + itemNo.ToString() + 
          "; CallStack=" + ex.StackTrace, eloglevel.error);
      }
      return "";
    }

    /// <summary>
    /// Reloads from scratch: clears the lines, resolves the path, reads the file through
    /// ReadLogCallBack, keeps the stream size for later partial reads, then raises FileChanged.
    /// </summary>
    private void ReadLogFileNew(string sFileName)
    {
      long iFilesize = 0;
      string SizeDescription = "";
      DateTime NowTime = DateTime.Now;
      string RefreshStatusDescription = "";
      long newStreamSize = 0;
      int TotalLines = 0;
      string TotalLinesDescription = "";
      //
      // we read new file
      //
      loggerLines.Clear();
      if (!Path.IsPathRooted(sFileName))
      {
        sFileName = Path.GetDirectoryName(Log.LogPath) + "\\" + sFileName;
      }
      // Set before the read, so the next refresh of the same name takes the added-lines path
      // whatever this read found.
      m_CurrentLogFile = sFileName;
      ServerFileHelper.ReadLogFile(sFileName, this.m_MaxLinesToShow, 100,
        out iFilesize, out newStreamSize, new ServerFileHelper.DelegateCallbackMethod(ReadLogCallBack));
      // Saved so the next partial read can carry on from where this read ended.
      m_LastStreamSize = newStreamSize;
      SizeDescription = "File Size: " + iFilesize.ToString("###,##0") + " bytes";
      NowTime = DateTime.Now;
      if (this.m_Autorefresh)
        RefreshStatusDescription = "Auto-Refreshed at:" + NowTime.ToString();
      else
        RefreshStatusDescription = "Refreshed at:" + NowTime.ToString();
      TotalLines = loggerLines.Count;
      TotalLinesDescription = "Total Number Of Lines: " + loggerLines.Count.ToString("###,##0");
      this.OnFileChanged(iFilesize, SizeDescription, NowTime, RefreshStatusDescription, TotalLines, TotalLinesDescription, sFileName);
    }

    /// <summary>
    /// Rows arrive numbered from one within each batch, so each is shifted by the number of the
    /// last row held: with lines up to 250 loaded, a batch row numbered 3 becomes 253. The items
    /// are the batch's own, renumbered in place and then added. A failed read hands no list, and
    /// adds nothing.
    /// </summary>
    private void ReadLogCallBackForPartial(List<RawListItem> RawList, bool Completed, Exception ex)
    {
      if (RawList == null) return;
      // With no lines held, the offset is 0 and batch row numbers are kept.
      int offset = loggerLines.Count == 0 ? 0 : loggerLines[loggerLines.Count - 1].RowNumber;
      foreach (RawListItem RawItem in RawList)
      {
      	RawItem.RowNumber = RawItem.RowNumber + offset;
      	if (m_preparse)
      		RawItem.preParsedLine = RawItem.unParsedLine.Split(m_preparseSeparator);
        loggerLines.Add(RawItem);
      }
    }

    /// <summary>
    /// Used for a full reload, so row numbers are kept as given. When Preparse is on, each line is
    /// also split on PreparseSeparator so that columns can use the split parts. A failed read, such
    /// as of a file not made yet, hands no list, and adds nothing.
    /// </summary>
    private void ReadLogCallBack(List<RawListItem> RawList, bool Completed, Exception ex)
    {
      if (RawList == null) return;
      foreach(RawListItem RawItem in RawList)
	  {
      	if (m_preparse){
      		RawItem.preParsedLine = RawItem.unParsedLine.Split(m_preparseSeparator);
      		loggerLines.Add(RawItem);
	  	}
      	else{
        	loggerLines.Add(RawItem); }}
    }



    private void ReadLogFile(string sFileName)
    {
        ReadLogFileNew(sFileName);
    }

    /// <summary>
    /// Unlike ReadLogFileNew, this keeps existing lines and appends through
    /// ReadLogCallBackForPartial, passing m_LastStreamSize by ref.
    /// </summary>
    private void ReadLogFileRecentLinesNew(string sFileName)
    {
      long iFilesize = 0;
      string SizeDescription = "";
      DateTime NowTime = DateTime.Now;
      string RefreshStatusDescription = "";
      long newStreamSize = 0;
      int TotalLines = 0;
      string TotalLinesDescription = "";
      //
      // not creating a whole new file
      //
      if (!Path.IsPathRooted(sFileName))
      {
        sFileName = Path.GetDirectoryName(Log.LogPath) + "\\" + sFileName;
      }
      m_CurrentLogFile = sFileName;
      ServerFileHelper.ReadAddedLinesOfLogFile(sFileName, this.m_MaxLinesToShow, 100, out iFilesize, out newStreamSize,
        ref m_LastStreamSize, new ServerFileHelper.DelegateCallbackMethod(ReadLogCallBackForPartial));
      SizeDescription = "File Size: " + iFilesize.ToString("###,##0") + " bytes";
      NowTime = DateTime.Now;
      if (this.m_Autorefresh)
        RefreshStatusDescription = "Auto-Refreshed at:" + NowTime.ToString();
      else
        RefreshStatusDescription = "Refreshed at:" + NowTime.ToString();
      // Counts every held line, not just those added by this read.
      TotalLines = loggerLines.Count;
      TotalLinesDescription = "Total Number Of Lines: " + loggerLines.Count.ToString("###,##0");
      this.OnFileChanged(iFilesize, SizeDescription, NowTime, RefreshStatusDescription, TotalLines, TotalLinesDescription, sFileName);
    }
    private void ReadLogFileRecentLines(string sFileName)
    {
        ReadLogFileRecentLinesNew(sFileName);
    }

    /// <summary>
    /// Paths that are not full paths are taken relative to the log directory, so "Test.log" becomes
    /// the folder of Log.LogPath plus "\Test.log". Only when that full path equals the file already
    /// loaded are just the added lines read; any other name reloads from scratch.
    /// </summary>
    private void ReadLogFileSmartWay(string FileName)
    {
      if (!Path.IsPathRooted(FileName))
      {
        FileName = Path.GetDirectoryName(Log.LogPath) + "\\" + FileName;
      }

      // Plain string equality is ordinal and case-sensitive, so "C:\Logs\a.log" and
      // "c:\logs\a.log" count as different files and force a full reload.
      if (m_CurrentLogFile == FileName)
      {
        //
        // this is a refresh of the existing file
        //
        ReadLogFileRecentLines(FileName);
      }
      else
      {
        ReadLogFile(FileName);
      }
    }

    #region Event handlers
    /// <summary>
    /// A handler receives the menu strip, so it can add, hide or change items before the menu
    /// shows.
    /// </summary>
    public event ContectMenuOpenHandler OnContextMenuOpen;
    #endregion

    /// <summary>
    /// Raised each time the menu is about to open. The cancel argument is not passed on, so
    /// handlers cannot stop it opening.
    /// </summary>
    private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (this.OnContextMenuOpen != null)
      {
        ContectMenuOpenEventArgs objArgs = new ContectMenuOpenEventArgs(this.contextMenuStrip1);
        OnContextMenuOpen(objArgs);
      }
    }

    private void FontToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ShowFontDialog();
    }

    /// <summary>
    /// The dialog starts from the saved font, and a failure to read it is ignored. Only OK saves
    /// and applies the choice; Cancel changes nothing.
    /// </summary>
    public void ShowFontDialog()
    {
      try
      {
        fontDialog1.Font = HexViewer.Controller.userSettings.getLoggerFont();
      }
      catch
      {
      }
      
      if(fontDialog1.ShowDialog() == DialogResult.OK)
      {
        HexViewer.Controller.userSettings.setLoggerFont(fontDialog1.Font);
        this.Font = fontDialog1.Font;
      }
    }
    
    
    /// <summary>
    /// Margins come from the saved user settings. The saved landscape value is applied only in
    /// PageSetup.
    /// </summary>
    private void InitializePrinter()
    {
      listViewPrinter1.Header = "\t" + "'" + Application.ProductName + "' " + "Log Report";
      listViewPrinter1.Footer = "{1:f}\t\t" + "Pages #{0}";
      listViewPrinter1.IsListHeaderOnEachPage = true;
      
      //
      // Page Setup
      // 	for "Left", "Right", "Top", "Bottom", "Portrait or Landscape" page settings.
      pageSetupDialog1.Document = listViewPrinter1;
      pageSetupDialog1.PageSettings.Margins.Left = HexViewer.Controller.userSettings.PagePrintPageSetupLeftMargin;
      pageSetupDialog1.PageSettings.Margins.Right = HexViewer.Controller.userSettings.PagePrintPageSetupRightMargin;
      pageSetupDialog1.PageSettings.Margins.Top = HexViewer.Controller.userSettings.PagePrintPageSetupTopMargin;
      pageSetupDialog1.PageSettings.Margins.Bottom = HexViewer.Controller.userSettings.PagePrintPageSetupBottomMargin;
      //
      // Headers and footers
      //
      ApplyModernFormatting();
      
      //
      // Content
      //
      listViewPrinter1.ListView = this;
    }

    /// <summary>
    /// Public, so a host can reset the print styles. It replaces every block format and clears the
    /// watermark font and colour.
    /// </summary>
    public void ApplyModernFormatting()
    {
      //
      //List cells
      //
      listViewPrinter1.CellFormat = null;
      listViewPrinter1.ListFont = new Font("Ms Sans Serif", 9F);
      listViewPrinter1.ListGridPen = new Pen(Color.DarkGray, 0.5F);

      //
      //Make the header larger and show a color gradation
      //
      listViewPrinter1.HeaderFormat = BrightIdeasSoftware.BlockFormat.Header(new Font("Verdana", 20, FontStyle.Bold));
      listViewPrinter1.HeaderFormat.BackgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, 1, 1), Color.DarkBlue, Color.White, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

      //
      //Make the footer show a color gradation
      //
      listViewPrinter1.FooterFormat = BrightIdeasSoftware.BlockFormat.Footer();
      listViewPrinter1.FooterFormat.BackgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, 1, 1), Color.White, Color.DarkBlue, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
      
      //
      //Group header
      //
      listViewPrinter1.GroupHeaderFormat = BrightIdeasSoftware.BlockFormat.GroupHeader();
      
      //
      //List header
      //
      listViewPrinter1.ListHeaderFormat = BrightIdeasSoftware.BlockFormat.ListHeader(new Font("Verdana", 12, FontStyle.Regular));

      //
      //No watermark
      //
      listViewPrinter1.WatermarkFont = null;
      listViewPrinter1.WatermarkColor = Color.Empty;
    }
    
    private void PrintToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Same as PrintWith: the print dialog is shown first.
      listViewPrinter1.PrintWithDialog();
    }
    
    
    public void PrintWith()
    {
        listViewPrinter1.PrintWithDialog();
    }
    
    
    public void Print()
    {
        // Prints at once with the current settings and no dialog.
        listViewPrinter1.Print();
    }
    
    /// <summary>
    /// Margins and landscape are reloaded from user settings on each call. All five are saved back
    /// only when the dialog closes with OK.
    /// </summary>
    public void PageSetup()
    {
      pageSetupDialog1.Document = listViewPrinter1;
      pageSetupDialog1.PageSettings.Margins.Left = HexViewer.Controller.userSettings.PagePrintPageSetupLeftMargin;
      pageSetupDialog1.PageSettings.Margins.Right = HexViewer.Controller.userSettings.PagePrintPageSetupRightMargin;
      pageSetupDialog1.PageSettings.Margins.Top = HexViewer.Controller.userSettings.PagePrintPageSetupTopMargin;
      pageSetupDialog1.PageSettings.Margins.Bottom = HexViewer.Controller.userSettings.PagePrintPageSetupBottomMargin;
      pageSetupDialog1.PageSettings.Landscape = HexViewer.Controller.userSettings.PagePrintPageSetupLanscape;

      // Lets the dialog show millimetres and convert them to and from the hundredths of an inch
      // that PageSettings.Margins uses.
      pageSetupDialog1.EnableMetric = true;
      if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
      {
        HexViewer.Controller.userSettings.PagePrintPageSetupLeftMargin = pageSetupDialog1.PageSettings.Margins.Left;
        HexViewer.Controller.userSettings.PagePrintPageSetupRightMargin = pageSetupDialog1.PageSettings.Margins.Right;
        HexViewer.Controller.userSettings.PagePrintPageSetupTopMargin = pageSetupDialog1.PageSettings.Margins.Top;
        HexViewer.Controller.userSettings.PagePrintPageSetupBottomMargin = pageSetupDialog1.PageSettings.Margins.Bottom;
        HexViewer.Controller.userSettings.PagePrintPageSetupLanscape = pageSetupDialog1.PageSettings.Landscape;
      }

    }
    
    private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
    {
      PageSetup();
    }

    private void PrintPreviewToolStripMenuItem_Click(object sender, EventArgs e)
    {
      listViewPrinter1.PrintPreview();
    }

    public bool AllowFontSelection
    {
      // The getter reads the menu item; the setter also enables or disables its separator.
      get{ return FontToolStripMenuItem.Enabled;}
      set
      {
        FontToolStripMenuItem.Enabled = value;
        toolStripSeparatorForFont.Enabled = value;
      }
    }

    public bool AllowPrinting
	  {
	    // The getter reads only the Print item, while the setter changes all four print-related
	    // entries together.
	    get{ return PrintToolStripMenuItem.Enabled;}
	    set
	    {
	      PrintPreviewToolStripMenuItem.Enabled = value;
	      PrintToolStripMenuItem.Enabled = value;
	      pageSetupToolStripMenuItem.Enabled = value;
	      toolStripSeparatorForPrint.Enabled = value;
	    }
	  }
  }
  
}
