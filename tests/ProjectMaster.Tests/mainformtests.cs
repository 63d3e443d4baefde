using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    public class mainformtests
    {
        [Fact]
        public void start_makes_the_data_folders_and_opens_the_remembered_project()
        {
            ui.fresh();
            ui.project("Alpha", "Owner", "0:Design,a@b.org,,,3,,,,,,,2026-01-01,2026-01-20,Phase",
                "1:Review,a@b.org,,,,,,,,,,2026-01-21,2026-01-25,Milestone");
            File.WriteAllText(ui.data("_current"), "local_Alpha");
            mainform m = ui.start();
            Assert.True(File.Exists(ui.data("_log")));
            Assert.True(Directory.Exists(ui.data("template")));
            Assert.Equal("local_Alpha", mainform.curproject);
            Assert.Equal(2, m.phaseview.Items.Count);
            Assert.Equal("Design", m.phaseview.Items[0].Text);
            Assert.Equal("   Review", m.phaseview.Items[1].Text);
            Assert.Equal("2026-01-20", m.phaseview.Items[0].SubItems[4].Text);
            Assert.Equal(1, m.phaseview.Items[1].ImageIndex);
            Assert.Equal(new System.DateTime(2026, 1, 1), m.dtpstart.Value.Date);
            Assert.Equal(new System.DateTime(2026, 1, 25), m.dtpend.Value.Date);
            // the main window's scroll bars move the chart and its date header together
            m.Show();
            m.unit.SelectedIndex = 0;
            m.dpx.Text = "60";
            ui.call(m, "dpx_KeyDown", m.dpx, new KeyEventArgs(Keys.Return));
            Assert.Equal(60, m.gplot.DayPixels);
            ui.call(m.hssync, "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbPosition, 0, 120, ScrollOrientation.HorizontalScroll));
            Assert.Equal(-120, m.graph.AutoScrollPosition.X);
            Assert.Equal(-120, m.ghdr.AutoScrollPosition.X);
            // in weeks from a Sunday the header's day after that Sunday is a Monday, not another S
            m.dtpstart.Value = new DateTime(2026, 1, 4);
            m.unit.SelectedIndex = 1;
            m.gplot.dspgraph();
            m.dpx.Text = "20";
            ui.call(m, "dpx_KeyDown", m.dpx, new KeyEventArgs(Keys.Return));
            Bitmap b = new Bitmap(m.graphhdr.Width, m.graphhdr.Height);
            m.graphhdr.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            Func<int, string> label = x0 => string.Concat(Enumerable.Range(18, 14).SelectMany(y => Enumerable.Range(x0 + 1, 12).Select(x => b.GetPixel(x, y).R < 128 ? "#" : ".")));
            Assert.NotEqual(label(0), label(21));
            m.Hide();
        }

        /// <summary>
        /// The left and right edges of the red overdue box of chart row q (0 when none).
        /// </summary>
        static int overdue(Bitmap b, int q)
        {
            int[] red = Enumerable.Range(0, b.Width).Where(x => b.GetPixel(x, 25 * q + 12).ToArgb() == Color.Red.ToArgb()).ToArray();
            return red.Length < 2 ? 0 : red[1] - red[0];
        }

        static void scrolls(ListView lv, VScrollBar sb, HScrollBar hs, Panel chart, Panel header)
        {
            // the sync bars lie over the chart panel's own scroll bars, so a user reaches only them
            Assert.True(hs.Visible && hs.Left <= chart.Left && hs.Right >= sb.Left && hs.Bottom >= chart.Bottom &&
                sb.Bottom >= chart.Bottom && sb.Right >= chart.Parent.ClientSize.Width, "chart's own bars reachable");
            int y0 = chart.PointToScreen(Point.Empty).Y;
            ui.call(sb, "LargeIncrement");
            Assert.Equal(16, lv.TopItem.Index);
            // each chart row stands beside its list row
            Assert.Equal(lv.PointToScreen(lv.Items[16].Bounds.Location).Y, y0 + chart.AutoScrollPosition.Y + 16 * 25);
            ui.call(sb, "LargeIncrement");
            // at the end the last row's bar (9 pixels from 8 into the row) shows whole above hssync
            int n = lv.Items.Count, bar = y0 + chart.AutoScrollPosition.Y + n * 25 - 17;
            Rectangle row = lv.RectangleToScreen(lv.Items[n - 1].Bounds);
            Assert.True(bar >= row.Top && bar + 9 <= Math.Min(row.Bottom, hs.Parent.PointToScreen(hs.Location).Y), "last bar at " + bar + " for " + row);
            // hssync takes the chart and its date header together to the end
            for (int i = 0; i < 30; i++) ui.call(hs, "LargeIncrement");
            Assert.Equal(chart.Controls[0].Width - chart.Width, -chart.AutoScrollPosition.X);
            Assert.Equal(header.AutoScrollPosition.X, chart.AutoScrollPosition.X);
        }

        [Fact]
        public void chart_rows_scroll_with_the_list_and_count_days_past_due()
        {
            ui.fresh();
            string day(int d) { return DateTime.Today.AddDays(d).ToString("yyyy-MM-dd"); }
            ui.project("Few", "Owner", "0:A,,,,,,,,,,,2026-01-01,2026-01-05,Phase", "0:B,,,,,,,,,,,2026-01-01,2026-01-05,Phase",
                "0:C,,,,,,,,,,,2026-01-01,2026-01-05,Phase");
            ui.project("Many", "Owner", new[] { "0:Late,,,,,,,,,,," + day(-40) + "," + day(-26) + ",Phase",
                "0:Yesterday,,,,,,,,,,," + day(-30) + "," + day(-1) + ",Phase" }
                .Concat(Enumerable.Range(2, 38).Select(i => "0:P" + i + ",,,,,,,,,,," + day(-30) + "," + day(10) + ",Phase")).ToArray());
            File.WriteAllText(ui.data("_current"), "local_Many");
            mainform m = ui.start();
            m.Show();
            Application.DoEvents();
            // overdue boxes: one day for yesterday, 26 days (each with its grid line) for the late one
            m.unit.SelectedIndex = 0;
            m.dpx.Text = "4";
            ui.call(m, "dpx_KeyDown", m.dpx, new KeyEventArgs(Keys.Return));
            Bitmap b = new Bitmap(m.graphview.Width, m.graphview.Height);
            m.graphview.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            Assert.Equal(26 * 5, overdue(b, 0));
            Assert.Equal(5, overdue(b, 1));
            // the scroll bars move the chart row for row with the list and column for column with
            // its dates, to the end, in the main window and in the report, for a tall, wide chart
            // (the report's first Go draws a short, narrow one), and a short one keeps its rows
            m.dpx.Text = "20";
            ui.call(m, "dpx_KeyDown", m.dpx, new KeyEventArgs(Keys.Return));
            scrolls(m.phaseview, m.vssync, m.hssync, m.graph, m.ghdr);
            ui.click(m, "titmreport_Click");
            reportform r = mainform.repform;
            r.Show();
            ui.click(r, "btngo_Click");
            scrolls(r.phaseview, r.vssync, r.hssync, r.graph, r.graphHeader);
            r.Close();
            m.projname.SelectedItem = "local_Few";
            ui.call(m.vssync, "LargeIncrement");
            Assert.Equal("A", m.phaseview.Items[0].Text);
            // the whole window fits README's 1280 x 900 screen
            Assert.True(m.Width <= 1280 && m.Height <= 900);
            m.Hide();
        }
    }
}
