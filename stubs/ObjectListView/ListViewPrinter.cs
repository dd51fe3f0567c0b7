// Stand-in for the ObjectListView library (BrightIdeasSoftware namespace): ListViewPrinter and BlockFormat.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>How a block of the printout looks: its font, whether text wraps, its background.</summary>
    public class BlockFormat
    {
        public Font Font { get; set; }
        public bool CanWrap { get; set; }
        public Brush BackgroundBrush { get; set; }

        public static BlockFormat Header(Font font)
        {
            return new BlockFormat { Font = font };
        }

        public static BlockFormat Footer()
        {
            return new BlockFormat { Font = new Font("Verdana", 10, FontStyle.Italic) };
        }

        public static BlockFormat GroupHeader()
        {
            return new BlockFormat { Font = new Font("Verdana", 10, FontStyle.Bold) };
        }

        public static BlockFormat ListHeader(Font font)
        {
            return new BlockFormat { Font = font, CanWrap = true, BackgroundBrush = new SolidBrush(Color.LightGray) };
        }
    }

    /// <summary>
    /// Prints the rows of a ListView over as many pages as they need, under a header block and the
    /// column headers, above a footer block. Header and Footer are split by tabs into a left, a
    /// centre and a right part; the footer formats {0} as the page number and {1} as the date.
    /// </summary>
    public class ListViewPrinter : PrintDocument
    {
        private const float Padding = 2;
        private int nextRow;
        private int pageNumber;

        public ListViewPrinter()
        {
            HeaderFormat = BlockFormat.Header(new Font("Verdana", 24));
            FooterFormat = BlockFormat.Footer();
            ListHeaderFormat = BlockFormat.ListHeader(new Font("Verdana", 12));
            GroupHeaderFormat = BlockFormat.GroupHeader();
            CellFormat = new BlockFormat();
        }

        public ListView ListView { get; set; }
        public string Header { get; set; } = "";
        public string Footer { get; set; } = "";
        public BlockFormat HeaderFormat { get; set; }
        public BlockFormat FooterFormat { get; set; }
        public BlockFormat ListHeaderFormat { get; set; }
        /// <summary>Kept for the caller; the printed list has no groups.</summary>
        public BlockFormat GroupHeaderFormat { get; set; }
        /// <summary>The format of the cells; null leaves them to ListFont and ListGridPen.</summary>
        public BlockFormat CellFormat { get; set; }
        /// <summary>The font of the cells when CellFormat has none; null takes the ListView's.</summary>
        public Font ListFont { get; set; }
        /// <summary>Draws the grid around every cell; null draws none.</summary>
        public Pen ListGridPen { get; set; }
        public bool IsListHeaderOnEachPage { get; set; }
        /// <summary>Kept for the caller; no watermark is printed.</summary>
        public Font WatermarkFont { get; set; }
        public Color WatermarkColor { get; set; }

        /// <summary>Shows the print dialog and prints when it is confirmed.</summary>
        public void PrintWithDialog()
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = this;
                if (dialog.ShowDialog() == DialogResult.OK)
                    Print();
            }
        }

        /// <summary>Shows the printout in the print preview dialog.</summary>
        public void PrintPreview()
        {
            // Mono's preview leaves its own print controller on the document; later prints need ours.
            PrintController controller = PrintController;
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = this;
                dialog.ShowDialog();
            }
            PrintController = controller;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            nextRow = 0;
            pageNumber = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            pageNumber++;
            Graphics g = e.Graphics;
            RectangleF area = e.MarginBounds;

            float height = BlockHeight(g, HeaderFormat, Header ?? "", area.Width);
            DrawBlock(g, HeaderFormat, Header ?? "", new RectangleF(area.Left, area.Top, area.Width, height));
            area.Y += height;
            area.Height -= height;
            string footer = string.Format(Footer ?? "", pageNumber, DateTime.Now);
            height = BlockHeight(g, FooterFormat, footer, area.Width);
            DrawBlock(g, FooterFormat, footer, new RectangleF(area.Left, area.Bottom - height, area.Width, height));
            area.Height -= height;

            int rowCount = ListView == null ? 0 : ListView.Items.Count;
            float[] widths = ColumnWidths(area.Width);
            float y = area.Top;
            if (widths.Length > 0 && (pageNumber == 1 || IsListHeaderOnEachPage))
            {
                string[] titles = new string[widths.Length];
                for (int i = 0; i < titles.Length; i++)
                    titles[i] = ListView.Columns[i].Text;
                Font titleFont = ListHeaderFormat?.Font ?? ListFont ?? Control.DefaultFont;
                y += DrawRow(g, ListHeaderFormat, titleFont, titles, area.Left, y, widths);
            }
            Font cellFont = CellFormat?.Font ?? ListFont ?? ListView?.Font ?? Control.DefaultFont;
            for (int first = nextRow; widths.Length > 0 && nextRow < rowCount; nextRow++)
            {
                string[] cells = RowTexts(nextRow, widths.Length);
                if (y + RowHeight(g, CellFormat, cellFont, cells, widths) > area.Bottom && nextRow > first)
                    break;
                y += DrawRow(g, CellFormat, cellFont, cells, area.Left, y, widths);
            }
            e.HasMorePages = widths.Length > 0 && nextRow < rowCount;
        }

        /// <summary>The widths of the columns, shrunk together where they are wider than the page.</summary>
        private float[] ColumnWidths(float pageWidth)
        {
            int count = ListView == null ? 0 : ListView.Columns.Count;
            float[] widths = new float[count];
            float total = 0;
            for (int i = 0; i < count; i++)
                total += widths[i] = Math.Max(ListView.Columns[i].Width, 0);
            float scale = total > pageWidth ? pageWidth / total : 1;
            for (int i = 0; i < count; i++)
                widths[i] *= scale;
            return widths;
        }

        /// <summary>The texts of one row, taken from the ListView's own items.</summary>
        private string[] RowTexts(int row, int columns)
        {
            ListViewItem item = ListView.Items[row];
            string[] texts = new string[columns];
            for (int i = 0; i < columns; i++)
                texts[i] = i < item.SubItems.Count ? item.SubItems[i].Text : "";
            return texts;
        }

        /// <summary>The height of a block of left, centre and right text.</summary>
        private static float BlockHeight(Graphics g, BlockFormat format, string text, float width)
        {
            Font font = format?.Font ?? Control.DefaultFont;
            float height = font.GetHeight(g);
            foreach (string part in text.Split('\t'))
                height = Math.Max(height, g.MeasureString(part, font, (int)width).Height);
            return height + 2 * Padding;
        }

        /// <summary>Draws the parts of the text split by tabs: left, centre and right.</summary>
        private static void DrawBlock(Graphics g, BlockFormat format, string text, RectangleF bounds)
        {
            Font font = format?.Font ?? Control.DefaultFont;
            FillBackground(g, format?.BackgroundBrush, bounds);
            string[] parts = text.Split('\t');
            StringAlignment[] alignments = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < parts.Length && i < alignments.Length; i++)
            {
                using (StringFormat stringFormat = new StringFormat { Alignment = alignments[i] })
                    DrawText(g, parts[i], font, RectangleF.Inflate(bounds, 0, -Padding), bounds, stringFormat);
            }
        }

        /// <summary>The height of a row: one line, or the tallest wrapped cell when the format wraps.</summary>
        private static float RowHeight(Graphics g, BlockFormat format, Font font, string[] texts, float[] widths)
        {
            float height = font.GetHeight(g);
            for (int i = 0; format != null && format.CanWrap && i < texts.Length; i++)
                height = Math.Max(height, g.MeasureString(texts[i], font, (int)Math.Max(widths[i] - 2 * Padding, 1)).Height);
            return height + 2 * Padding;
        }

        /// <summary>Draws one row of cells with their grid; returns its height.</summary>
        private float DrawRow(Graphics g, BlockFormat format, Font font, string[] texts, float x, float y, float[] widths)
        {
            float height = RowHeight(g, format, font, texts, widths);
            for (int i = 0; i < texts.Length; i++)
            {
                RectangleF cell = new RectangleF(x, y, widths[i], height);
                FillBackground(g, format?.BackgroundBrush, cell);
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = Alignment(ListView.Columns[i].TextAlign);
                    stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                    if (format == null || !format.CanWrap)
                        stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                    DrawText(g, texts[i], font, RectangleF.Inflate(cell, -Padding, -Padding), cell, stringFormat);
                }
                if (ListGridPen != null)
                    g.DrawRectangle(ListGridPen, cell.X, cell.Y, cell.Width, cell.Height);
                x += widths[i];
            }
            return height;
        }

        /// <summary>
        /// Draws the text as a path, clipped to the clip rectangle: Mono's PostScript printing
        /// misplaces DrawString text but places paths right. As Mono also strokes a filled path with
        /// a one-unit pen, the path is made ten times larger and filled on a page shrunk as much.
        /// The page unit of printing is 1/100 inch.
        /// </summary>
        private static void DrawText(Graphics g, string text, Font font, RectangleF bounds, RectangleF clip, StringFormat format)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                RectangleF layout = new RectangleF(bounds.X * 10, bounds.Y * 10, bounds.Width * 10, bounds.Height * 10);
                path.AddString(text, font.FontFamily, (int)font.Style, font.SizeInPoints * 1000 / 72, layout, format);
                GraphicsState state = g.Save();
                g.SetClip(clip, CombineMode.Intersect);
                g.ScaleTransform(0.1f, 0.1f);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(Brushes.Black, path);
                g.Restore(state);
            }
        }

        /// <summary>
        /// Fills the bounds; a gradient brush is stretched from its own rectangle onto them. The
        /// page, not the brush, is transformed: Mono's PostScript printing misplaces moved brushes.
        /// </summary>
        private static void FillBackground(Graphics g, Brush brush, RectangleF bounds)
        {
            if (brush is LinearGradientBrush gradient)
            {
                RectangleF own = gradient.Rectangle;
                GraphicsState state = g.Save();
                g.TranslateTransform(bounds.X, bounds.Y);
                g.ScaleTransform(bounds.Width / own.Width, bounds.Height / own.Height);
                g.TranslateTransform(-own.X, -own.Y);
                g.FillRectangle(gradient, own);
                g.Restore(state);
            }
            else if (brush != null)
                g.FillRectangle(brush, bounds);
        }

        private static StringAlignment Alignment(HorizontalAlignment alignment)
        {
            if (alignment == HorizontalAlignment.Right)
                return StringAlignment.Far;
            return alignment == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
        }
    }
}
