/*
 * xUnit tests drive the help window, the SyncMaster window and the phase reminder through the ui
 * helper. Each test begins with ui.fresh, reaches private fields and handlers by name with ui.get
 * and ui.click, and checks control state or ui.messages. The wait helper pumps the message loop
 * between checks so timers and later replies can update controls before the assertions.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    public class helpsynctests
    {
        static void wait(Func<bool> done)
        {
            // Polls up to 100 times with 50 ms sleeps, so it gives up after about five seconds;
            // callers assert afterwards, so a timeout shows as a failed assertion.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void help_opens_the_page_of_each_category_and_walks_the_history()
        {
            ui.fresh();
            ui.start();
            helpform h = new helpform();
            h.Show();
            ListView cat = ui.get<ListView>(h, "category");
            ArrayList history = ui.get<ArrayList>(h, "history");
            foreach (ListViewItem item in cat.Items)
            {
                int n = history.Count;
                item.Selected = true;
                // A category with no second subitem, or an empty one, must leave history
                // unchanged; any other must add an entry that names an existing file.
                if (item.SubItems.Count < 2 || item.SubItems[1].Text == "")
                {
                    Assert.Equal(n, history.Count);
                    continue;
                }
                string page = (string)history[n];
                Assert.True(File.Exists(new Uri(page).LocalPath.Replace('\\', '/')), page);
                item.Selected = false;
            }
            int last = history.Count - 1;
            // Two steps back from the last entry, then one forward, should move curidx to last - 2
            // and then last - 1.
            ui.click(h, "prev_Click");
            ui.click(h, "prev_Click");
            Assert.Equal(last - 2, ui.get<int>(h, "curidx"));
            ui.click(h, "next_Click");
            Assert.Equal(last - 1, ui.get<int>(h, "curidx"));
            h.Close();
        }

        [Fact]
        public void syncmaster_requests_a_profile_and_a_transfer()
        {
            ui.fresh();
            mainform m = ui.start();
            // not set up: it says so and its buttons are off
            SyncMaster s = new SyncMaster();
            Assert.Contains("Cannot find SyncMaster information!", ui.messages);
            Assert.False(ui.get<Button>(s, "btndefine").Enabled);
            s.Dispose();
            // set up as README says, with the stand-in as the program
            string sync = Path.Combine(ui.home, "sync");
            Directory.CreateDirectory(sync + "/profile");
            Directory.CreateDirectory(sync + "/external/done");
            File.WriteAllText(sync + "/profile/daily", "");
            string app = Path.Combine(ui.home, "SyncMaster");
            Directory.CreateDirectory(app);
            File.WriteAllText(app + "/SyncData", sync);
            // Walks five folders up from the executable's folder to reach stubs/SyncMaster in the
            // source tree.
            string exe = Path.GetFullPath(Path.Combine(mainform.exepath, "../../../../../stubs/SyncMaster"));
            File.WriteAllText(app + "/SyncExec", exe);
            s = new SyncMaster();
            s.Show();
            ComboBox profile = ui.get<ComboBox>(s, "profile");
            Assert.Equal("daily", profile.Items[0]);
            try
            {
                ui.click(s, "btndefine_Click");
                // Define and start reply later, so the test waits for the profile box to show the
                // new name and for a Transfer message.
                wait(() => profile.Text == "profile1");
                Assert.Equal("profile1", profile.Text);
                profile.Text = "daily";
                ui.click(s, "btnstart_Click");
                wait(() => ui.messages.Contains("Transfer"));
                Assert.Contains("daily Profile Transfer is scheduled!", ui.messages);
            }
            finally
            {
                // Kills any SyncMaster process left running, even when an assertion fails.
                Process.Start("pkill", "-f stubs/SyncMaster").WaitForExit();
            }
            s.Close();
        }

        [Fact]
        public void a_phase_near_its_end_opens_the_reminder_once()
        {
            ui.fresh();
            string end = DateTime.Today.AddDays(2).ToString("yyyy-MM-dd");
            // All three phases end two days from today; the reminder is expected to name only
            // Design.
            ui.project("Alpha", "Owner", "0:Design,,,,3,,,,,,,2026-01-01," + end + ",Phase",
                "1:Done,,,,3,,,,,,,2026-01-01," + end + ",Phase",
                "0:Later,,,,1,,,,,,,2026-01-01," + end + ",Phase");
            File.WriteAllText(ui.data("_current"), "local_Alpha");
            mainform m = ui.start();
            alarmform a = mainform.almform;
            Assert.NotNull(a);
            Assert.Equal("local_Alpha Design", ui.get<TextBox>(a, "msg").Text);
            TextBox total = ui.get<TextBox>(a, "totaltime");
            string first = total.Text;
            // totaltime must change by itself, which shows the reminder's timer ticking while the
            // form is open.
            wait(() => total.Text != first);
            Assert.NotEqual(first, total.Text);
            ui.click(a, "ok_Click");
            Assert.Null(mainform.almform);
            Assert.False(ui.get<System.Timers.Timer>(a, "udtimer").Enabled, "clock still ticking");
            // once only
            ui.click(m, "almtimer_Tick");
            Assert.Null(mainform.almform);
        }
    }
}
