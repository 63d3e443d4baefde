/*
 * Drives the project form and the phase form to define, save, reload, rename, delete and protect
 * projects, checking both the forms and the files under the data folder. The first test builds a
 * project from three phase records, drags status flags onto a row, reorders and saves the project,
 * then reads the _project and _permission files back. The second sets up projects with different
 * permission files. It then checks permission lookups, the chart unit, notes files following a
 * phase rename across two projects, project deletion and a read-only form. Phase forms go into
 * mainform.phform and the project form into mainform.pform before their methods are called.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    public class projecttests
    {
        static projectform open(mainform m)
        {
            // Opens the form through the main menu handler and returns the form that handler left
            // in mainform.pform.
            ui.click(m, "titmproject_Click");
            return mainform.pform;
        }


        [Fact]
        public void define_save_and_reload_a_project()
        {
            ui.fresh();
            File.WriteAllText(ui.data("_aliases"), "team:a@b.org,c@d.org");
            File.WriteAllText(ui.data("template/remind"), "[phase] of [project] ends in [days] days");
            mainform m = ui.start();
            projectform pf = open(m);
            ComboBox projname = ui.get<ComboBox>(pf, "projname");
            projname.Text = "Beta";
            foreach (string[] ph in new string[][] {
                new string[] { "Design", "Phase", "2026-03-01", "10" },
                new string[] { "Build", "Milestone", "2026-03-11", "5" },
                new string[] { "Test", "Milestone", "2026-03-16", "3" } })
            {
                // Each record gets a fresh phase form in mainform.phform before its fields are
                // filled. saverec returns true once the record is accepted.
                mainform.phform = new phaseform(-1, true);
                ui.get<TextBox>(mainform.phform, "phase").Text = ph[0];
                ui.get<ComboBox>(mainform.phform, "type").Text = ph[1];
                ui.get<DateTimePicker>(mainform.phform, "sdate").Value = DateTime.Parse(ph[2]);
                ui.get<TextBox>(mainform.phform, "days").Text = ph[3];
                ui.get<ComboBox>(mainform.phform, "mailto").Text = "team";
                ui.get<ComboBox>(mainform.phform, "template").Text = "remind";
                ui.get<TextBox>(mainform.phform, "reminddays").Text = "2";
                Assert.True((bool)ui.call(mainform.phform, "saverec"));
            }
            // the day count sets the end: the first day is day one
            Assert.Equal("2026-03-10", pf.projectview.Items[0].SubItems[12].Text);
            // Build is a Milestone, and it is shown indented by three spaces.
            Assert.Equal("   Build", pf.projectview.Items[1].Text);
            // each of the four flags shows in the palette and can be dragged onto Design; the
            // warning flag stays
            ListView status = ui.get<ListView>(pf, "status");
            // Flags are dropped in the order 3, 0, 1, 2. The last one, 2, is the flag the saved
            // Design line carries before its colon.
            foreach (int f in new[] { 3, 0, 1, 2 })
            {
                System.Drawing.Rectangle r = status.Items[f].Bounds;
                // Each flag must lie fully inside the palette's client area, or a user could not
                // reach it.
                Assert.True(r.Top >= 0 && r.Bottom <= status.ClientSize.Height, "flag " + f + " hidden at " + r);
                status.SelectedItems.Clear();
                // The flag is picked by hit-testing its centre, so an item covered at that point
                // fails here.
                status.GetItemAt(r.X + r.Width / 2, r.Y + r.Height / 2).Selected = true;
                // DragEventArgs takes screen coordinates, here x 30 and 5 pixels into Design's
                // row.
                System.Drawing.Point p = pf.projectview.PointToScreen(new System.Drawing.Point(30, pf.projectview.Items[0].Bounds.Y + 5));
                ui.call(pf, "projectview_DragDrop", pf.projectview, new DragEventArgs(new DataObject(status.SelectedItems), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(f, pf.projectview.Items[0].ImageIndex);
            }
            // move Test above Build, then save
            pf.projectview.Items[2].Selected = true;
            // up_Click moves the selected Test above Build.
            ui.click(pf, "up_Click");
            ui.call(pf, "saveproject");
            string dir = ui.data("project/Beta");
            Assert.Equal(mainform.login + ",Owner", File.ReadAllText(dir + "/_permission"));
            // Splitting on CRLF gives exactly 3 parts, so the file has no line ending after its
            // last line.
            string[] lines = File.ReadAllText(dir + "/_project").Split(new string[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal(3, lines.Length);
            // Field 0 holds the flag and the name, field 2 the mailto alias, field 4 the remind
            // days and field 5 the template; fields 6 to 11 are empty, and fields 12 to 14 hold
            // the start, end and type.
            Assert.Equal("2:Design,,team,,2,remind,,,,,,2026-03-01,2026-03-10,Phase", lines[0]);
            Assert.StartsWith("0:Test,", lines[1]);
            Assert.EndsWith(",2026-03-16,2026-03-18,Milestone", lines[1]);
            Assert.Contains("local_Beta", m.projname.Items.Cast<object>().Select(o => o.ToString()));
            // the main window shows it when chosen, and a reopened form loads it again
            m.projname.SelectedItem = "local_Beta";
            Assert.Equal(3, m.phaseview.Items.Count);
            pf.Close();
            pf = open(m);
            // Running the load handler reopens Beta with the saved order kept.
            ui.call(pf, "project_Load", pf, EventArgs.Empty);
            Assert.Equal("Beta", ui.get<ComboBox>(pf, "projname").Text);
            Assert.Equal(3, pf.projectview.Items.Count);
            Assert.Equal("   Test", pf.projectview.Items[1].Text);
            pf.Close();
        }

        [Fact]
        public void permission_read_only_rename_delete_and_chart_rules()
        {
            ui.fresh();
            string a = ui.project("Alpha", "Owner", "0:Design,,,,,,,,,,,2025-01-01,2026-02-04,Phase");
            // This notes file is named after the phase, and the rename below must move it.
            File.WriteAllText(a + "/Design.txt", "\"Date\",\"Notes\"");
            string beta = ui.project("Beta", "Owner", "0:Build,,,,,,,,,,,2025-01-01,2025-02-04,Phase");
            string b = ui.project("Other", "Owner");
            // Other lists the current login as Read / Write, which gives 'w'. Hidden lists only
            // someone else, so it yields no permission and cannot be looked up.
            File.WriteAllText(b + "/_permission", "someone,Owner\r\n" + mainform.login + ",Read / Write");
            string c = ui.project("Hidden", "Owner");
            File.WriteAllText(c + "/_permission", "someone,Owner");
            File.WriteAllText(ui.data("_current"), "local_Alpha");
            mainform m = ui.start();
            Assert.Equal('w', mainform.chkpermission(b));
            Assert.Equal("", mainform.getpermission(c));
            Assert.Null(mainform.getproj("local_Hidden"));
            // a span of 400 days or more is charted in months at the Month px/day
            Assert.Equal("Month", m.unit.Text);
            Assert.Equal(mainform.dps[2].ToString(), m.dpx.Text);
            Assert.Equal("N", m.phaseview.Items[0].SubItems[1].Text);

            // renaming the phase moves its notes file
            projectform pf = new projectform("");
            mainform.pform = pf;
            // Delete with no project named deletes nothing
            ui.click(pf, "btnpdel_Click");
            Assert.True(Directory.Exists(a), "projects deleted");
            ui.get<ComboBox>(pf, "projname").Text = "Alpha";
            ui.call(pf, "loadproject");
            pf.projectview.Items[0].Selected = true;
            mainform.phform = new phaseform(0, false, false);
            ui.get<TextBox>(mainform.phform, "phase").Text = "Plan";
            Assert.True((bool)ui.call(mainform.phform, "saverec"));
            // Renaming Design to Plan moves Design.txt to Plan.txt and keeps the end date.
            Assert.True(File.Exists(a + "/Plan.txt"));
            Assert.Equal("2026-02-04", pf.projectview.Items[0].SubItems[12].Text);
            Assert.False(File.Exists(a + "/Design.txt"), "notes not moved");

            // renaming a phase of another project moves that project's notes, not the shown one's;
            // saving it leaves the shown one's phases; deleting it takes it from the main list
            File.WriteAllText(a + "/Build.txt", "alpha");
            File.WriteAllText(beta + "/Build.txt", "beta");
            // choosing Beta saves the pending rename into Alpha, the shown project
            ui.get<ComboBox>(pf, "projname").Text = "Beta";
            Assert.StartsWith("0:Plan,", mainform.phases[0]);
            // Clone takes a copy, so the later equality checks compare against this moment and not
            // against the live array.
            string[] shown = (string[])mainform.phases.Clone();
            ui.call(pf, "loadproject");
            mainform.phform = new phaseform(0, false, false);
            ui.get<TextBox>(mainform.phform, "phase").Text = "Make";
            Assert.True((bool)ui.call(mainform.phform, "saverec"));
            // Renaming Build in Beta moves only Beta's notes. Alpha's Build.txt stays, and Alpha
            // gets no Make.txt.
            Assert.Equal("beta", File.ReadAllText(beta + "/Make.txt"));
            Assert.Equal("alpha", File.ReadAllText(a + "/Build.txt"));
            Assert.False(File.Exists(a + "/Make.txt"), "shown project's notes moved");
            ui.call(pf, "saveproject");
            // Saving Beta leaves the main window's phases as they were.
            Assert.Equal(shown, mainform.phases);
            // choosing another project saves the pending edit to the edited one, not the shown one
            mainform.phform = new phaseform(0, false, false);
            ui.get<TextBox>(mainform.phform, "phase").Text = "Made";
            Assert.True((bool)ui.call(mainform.phform, "saverec"));
            // Choosing Alpha saves the pending Made rename into Beta's _project and still leaves
            // the main window's phases untouched.
            ui.get<ComboBox>(pf, "projname").SelectedItem = "Alpha";
            Assert.Equal(shown, mainform.phases);
            Assert.StartsWith("0:Made,", File.ReadAllText(beta + "/_project"));
            ui.get<ComboBox>(pf, "projname").SelectedItem = "Beta";
            // Deleting Beta removes its folder and its main-list entry, while the current project
            // stays Alpha.
            ui.click(pf, "btnpdel_Click");
            Assert.False(Directory.Exists(beta), "project folder kept");
            Assert.DoesNotContain("local_Beta", m.projname.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("local_Alpha", mainform.curproject);

            // deleting the current project removes its folder and the main window forgets it
            ui.click(pf, "btnpdel_Click");
            Assert.False(Directory.Exists(a), "project folder kept");
            Assert.False(File.Exists(ui.data("_current")), "_current kept");
            Assert.Null(mainform.getproj("local_Alpha"));
            Assert.Equal(0, m.phaseview.Items.Count);
            pf.Dispose();

            // a read-only project can be viewed but not edited
            ui.project("Gamma", "Owner", "0:Plan,,,,,,,,,,,2025-01-01,2025-02-04,Phase");
            // curperm is set before the form is built, so the new form starts with save and add
            // disabled.
            mainform.curperm = 'r';
            pf = new projectform("");
            Assert.False(pf.btnsave.Enabled, "save enabled");
            Assert.False(ui.get<Label>(pf, "btncadd").Enabled);
            ui.get<ComboBox>(pf, "projname").Text = "Gamma";
            ui.call(pf, "loadproject");
            // A key in the name box does not turn save back on, and delete stays disabled.
            ui.call(pf, "projname_KeyPress", pf, new KeyPressEventArgs('x'));
            Assert.False(pf.btnsave.Enabled, "save enabled by a key");
            Assert.False(ui.get<Label>(pf, "btnpdel").Enabled, "delete enabled");
            pf.Dispose();
        }
    }
}
