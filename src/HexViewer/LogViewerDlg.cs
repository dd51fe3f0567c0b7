/*
 * Shows the application's own log file in a dialog. The constructor builds the designer controls,
 * points the log list at the current log file, and installs per-column getters that split each raw
 * line at its colons into row number, timestamp, type and message. The tooltip getter and the
 * message column use the same parsing, so a cell's tooltip repeats its message text. The Close
 * button is kept centred by the panel's resize handler, which the constructor also calls once so
 * the first layout is centred before any resize happens.
 */
using BrightIdeasSoftware;
using Iterate;
using System;
using System.Windows.Forms;

namespace HexViewer
{
    public partial class LogViewerDlg : Form
    {
        #region Public
        
        public LogViewerDlg()
        {
            InitializeComponent();
            InitializeLoggerViewer();
            // Sender and arguments are unused, so nulls are passed only to run the centring once.
            panelButtons_Resize(null, null);
        }

        #endregion
        #region Privates

        private void InitializeLoggerViewer()
        {
            string logName = LogServices.Log.LogName;
            label1.Text = LogServices.Log.LogName;
            loggerViewer1.ViewedFile = logName;
            loggerViewer1.FlushRequred = true;

            loggerViewer1.FileChanged += new Iterate.LoggerViewer.FileChagedHandler(loggerViewer1_FileChanged);
            loggerViewer1.OnContextMenuOpen += new LoggerViewer.ContectMenuOpenHandler(loggerViewer1_OnContextMenuOpen);
            // Row numbers come from RawListItem as the file reader assigned them, not from the
            // item's position in the list.
            loggerViewer1.AllColumns[0].AspectGetter = (x) => { return (x as RawListItem).RowNumber; };
            loggerViewer1.CellToolTipGetter = new CellToolTipGetterDelegate((col, x) =>
            {
                string line = (x as RawListItem).unParsedLine;
                int timeColumnEndIndex = line.IndexOf(":");
                if (timeColumnEndIndex != -1)
                {
                    try
                    {
                        // Searches only the 6 characters after the first colon for a second one.
                        // If fewer than 6 remain, IndexOf throws and the catch falls back to the
                        // whole trimmed line. With a second colon the text is everything after it,
                        // otherwise everything after the first.
                        int thirdColomn = line.IndexOf(":", timeColumnEndIndex + 1, 6);
                        if (thirdColomn != -1)
                            return line.Substring(thirdColomn + 1).Trim();
                        return line.Substring(timeColumnEndIndex + 1).Trim();
                    }
                    catch
                    {
                        return line.Trim();
                    }
                }
                return line.Trim();
            });
            loggerViewer1.AllColumns[1].AspectGetter = (x) =>
            {
                string line = (x as RawListItem).unParsedLine;
                int timeColumnEndIndex = line.IndexOf(":");
                if (timeColumnEndIndex != -1)
                {
                    // Text before the first colon is the timestamp; it is split at its first
                    // hyphen into a date part and a time part.
                    string timeStamptString = line.Substring(0, timeColumnEndIndex);
                    int dateTimeSepIndex = timeStamptString.IndexOf("-");
                    if (dateTimeSepIndex != -1)
                    {
                        string date = timeStamptString.Substring(0, dateTimeSepIndex);
                        string time = timeStamptString.Substring(dateTimeSepIndex + 1);
                        // Dots become colons so a time written as 10.15.30 parses as a TimeSpan of
                        // 10 h 15 min 30 s.
                        time = time.Replace('.', ':');
                        // Both use the current culture. Text that reads as no date and time, such
                        // as a stack line, falls through to the empty string below.
                        DateTime day;
                        TimeSpan clock;
                        if (DateTime.TryParse(date, out day) && TimeSpan.TryParse(time, out clock))
                            return day.Add(clock);
                    }
                }
                return "";
            };
            loggerViewer1.AllColumns[2].AspectGetter = (x) =>
            {
                string line = (x as RawListItem).unParsedLine;
                string[] splittedLine;
                // Type is the raw text between the first and second colon, untrimmed; a line with
                // no colon gives an empty cell.
                splittedLine = line.Split(':');
                if (splittedLine.Length > 1)
                    return splittedLine[1];
                return "";
            };
            loggerViewer1.AllColumns[3].AspectGetter = (x) =>
            {
                string line = (x as RawListItem).unParsedLine;
                int timeColumnEndIndex = line.IndexOf(":");
                if (timeColumnEndIndex != -1)
                {
                    try
                    {
                        // Same parsing as the tooltip getter, so the tooltip shows this column's
                        // full text.
                        int thirdColomn = line.IndexOf(":", timeColumnEndIndex + 1, 6);
                        if (thirdColomn != -1)
                            return line.Substring(thirdColomn + 1).Trim();
                        return line.Substring(timeColumnEndIndex + 1).Trim();
                    }
                    catch
                    {
                        return line.Trim();
                    }
                }
                return line.Trim();
            };
        }

        private void panelButtons_Resize(object sender, EventArgs e)
        {
            // Centres the button; with the designer widths, (484 - 75) / 2 = 204.
            buttonClose.Left = (panelButtons.ClientSize.Width - buttonClose.Width) / 2;
        }

        #region Log Events

        private void loggerViewer1_FileChanged(FileChangedEventArgs e)
        { }

        private void loggerViewer1_OnContextMenuOpen(ContectMenuOpenEventArgs e)
        {
            // The flag is set when the context menu first opens and stays set for the dialog's
            // lifetime.
            if (!wasMenuAmmended)
            {
                wasMenuAmmended = true;
            }
        }

        #endregion
        
        #region Buttons Events
        
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #endregion

        #region object modelSizers

        private bool wasMenuAmmended = false;

        #endregion

    }
}
