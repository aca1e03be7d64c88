// Stands in for the Janus GridEX print document: a PrintDocument that prints the visible columns
// and the rows of a grid, page after page, under the document name as a title.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace Janus.Windows.GridEX
{
    public class GridEXPrintDocument : PrintDocument
    {
        List<GridEXColumn> columns;
        GridEXRow[] rows;
        int next, pageNumber;

        public GridEX GridEX { get; set; }
        public FitColumnsMode FitColumns { get; set; }
        public int HeaderDistance { get; set; }
        public int FooterDistance { get; set; }

        /// <summary>Takes the columns and rows to print from the grid.</summary>
        public void PrepareDocument()
        {
            if (GridEX == null) throw new InvalidOperationException("GridEX is not set.");
            columns = GridEX.RootTable.Columns.Where(c => c.Visible).ToList();
            rows = GridEX.GetRows();
            next = 0;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            if (rows == null) PrepareDocument();
            next = pageNumber = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            Rectangle m = e.MarginBounds;
            Font font = GridEX.Font;
            using (Font bold = new Font(font, FontStyle.Bold))
            {
                float y = m.Top;
                if (!string.IsNullOrEmpty(DocumentName))
                {
                    g.DrawString(DocumentName, bold, Brushes.Black, new RectangleF(m.Left, y, m.Width, m.Height));
                    y += g.MeasureString(DocumentName, bold, m.Width).Height + Math.Max(0, HeaderDistance) / 10f;
                }
                float total = columns.Sum(c => (float)Math.Max(c.Width, 1));
                float scale = FitColumns == FitColumnsMode.SizingColumns || total > m.Width ? m.Width / Math.Max(total, 1) : 1;
                float line = font.GetHeight(g) + 4;
                y = Line(g, bold, columns.Select(c => c.Caption).ToList(), m.Left, y, scale, line);
                g.DrawLine(Pens.Black, m.Left, y, m.Left + total * scale, y);
                float bottom = m.Bottom - Math.Max(0, FooterDistance) / 10f;
                while (next < rows.Length && y + line <= bottom)
                {
                    GridEXRow row = rows[next++];
                    y = Line(g, font, columns.Select(c => row.Cells[c].Text).ToList(), m.Left, y, scale, line);
                }
                string page = (++pageNumber).ToString();
                g.DrawString(page, font, Brushes.Black, m.Right - g.MeasureString(page, font).Width, m.Bottom);
            }
            e.HasMorePages = next < rows.Length;
        }

        float Line(Graphics g, Font font, List<string> texts, float x, float y, float scale, float height)
        {
            StringFormat format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
            for (int i = 0; i < columns.Count; i++)
            {
                float w = Math.Max(columns[i].Width, 1) * scale;
                g.DrawString(texts[i] ?? "", font, Brushes.Black, new RectangleF(x + 1, y + 2, w - 2, height - 2), format);
                x += w;
            }
            return y + height;
        }
    }
}
