using System.IO;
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
            m.Hide();
        }
    }
}
