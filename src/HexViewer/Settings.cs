/*
 * Holds the viewer application's user preferences: a most-recently-used file list, window position
 * and size, display modes, fonts, print margins and log history length. Most values are plain
 * fields behind get/set properties with initial defaults. Fonts are stored as XmlFont wrappers and
 * converted to and from Font through the get/set font methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using SyveNor.HexViewerControl;
using HexViewerControl;

namespace HexViewer
{
    public class Settings
    {
        /// <summary>
        /// The MRU list is kept newest first. appendToMRU replaces this instance, so a list
        /// obtained from MRU before an append does not show later changes.
        /// </summary>
        private System.Collections.Generic.List<string> m_MRU = new System.Collections.Generic.List<string>();

        public System.Collections.Generic.List<string> MRU
        {
            get { return m_MRU; }
        }
        public void appendToMRU(string FileName)
        {
            // Builds a new list with FileName first, then copies at most the first 6 old entries,
            // skipping any equal to FileName (ordinal, case-sensitive), so the result holds at
            // most 7 names. Example: from A..G, appending H gives H,A,B,C,D,E,F and drops G;
            // appending C gives C,A,B,D,E,F.
            List<string> tmp = new List<string>();
            tmp.Add(FileName);
            for (int i = 0; i < Math.Min(6, m_MRU.Count); i++)
                if (m_MRU[i] != FileName)
                    tmp.Add(m_MRU[i]);
            m_MRU = tmp;
        }
        long m_usageCount;
        public long UsageCount
        {
            get { return m_usageCount; }
            set { m_usageCount = value; }
        }
        bool m_CaseSensitiveSearch = true;
        public bool CaseSensitiveSearch
        {
            get { return m_CaseSensitiveSearch; }
            set { m_CaseSensitiveSearch = value; }
        }
        TextEncoding m_Encoding;
        public TextEncoding Encoding
        {
            get { return m_Encoding; }
            set { m_Encoding = value; }
        }

        /// <summary>
        /// The window defaults to a quarter of the primary screen from its top-left corner and half
        /// the screen's size, which centres it; a 1920 × 1080 screen gives X 480, Y 270 and 960 ×
        /// 540. These values are read once, when a Settings is constructed.
        /// </summary>
        int m_X = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4;
        public int X
        {
            get { return m_X; }
            set { m_X = value; }
        }
        int m_Y = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 4;
        public int Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }
        int m_Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2;
        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        int m_Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2;
        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }


        /// <summary>
        /// Left at the enum's default value (0) unless set, as are Encoding and
        /// FirstColumnViewMode; the second column starts as Ansi.
        /// </summary>
        AddressViewModes m_AddressViewMode;
        public AddressViewModes AddressViewMode
        {
            get { return m_AddressViewMode; }
            set { m_AddressViewMode = value; }
        }

        SyveNor.HexViewerControl.HexViewerDataDispalyModes m_FirstColumnViewMode;
        public SyveNor.HexViewerControl.HexViewerDataDispalyModes FirstColumnViewMode
        {
            get { return m_FirstColumnViewMode; }
            set { m_FirstColumnViewMode = value; }
        }
        
        SyveNor.HexViewerControl.HexViewerDataDispalyModes m_SecondColumnViewMode=SyveNor.HexViewerControl.HexViewerDataDispalyModes.Ansi;
        public SyveNor.HexViewerControl.HexViewerDataDispalyModes SecondColumnViewMode
        {
            get { return m_SecondColumnViewMode; }
            set { m_SecondColumnViewMode = value; }
        }
        ushort m_BytesPerLine = 16;
        public ushort BytesPerLine
        {
            get { return m_BytesPerLine; }
            set { m_BytesPerLine = value; }
        }
        XmlFont m_BinaryViewerSerializableFont;
        public XmlFont ViewerFont
        {
            get { return m_BinaryViewerSerializableFont; }
            set { m_BinaryViewerSerializableFont = value; }
        }
        public Settings()
        { }
        XmlFont m_LoggerViewerSerializableFont;
        public XmlFont LoggerFont
        {
            get { return m_LoggerViewerSerializableFont; }
            set { m_LoggerViewerSerializableFont = value; }
        }
        public Font getViewerFont()
        {
            try
            {
                // A null or unconvertible stored font throws, and the catch substitutes Courier
                // New 8.25 pt regular.
                return m_BinaryViewerSerializableFont.ToFont();
            }
            catch
            {
                return new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            }
        }
        public void setViewerFont(Font newFont)
        {
            m_BinaryViewerSerializableFont = new XmlFont(newFont);
        }
        public Font getLoggerFont()
        {
            // There is no fallback here: an exception from ToFont, including a
            // NullReferenceException when LoggerFont was never set, reaches the caller.
            return m_LoggerViewerSerializableFont.ToFont();
        }
        public void setLoggerFont(Font newFont)
        {
            m_LoggerViewerSerializableFont = new XmlFont(newFont);
        }

        /// <summary>
        /// Print margins default to 50 on every side, with portrait orientation.
        /// </summary>
        int m_pagePrintPageSetupLeftMargin = 50;
        public int PagePrintPageSetupLeftMargin
        {
            get { return m_pagePrintPageSetupLeftMargin; }
            set { m_pagePrintPageSetupLeftMargin = value; }
        }
        int m_pagePrintPageSetupRightMargin = 50;
        public int PagePrintPageSetupRightMargin
        {
            get { return m_pagePrintPageSetupRightMargin; }
            set { m_pagePrintPageSetupRightMargin = value; }
        }
        int m_pagePrintPageSetupTopMargin = 50;
        public int PagePrintPageSetupTopMargin
        {
            get { return m_pagePrintPageSetupTopMargin; }
            set { m_pagePrintPageSetupTopMargin = value; }
        }
        int m_pagePrintPageSetupBottomMargin = 50;
        public int PagePrintPageSetupBottomMargin
        {
            get { return m_pagePrintPageSetupBottomMargin; }
            set { m_pagePrintPageSetupBottomMargin = value; }
        }
        bool m_pagePrintPageSetupLanscape = false;
        public bool PagePrintPageSetupLanscape
        {
            get { return m_pagePrintPageSetupLanscape; }
            set { m_pagePrintPageSetupLanscape = value; }
        }
        int m_LogHistoryInDays = 10;
        public int LogHistoryInDays
        {
            get { return m_LogHistoryInDays; }
            set { m_LogHistoryInDays = value; }
        }
    }
}
