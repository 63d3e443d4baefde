using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ProjectMaster
{
    /// <summary>
    /// Prints a list view page by page: title and subtitle, then the column headers and rows of
    /// 25 pixels, with the chart and its header beside the list when ppage is set. angle turns the
    /// page, FitToPage scales the width to the page, otherwise pratio scales it.
    /// </summary>
    public class print
    {
        public string Title = "";
        public string stitle = "";
        public bool FitToPage = false;
        public bool ppage = false;
        public bool angle = false;
        public double pratio = 1;
        public ListView mainlv;
        public Panel mainpanel;
        public Panel titlepanel;
        private PrintDocument doc;
        private int row;
        private Bitmap chart, chdr;
        // the fonts are scaled with the page, so they are taken larger by 1 / pt
        private const float pt = 0.72f;
        private Font tfont = new Font("Arial", 12 / pt, FontStyle.Bold);
        private Font font = new Font("Arial", 8 / pt);

        public void PrintableListView()
        {
            doc = new PrintDocument();
            doc.BeginPrint += new PrintEventHandler(beginprint);
            doc.PrintPage += new PrintPageEventHandler(printpage);
        }

        public void Print()
        {
            doc.DefaultPageSettings.Landscape = angle;
            doc.Print();
        }

        public void PrintPreview()
        {
            doc.DefaultPageSettings.Landscape = angle;
            PrintPreviewDialog pd = new PrintPreviewDialog();
            pd.Document = doc;
            pd.ShowDialog();
        }

        private void beginprint(object sender, PrintEventArgs e)
        {
            row = 0;
            chart = chdr = null;
            if (!ppage || mainpanel == null) return;
            chart = snap(mainpanel);
            if (titlepanel != null) chdr = snap(titlepanel);
        }

        private static Bitmap snap(Control c)
        {
            Bitmap b = new Bitmap(Math.Max(c.Width, 1), Math.Max(c.Height, 1));
            c.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            return b;
        }

        private void printpage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle m = e.MarginBounds;
            int lw = 0, x, y = 0;
            foreach (ColumnHeader ch in mainlv.Columns) lw += ch.Width;
            float scale = FitToPage ? (float)m.Width / (lw + (chart != null ? chart.Width : 0)) : (float)pratio;
            // The page is drawn in points, 0.72 of them to the 1/100 inch of the margins and the
            // list: text and clips follow that unit on every printer (Mono's left them unscaled
            // in the default unit).
            g.PageUnit = GraphicsUnit.Point;
            g.ScaleTransform(pt, pt);
            g.TranslateTransform(m.Left, m.Top);
            g.ScaleTransform(scale, scale);
            float ph = m.Height / scale;
            if (row == 0)
            {
                g.DrawString(Title, tfont, Brushes.Black, 0, y);
                y += 25;
                if (stitle != "")
                {
                    g.DrawString(stitle, font, Brushes.Black, 0, y);
                    y += 20;
                }
            }
            // The column headers start every page, beside the chart's date header when merged.
            int hh = chdr != null ? 40 : 25;
            x = 0;
            foreach (ColumnHeader ch in mainlv.Columns)
            {
                if (ch.Width <= 0) continue;
                g.DrawRectangle(Pens.Gray, x, y + hh - 25, ch.Width, 25);
                cell(g, ch.Text, x, y + hh - 25, ch.Width);
                x += ch.Width;
            }
            if (chdr != null) g.DrawImage(chdr, new Rectangle(lw, y, chdr.Width, hh), new Rectangle(0, 0, chdr.Width, hh), GraphicsUnit.Pixel);
            y += hh;
            int first = row, top = y;
            for (; row < mainlv.Items.Count && y + 25 <= ph; row++, y += 25)
            {
                ListViewItem item = mainlv.Items[row];
                x = 0;
                for (int i = 0; i < mainlv.Columns.Count; i++)
                {
                    int w = mainlv.Columns[i].Width;
                    if (w <= 0) continue;
                    g.DrawRectangle(Pens.LightGray, x, y, w, 25);
                    if (i < item.SubItems.Count)
                        cell(g, item.SubItems[i].Text, x, y, w);
                    x += w;
                }
            }
            if (chart != null && row > first)
                g.DrawImage(chart, new Rectangle(lw, top, chart.Width, (row - first) * 25),
                    new Rectangle(0, first * 25, chart.Width, (row - first) * 25), GraphicsUnit.Pixel);
            e.HasMorePages = row < mainlv.Items.Count;
        }

        /// <summary>
        /// Text of one cell 25 high, cut at the cell's edge.
        /// </summary>
        private void cell(Graphics g, string text, int x, int y, int w)
        {
            g.SetClip(new Rectangle(x, y, w, 25));
            g.DrawString(text, font, Brushes.Black, x + 2, y + 6);
            g.ResetClip();
        }
    }
}
