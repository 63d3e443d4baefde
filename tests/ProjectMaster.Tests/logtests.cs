/*
 * Drives the log window end to end against a project log of 250 generated entries: the first 20
 * are dated 40 days back, the rest fall within the last hour, and their levels cycle from 1 to 4.
 * Starting the main window moves the old entries into a month file. The log form then pages the
 * remaining entries, searches them, filters them by level, trims them by level or up to a selected
 * entry, and deletes a second, named log. Each step checks both the form's controls and the _log
 * file, so every check relies on the state left by the steps before it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    public class logtests
    {
        [Fact]
        public void log_is_archived_paged_searched_and_cleared()
        {
            ui.fresh();
            string dir = ui.project("Alpha", "Owner", "0:Design,,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            DateTime now = DateTime.Now;
            // Entry i gets level 1 + i % 4, so levels run 1, 2, 3, 4, 1 and so on. Entries 0 to 19
            // lie 40 days back, a minute apart; the others lie an hour back, a second apart. This
            // keeps every line's time distinct and in order.
            string[] lines = Enumerable.Range(0, 250).Select(i => (1 + i % 4) + "\t"
                + (i < 20 ? now.AddDays(-40).AddMinutes(i) : now.AddHours(-1).AddSeconds(i)).ToString("yyyy-MM-dd HH:mm:ss")
                + "\tentry " + i).ToArray();
            File.WriteAllText(dir + "/_log", string.Join(Environment.NewLine, lines) + Environment.NewLine);
            File.WriteAllText(dir + "/_log.review", "3\t" + now.ToString("yyyy-MM-dd HH:mm:ss") + "\treviewed" + Environment.NewLine);
            ui.settings(10, "True", 11, "10", 14, "100");
            File.WriteAllText(ui.data("_current"), "local_Alpha");
            mainform m = ui.start();
            // entries older than the kept days go to the month's file
            string[] month = File.ReadAllLines(dir + "/" + now.AddDays(-40).ToString("yyyy-MM"));
            // Exactly the first 20 lines move, so 230 stay. At 100 per page that makes three
            // pages, and the first page opens on entry 20.
            Assert.Equal(lines.Take(20), month);
            mainform.lform = new logform(m);
            logform lf = mainform.lform;
            lf.Show();
            // The label reads 3, the number of pages, while the list shows the first page of 100
            // rows.
            Assert.Equal("3", lf.lblcurpage.Text);
            Assert.Equal(100, lf.logview.Items.Count);
            Assert.Equal("entry 20", lf.logview.Items[0].SubItems[2].Text);
            // 200 lines a page make two pages, the second with the last 30 entries
            ComboBox lpp = ui.get<ComboBox>(lf, "loglpp");
            // Index 1 gives 200 per page, so the 230 entries split into pages of 200 and 30. The
            // second page starts at remaining entry 200, which is entry 220.
            lpp.SelectedIndex = 1;
            Assert.Equal("2", lf.lblcurpage.Text);
            lf.curpage.Text = "2";
            Assert.Equal(30, lf.logview.Items.Count);
            Assert.Equal("entry 220", lf.logview.Items[0].SubItems[2].Text);
            lpp.SelectedIndex = 0;
            Assert.Equal("3", lf.lblcurpage.Text);
            // Back at 100 per page, the third page holds the same last 30 entries, entry 220 to
            // entry 249.
            lf.curpage.Text = "3";
            Assert.Equal(30, lf.logview.Items.Count);
            Assert.Equal("entry 249", lf.logview.Items[29].SubItems[2].Text);
            // search: text on another page, then a level letter, then a letter that is no level
            TextBox sp = ui.get<TextBox>(lf, "spattern");
            sp.Text = "entry 150";
            ui.click(lf, "btnsearch_Click");
            ui.click(lf, "btnsearch_Click");
            Assert.Equal("2", lf.curpage.Text);
            // Entry 150 is remaining entry 130, so it lands on page 2 at row 130 - 100 = 30, and
            // its text column turns gold.
            Assert.Equal(System.Drawing.Color.Gold, lf.logview.Items[30].SubItems[2].BackColor);
            sp.Text = "e";
            ui.click(lf, "btnsearch_Click");
            // A level letter colours each row whose level icon is 1 and leaves every other row
            // white.
            Assert.All(lf.logview.Items.Cast<ListViewItem>(), i => Assert.Equal(i.ImageIndex == 1, i.BackColor != System.Drawing.Color.White));
            sp.Text = "x";
            ui.click(lf, "btnsearch_Click");
            Assert.Contains("Invalid character", ui.messages);
            // lower-case text on an earlier page is found when the search goes round; text found
            // nowhere says so
            lf.curpage.Text = "1";
            // Entry 50 is remaining entry 30, which is on page 1. Text found nowhere also leaves
            // page 1 shown, so the same page check holds for both searches.
            foreach (string t in new[] { "entry 50", "nowhere" })
            {
                sp.Text = t;
                ui.click(lf, "btnsearch_Click");
                ui.click(lf, "btnsearch_Click");
                Assert.Equal("1", lf.curpage.Text);
            }
            Assert.Contains("No match found", ui.messages);
            // clear the warnings, then the entries before a selected one
            lf.curpage.Text = "1";
            ComboBox cl = ui.get<ComboBox>(lf, "clearlevel");
            // Index 2 drops every level-2 line. Among entries 20 to 249 those with i % 4 == 1 are
            // 21, 25, ..., 249, which is 58 lines, leaving 230 - 58 = 172.
            cl.SelectedIndex = 2;
            Assert.DoesNotContain(File.ReadAllLines(dir + "/_log"), l => l.StartsWith("2"));
            Assert.Equal(172, File.ReadAllLines(dir + "/_log").Length);
            // the view level shows the entries up to that level only
            lf.vlevel.SelectedIndex = 1;
            Assert.All(lf.logview.Items.Cast<ListViewItem>(), i => Assert.Equal(1, i.ImageIndex));
            lf.vlevel.SelectedIndex = 0;
            lf.logview.Items[5].Selected = true;
            Assert.Equal(5, lf.delnum);
            string selected = lf.logview.Items[5].SubItems[2].Text;
            // Index 0 removes every entry before the selected one, so both the file and the view
            // now start with it.
            cl.SelectedIndex = 0;
            Assert.Equal(selected, File.ReadAllLines(dir + "/_log").First().Split('\t')[2]);
            Assert.Equal(selected, lf.logview.Items[0].SubItems[2].Text);
            // on a later page too
            lf.curpage.Text = "2";
            lf.logview.Items[3].Selected = true;
            selected = lf.logview.Items[3].SubItems[2].Text;
            // The list already stands at index 0, and assigning the same index again raises no
            // change event, so the handler is called directly.
            ui.click(lf, "clearlevel_SelectedIndexChanged");
            Assert.Equal(selected, File.ReadAllLines(dir + "/_log").First().Split('\t')[2]);
            // Delete is offered for a named log and removes it after the question
            Label del = ui.get<Label>(lf, "btndelete");
            // Delete is disabled while the main log is the source and becomes enabled once a named
            // log is picked.
            Assert.False(del.Enabled);
            ComboBox src = ui.get<ComboBox>(lf, "logsrc");
            src.SelectedItem = "review";
            Assert.True(del.Enabled);
            ui.call(del, "OnClick", EventArgs.Empty);
            Assert.False(File.Exists(dir + "/_log.review"));
            // The deleted log drops out of the source list, and Delete turns off again.
            Assert.DoesNotContain("review", src.Items.Cast<object>());
            Assert.False(del.Enabled);
            lf.Close();
        }
    }
}
