// Stand-in for the maker's hex viewer control library: HexViewerWithAdsControl, the viewer
// that shows a file's bytes as an address column and two data columns.
// NTFS alternate data streams ("file:stream") do not exist on this machine, so each sibling
// file named "<file>:<stream>" in the same folder is taken as the stream <stream> of <file>.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyveNor.HexViewerControl
{
    public class HexViewerWithAdsControl : UserControl
    {
        public delegate void EditedItemChagedHandler(EditedItemChagedEventArgs e);

        /// <summary>Raised each time a byte is selected (click, Find, Go To) while Editable.</summary>
        public event EditedItemChagedHandler EditedItemChaged;

        /// <summary>
        /// Each mode's layout, in enum order: bytes per value, characters per value, characters
        /// between values.
        /// </summary>
        static readonly (int Bytes, int Chars, int Gap)[] Layouts =
        {
            (1, 2, 1), (1, 3, 1), (2, 5, 1), (1, 3, 1), (1, 1, 0), (2, 1, 0), (2, 1, 0), (1, 1, 0)
        };

        readonly ViewerPanel m_View;
        readonly VScrollBar m_ScrollBar = new VScrollBar { Dock = DockStyle.Right };
        readonly StatusStrip m_StatusStrip = new StatusStrip { Dock = DockStyle.Bottom, Visible = false };
        readonly ToolStripStatusLabel m_SizeLabel = new ToolStripStatusLabel();
        readonly ToolStripStatusLabel m_AddressLabel = new ToolStripStatusLabel();
        readonly HexViewerDataDispalyModes[] m_Modes = { HexViewerDataDispalyModes.HexMode, HexViewerDataDispalyModes.Ansi };
        readonly List<string> m_StreamPaths = new List<string>();
        string m_FileName = "";
        byte[] m_Data;
        ushort m_BytesPerLine = 16;
        AddressViewModes m_AddressMode = AddressViewModes.Hex;
        long m_Selected = -1;
        string m_Message = "";
        Form m_FindDialog;

        public HexViewerWithAdsControl()
        {
            m_View = new ViewerPanel(this) { Dock = DockStyle.Fill };
            m_ScrollBar.ValueChanged += (s, e) => m_View.Invalidate();
            m_StatusStrip.Items.AddRange(new ToolStripItem[] { m_SizeLabel, m_AddressLabel });
            Controls.Add(m_View);
            Controls.Add(m_ScrollBar);
            Controls.Add(m_StatusStrip);
            ContextMenuADS = new ContextMenuStrip();
            Changed();
        }

        /// <summary>The menu of the open file's data streams, main stream first.</summary>
        public ContextMenuStrip ContextMenuADS { get; }

        public bool Editable { get; set; }

        /// <summary>The control that shows the current stream, or null while no file is open.</summary>
        public Control ActiveViewer => m_Data == null ? null : m_View;

        /// <summary>Address of the selected byte in the shown stream, or -1.</summary>
        public long SelectedAddress => m_Selected;

        public bool ShowStatusStrip
        {
            get { return m_StatusStrip.Visible; }
            set { m_StatusStrip.Visible = value; }
        }

        /// <summary>The font of the lines; the view redraws when it changes.</summary>
        public Font ViewerFont
        {
            get { return m_View.Font; }
            set { m_View.Font = value; }
        }

        public void ApplyFont(Font font) => ViewerFont = font;

        public ushort BytesPerLine
        {
            get { return m_BytesPerLine; }
            set
            {
                m_BytesPerLine = Math.Max((ushort)1, value);
                Changed();
            }
        }

        public AddressViewModes AddressColumnViewMode
        {
            get { return m_AddressMode; }
            set
            {
                m_AddressMode = value;
                Changed();
            }
        }

        public HexViewerDataDispalyModes GetViewMode(int column) => m_Modes[ColumnIndex(column)];

        public void SetViewMode(int column, HexViewerDataDispalyModes mode)
        {
            m_Modes[ColumnIndex(column)] = mode;
            m_View.Invalidate();
        }

        static int ColumnIndex(int column)
        {
            if (column != 1 && column != 2)
            {
                throw new ArgumentOutOfRangeException(nameof(column), "Column must be 1 or 2");
            }
            return column - 1;
        }

        /// <summary>
        /// Reads and shows the file, taking away any message. Errors from reading it are thrown
        /// unchanged; an empty file throws "File is empty"; "" shows nothing.
        /// </summary>
        public string FileName
        {
            get { return m_FileName; }
            set
            {
                m_Message = "";
                if (string.IsNullOrEmpty(value))
                {
                    Cleanup();
                    return;
                }
                byte[] data = File.ReadAllBytes(value);
                if (data.Length == 0)
                {
                    throw new Exception("File is empty");
                }
                Cleanup();
                m_FileName = value;
                string prefix = Path.GetFileName(value) + ":";
                List<string> streams = Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(value)))
                    .Where(path => Path.GetFileName(path).StartsWith(prefix, StringComparison.Ordinal))
                    .OrderBy(path => path, StringComparer.Ordinal).ToList();
                streams.Insert(0, value);
                foreach (string path in streams)
                {
                    m_StreamPaths.Add(path);
                    string name = path == value ? Path.GetFileName(value) : Path.GetFileName(path).Substring(prefix.Length);
                    ClonableToolStripMenuItem item = new ClonableToolStripMenuItem(name) { Checked = path == value };
                    item.Click += StreamItem_Click;
                    ContextMenuADS.Items.Add(item);
                }
                ShowData(data);
            }
        }

        void StreamItem_Click(object sender, EventArgs e)
        {
            int index = ContextMenuADS.Items.IndexOf((ToolStripItem)sender);
            try
            {
                ShowData(File.ReadAllBytes(m_StreamPaths[index]));
                foreach (ToolStripMenuItem item in ContextMenuADS.Items)
                {
                    item.Checked = item == sender;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot open stream: " + ex.Message, "Cannot Open", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        void ShowData(byte[] data)
        {
            m_Data = data;
            m_Selected = -1;
            m_ScrollBar.Value = 0;
            Changed();
        }

        /// <summary>Drops the data, the stream items and the selection.</summary>
        public void Cleanup()
        {
            m_FileName = "";
            m_StreamPaths.Clear();
            List<ToolStripItem> items = ContextMenuADS.Items.Cast<ToolStripItem>().ToList();
            ContextMenuADS.Items.Clear();
            items.ForEach(item => item.Dispose());
            ShowData(null);
        }

        /// <summary>Shows text over the view; "" takes it away.</summary>
        public void showMessage(string text)
        {
            m_Message = text ?? "";
            m_View.Invalidate();
            m_View.Update();
        }

        long LineCount => m_Data == null ? 0 : (m_Data.LongLength + m_BytesPerLine - 1) / m_BytesPerLine;

        /// <summary>
        /// The three texts of a line, as painted: address, column 1 and column 2. The address is
        /// "X8" hex or "D8" decimal (zero-padded to 8 digits). Hex, decimal and octal values are
        /// separated by single spaces; a 2-byte decimal value has 5 digits, and an odd last byte
        /// is shown alone, also with 5. Text modes have no separators. The last line shows only
        /// its bytes.
        /// </summary>
        public string[] GetLineColumns(long line)
        {
            if (line < 0 || line >= LineCount)
            {
                throw new ArgumentOutOfRangeException(nameof(line));
            }
            long start = line * m_BytesPerLine;
            int count = (int)Math.Min(m_BytesPerLine, m_Data.LongLength - start);
            return new[] { FormatAddress(start), FormatColumn(start, count, m_Modes[0]), FormatColumn(start, count, m_Modes[1]) };
        }

        string FormatAddress(long address) => address.ToString(m_AddressMode == AddressViewModes.Hex ? "X8" : "D8");

        string FormatColumn(long start, int count, HexViewerDataDispalyModes mode)
        {
            var layout = Layouts[(int)mode];
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i += layout.Bytes)
            {
                if (i > 0 && layout.Gap > 0)
                {
                    sb.Append(' ');
                }
                byte b = m_Data[start + i];
                bool pair = i + 1 < count;
                int next = pair ? m_Data[start + i + 1] : 0;
                switch (mode)
                {
                    case HexViewerDataDispalyModes.HexMode: sb.Append(b.ToString("X2")); break;
                    case HexViewerDataDispalyModes.DecimalMode1Byte: sb.Append(b.ToString("D3")); break;
                    case HexViewerDataDispalyModes.OctalMode: sb.Append(Convert.ToString(b, 8).PadLeft(3, '0')); break;
                    case HexViewerDataDispalyModes.DecimalMode2Byte: sb.Append((b | next << 8).ToString("D5")); break;
                    case HexViewerDataDispalyModes.ASCIIMode: sb.Append(b >= 0x20 && b < 0x7F ? (char)b : '.'); break;
                    case HexViewerDataDispalyModes.Ansi: sb.Append(Printable((char)b)); break;
                    case HexViewerDataDispalyModes.UnicodeMode: sb.Append(pair ? Printable((char)(b | next << 8)) : '.'); break;
                    case HexViewerDataDispalyModes.UnicodeBigEndianMode: sb.Append(pair ? Printable((char)(b << 8 | next)) : '.'); break;
                }
            }
            return sb.ToString();
        }

        static char Printable(char c) => char.IsControl(c) || char.IsSurrogate(c) ? '.' : c;

        /// <summary>Number of characters a full line takes in a column of the given mode.</summary>
        int ColumnChars(HexViewerDataDispalyModes mode)
        {
            var layout = Layouts[(int)mode];
            int values = (m_BytesPerLine + layout.Bytes - 1) / layout.Bytes;
            return values * layout.Chars + (values - 1) * layout.Gap;
        }

        /// <summary>Brings the scroll bar, the status strip and the painted lines up to date.</summary>
        void Changed()
        {
            int visible = Math.Max(1, m_View.VisibleLines);
            m_ScrollBar.Enabled = LineCount > visible;
            m_ScrollBar.LargeChange = visible;
            m_ScrollBar.Maximum = (int)Math.Max(0, LineCount - 1);
            TopLine = TopLine;
            m_SizeLabel.Text = m_Data == null ? "No file" : "Size: " + m_Data.LongLength.ToString("###,##0") + " bytes";
            m_AddressLabel.Text = m_Selected < 0 ? "" : "Selected: " + FormatAddress(m_Selected);
            m_View.Invalidate();
        }

        /// <summary>The first line shown; the scroll bar holds it.</summary>
        int TopLine
        {
            get { return m_ScrollBar.Value; }
            set { m_ScrollBar.Value = (int)Math.Max(0, Math.Min(value, LineCount - Math.Max(1, m_View.VisibleLines))); }
        }

        /// <summary>Selects a byte, scrolls it into view and tells the listeners.</summary>
        void SelectByte(long address)
        {
            m_Selected = address;
            int line = (int)(address / m_BytesPerLine);
            int visible = Math.Max(1, m_View.VisibleLines);
            if (line < TopLine || line >= TopLine + visible)
            {
                TopLine = line < TopLine ? line : line - visible + 1;
            }
            Changed();
            if (Editable)
            {
                EditedItemChaged?.Invoke(new EditedItemChagedEventArgs(address, m_Data[address]));
            }
        }

        /// <summary>
        /// Opens the Find dialog. It is modeless: it stays open beside the view, and each click on
        /// Find Next searches on from the selection.
        /// </summary>
        public void ShowFindDialog()
        {
            if (m_FindDialog == null || m_FindDialog.IsDisposed)
            {
                m_FindDialog = HexViewerDialogs.CreateFindDialog(FindNext);
            }
            if (!m_FindDialog.Visible)
            {
                m_FindDialog.Show(FindForm());
            }
            m_FindDialog.Activate();
        }

        /// <summary>Searches for pattern from the byte after the selection; selects the match or says there is none.</summary>
        void FindNext(Form dialog, byte[] pattern)
        {
            if (pattern == null || pattern.Length == 0)
            {
                Tell(dialog, "Enter text, or hex bytes such as \"DE AD\".", "Find");
                return;
            }
            long end = m_Data == null ? 0 : m_Data.LongLength - pattern.Length;
            for (long i = m_Selected + 1; i <= end; i++)
            {
                int k = 0;
                while (k < pattern.Length && m_Data[i + k] == pattern[k])
                {
                    k++;
                }
                if (k == pattern.Length)
                {
                    SelectByte(i);
                    return;
                }
            }
            Tell(dialog, "No match found", "Find");
        }

        /// <summary>Shows a message box over the dialog; the dialog stays open.</summary>
        static void Tell(Form dialog, string text, string caption)
        {
            MessageBox.Show(dialog, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Opens the Go To dialog modally; it closes once a valid address is selected.</summary>
        public void ShowGoToDialog()
        {
            using (Form dialog = HexViewerDialogs.CreateGoToDialog(GoTo))
            {
                dialog.ShowDialog(FindForm());
            }
        }

        /// <summary>Selects the address written in text as the address column shows it (hex or decimal).</summary>
        bool GoTo(Form dialog, string text)
        {
            NumberStyles style = m_AddressMode == AddressViewModes.Hex ? NumberStyles.AllowHexSpecifier : NumberStyles.None;
            if (m_Data == null || !long.TryParse(text.Trim(), style, CultureInfo.InvariantCulture, out long address)
                || address < 0 || address >= m_Data.LongLength)
            {
                string last = m_Data == null ? "no file is open" : "the last address is " + FormatAddress(m_Data.LongLength - 1);
                Tell(dialog, "Address '" + text + "' is not inside the file (" + last + ").", "Go To");
                return false;
            }
            SelectByte(address);
            return true;
        }

        /// <summary>The painted area: draws the visible lines and turns clicks into a selection.</summary>
        class ViewerPanel : Control
        {
            readonly HexViewerWithAdsControl m_Owner;
            readonly StringFormat m_Format = new StringFormat(StringFormat.GenericTypographic);

            public ViewerPanel(HexViewerWithAdsControl owner)
            {
                m_Owner = owner;
                m_Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                    | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
                BackColor = SystemColors.Window;
                ForeColor = SystemColors.WindowText;
            }

            int LineHeight => Math.Max(1, Font.Height);

            /// <summary>Number of whole lines that fit.</summary>
            public int VisibleLines => ClientSize.Height / LineHeight;

            /// <summary>Width of one character; the columns assume a fixed-width font.</summary>
            float CharWidth(Graphics g) => g.MeasureString(new string('0', 64), Font, PointF.Empty, m_Format).Width / 64;

            /// <summary>Left edges of the three columns, in pixels.</summary>
            float[] ColumnX(float charWidth)
            {
                int addressChars = m_Owner.FormatAddress(Math.Max(0, (m_Owner.LineCount - 1) * m_Owner.m_BytesPerLine)).Length;
                float x1 = 4 + (addressChars + 2) * charWidth;
                float x2 = x1 + (m_Owner.ColumnChars(m_Owner.m_Modes[0]) + 2) * charWidth;
                return new[] { 4f, x1, x2 };
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                m_Owner?.Changed();
            }

            protected override void OnFontChanged(EventArgs e)
            {
                base.OnFontChanged(e);
                m_Owner?.Changed();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(BackColor);
                if (m_Owner.m_Data != null)
                {
                    PaintLines(g);
                }
                if (m_Owner.m_Message != "")
                {
                    SizeF size = g.MeasureString(m_Owner.m_Message, Font);
                    RectangleF box = new RectangleF(20, 20, size.Width + 16, size.Height + 12);
                    g.FillRectangle(SystemBrushes.Info, box);
                    g.DrawRectangle(SystemPens.WindowFrame, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(m_Owner.m_Message, Font, SystemBrushes.InfoText, box.X + 8, box.Y + 6);
                }
            }

            /// <summary>Draws the strings of GetLineColumns for each visible line, the selected value highlighted.</summary>
            void PaintLines(Graphics g)
            {
                float cw = CharWidth(g);
                float[] x = ColumnX(cw);
                int top = m_Owner.TopLine;
                long last = Math.Min(m_Owner.LineCount, top + VisibleLines + 1);
                using (Brush fore = new SolidBrush(ForeColor))
                {
                    for (long line = top; line < last; line++)
                    {
                        float y = (line - top) * LineHeight;
                        string[] texts = m_Owner.GetLineColumns(line);
                        long offset = m_Owner.m_Selected - line * m_Owner.m_BytesPerLine;
                        for (int c = 0; c < 3; c++)
                        {
                            g.DrawString(texts[c], Font, fore, x[c], y, m_Format);
                            if (c > 0 && offset >= 0 && offset < m_Owner.m_BytesPerLine)
                            {
                                var layout = Layouts[(int)m_Owner.m_Modes[c - 1]];
                                int start = (int)(offset / layout.Bytes) * (layout.Chars + layout.Gap);
                                string part = texts[c].Substring(start, Math.Min(layout.Chars, texts[c].Length - start));
                                g.FillRectangle(SystemBrushes.Highlight, x[c] + start * cw, y, part.Length * cw, LineHeight);
                                g.DrawString(part, Font, SystemBrushes.HighlightText, x[c] + start * cw, y, m_Format);
                            }
                        }
                    }
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Focus();
                long address = e.Button == MouseButtons.Left && m_Owner.m_Data != null ? HitTest(e.Location) : -1;
                if (address >= 0)
                {
                    m_Owner.SelectByte(address);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                ContextMenuStrip menu = m_Owner.ContextMenuADS;
                if (e.Button == MouseButtons.Right && menu.Enabled && menu.Items.Count > 0)
                {
                    menu.Show(this, e.Location);
                }
            }

            protected override void OnMouseWheel(MouseEventArgs e)
            {
                base.OnMouseWheel(e);
                m_Owner.TopLine -= e.Delta / 120 * 3;
            }

            /// <summary>The address of the byte under a point of a data column, or -1.</summary>
            long HitTest(Point p)
            {
                float cw;
                using (Graphics g = CreateGraphics())
                {
                    cw = CharWidth(g);
                }
                float[] x = ColumnX(cw);
                long line = m_Owner.TopLine + p.Y / LineHeight;
                for (int c = 0; c < 2 && line < m_Owner.LineCount; c++)
                {
                    int ch = (int)Math.Floor((p.X - x[c + 1]) / cw);
                    if (ch >= 0 && ch < m_Owner.ColumnChars(m_Owner.m_Modes[c]))
                    {
                        var layout = Layouts[(int)m_Owner.m_Modes[c]];
                        long address = line * m_Owner.m_BytesPerLine + ch / (layout.Chars + layout.Gap) * layout.Bytes;
                        return address < m_Owner.m_Data.LongLength ? address : -1;
                    }
                }
                return -1;
            }
        }
    }
}
