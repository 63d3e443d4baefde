/*
 * Drives the project manager window through two scenarios against project folders built on disk.
 * It asserts on the list views, on the import, export and permission files the window writes, and
 * on the main window's state afterwards. The helper other builds a second user's folder tree whose
 * permission files decide which projects the first test can see. texts reads one column of a list
 * view so that rows can be compared as plain arrays. Many steps only hold in the order written,
 * because later asserts read files or static fields set by earlier clicks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    public class projmgrtests
    {
        /// <summary>
        /// Another user's ProjectMaster folder under root, one project per permission line.
        /// </summary>
        static string other(string root, params string[] perms)
        {
            string pm = Path.Combine(root, "other", ".config", "ProjectMaster");
            for (int i = 0; i < perms.Length; i++)
            {
                string d = Path.Combine(pm, "project", "P" + i);
                Directory.CreateDirectory(d);
                // When perms[i] is empty, no second line is written, so the current login has no
                // entry for that project. Otherwise the file has two lines joined by CRLF, the
                // user other always first as Owner.
                File.WriteAllText(d + "/_permission", "other,Owner" + (perms[i] == "" ? "" : "\r\n" + mainform.login + "," + perms[i]));
                // Every project gets one phase line of the same shape, differing only in its Work
                // name, which later shows as the first phase row when the project is opened.
                File.WriteAllText(d + "/_project", "0:Work" + i + ",,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            }
            // Returns the ProjectMaster folder itself rather than root, which is the form the
            // self-select check below accepts.
            return pm;
        }

        static string[] texts(ListView lv, int col)
        {
            // SubItems[0] mirrors the item text, so col 0 gives the project names and higher
            // columns the other cells, in display order.
            return lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToArray();
        }

        [Fact]
        public void projects_of_another_user_are_found_imported_and_listed_with_their_permission()
        {
            ui.fresh();
            string root = Path.Combine(ui.home, "drive");
            // Four projects, P0 to P3, with Read, Read / Write, Owner and no entry. Only P0 and P1
            // are expected in the list below, so neither an Owner line nor a missing line gets a
            // project listed here.
            string pm = other(root, "Read", "Read / Write", "Owner", "");
            ui.settings(24, "True");
            mainform m = ui.start();
            Assert.True(m.titmimexport.Available);
            ui.click(m, "titmimexport_Click");
            projmgrform f = mainform.pmform;
            ComboBox svr = ui.get<ComboBox>(f, "projsvr");
            // a place that cannot be read is reported
            string said = ui.messages;
            svr.Items.Add(Path.Combine(root, "none"));
            svr.SelectedIndex = svr.Items.Count - 1;
            Assert.NotEqual(said, ui.messages);
            svr.Items.Add(root);
            // Selecting root, which holds other/.config/ProjectMaster below it, fills fromview;
            // both expected arrays are sorted because the scan order is not asserted.
            svr.SelectedItem = root;
            Assert.Equal(new[] { "P0", "P1" }, texts(f.fromview, 0).OrderBy(n => n));
            Assert.Equal(new[] { "Read", "Read / Write" }, texts(f.fromview, 2).OrderBy(n => n));
            // Select all, move to the import side, then save; the _import file then holds one line
            // per moved project, two here.
            mainform.selectall(f.fromview);
            ui.click(f, "btnito_Click");
            ui.click(f, "btnisave_Click");
            Assert.Equal(2, File.ReadAllLines(ui.data("_import")).Length);
            f.Close();
            // the main window lists them; a Read one opens read-only
            m.projname.SelectedItem = "P0";
            Assert.Equal('r', mainform.curperm);
            Assert.Equal("Work0", m.phaseview.Items[0].Text);
            // Read / Write maps to 'w'. P2, the Owner one, was never imported, so getproj finds
            // nothing for it.
            Assert.Equal('w', mainform.getproj("P1").permission);
            Assert.Null(mainform.getproj("P2"));
            // The project form is created while P0 is current, so its Save button starts disabled.
            Assert.False(new projectform("").btnsave.Enabled);
            // a folder that is not a ProjectMaster folder is refused for self-select
            f = new projmgrform();
            FolderBrowserDialog fbd = ui.get<FolderBrowserDialog>(f, "fbdsvr");
            fbd.SelectedPath = root;
            Assert.Equal("", ui.call(f, "validpath"));
            Assert.Contains("You need to select ProjectMaster folder!", ui.messages);
            fbd.SelectedPath = pm;
            Assert.Equal(pm, ui.call(f, "validpath"));
            // self-select lists the chosen folder's projects; a double-clicked entry is pointed
            // at another ProjectMaster folder and saved
            int listed = f.cimview.Items.Count;
            ui.dialog = d => { fbd.SelectedPath = pm; d.DialogResult = DialogResult.OK; };
            ui.click(f, "btncadd_Click");
            Assert.Equal(listed + 2, f.cimview.Items.Count);
            string pm2 = other(Path.Combine(ui.home, "moved"), "Read");
            // A point three pixels below row 0's top makes row 0 the entry the double-click
            // handler then acts on.
            ui.call(f, "cimview_MouseDown", f.cimview, new MouseEventArgs(MouseButtons.Left, 1, 5, f.cimview.Items[0].Bounds.Y + 3, 0));
            ui.dialog = d => { fbd.SelectedPath = pm2; d.DialogResult = DialogResult.OK; };
            ui.click(f, "cimview_DoubleClick");
            Assert.Null(ui.error);
            // After the double-click the row keeps a name ending in ProjectMaster, while its
            // second column becomes pm2.
            Assert.EndsWith("ProjectMaster", f.cimview.Items[0].Text);
            Assert.Equal(pm2, f.cimview.Items[0].SubItems[1].Text);
            ui.click(f, "btncsave_Click");
            Assert.Contains(pm2, File.ReadAllText(ui.data("_import")));
            // copy from other: the _import file replaces ours after asking
            ui.get<TextBox>(f, "fromfile").Text = ui.data("_import");
            // The copy under root is a second _import file. Pointing fromfile at it and saving
            // asks before replacing ours, and only that question is checked.
            File.Copy(ui.data("_import"), Path.Combine(root, "_import"));
            ui.get<TextBox>(f, "fromfile").Text = Path.Combine(root, "_import");
            ui.click(f, "btnsave_Click");
            Assert.Contains("Overwrite Import file?", ui.messages);
            f.Dispose();
        }

        [Fact]
        public void export_and_permissions_of_an_owned_project()
        {
            ui.fresh();
            // a is Alpha's folder, as the file paths built from it below show. It is the only
            // project whose files are read and written afterwards.
            string a = ui.project("Alpha", "Owner", "0:Design,,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            ui.project("Beta", "Owner", "0:Build,,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            // Be is a prefix of Beta, so the export checks show each name is matched whole.
            ui.project("Be", "Owner", "0:Build,,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            // Quoted CSV with a header row: Ann has an account name, while Bob's account field is
            // empty.
            File.WriteAllText(a + "/_contacts", "\"Name\",\"First Name\",\"Middle Name\",\"Last Name\",\"Account Name\"\r\n"
                + "\"Ann Lee\",\"Ann\",\"\",\"Lee\",\"ann\"\r\n\"Bob\",\"Bob\",\"\",\"\",\"\"\r\n");
            mainform m = ui.start();
            projmgrform f = new projmgrform();
            f.Show();
            TabControl tab = ui.get<TabControl>(f, "tab");
            // Tab index 3 is the export page; its source list shows all three owned projects.
            tab.SelectedIndex = 3;
            Assert.Equal(new[] { "Alpha", "Be", "Beta" }, texts(f.efromview, 0).OrderBy(n => n));
            // Be, the start of Beta's name, is a project of its own
            foreach (string n in new[] { "Beta", "Be" })
            {
                // Clearing the selection first makes each click move exactly one project, so the
                // export file follows the loop order: Beta, then Be.
                f.efromview.SelectedItems.Clear();
                f.efromview.Items.Cast<ListViewItem>().First(i => i.Text == n).Selected = true;
                ui.click(f, "btneto_Click");
            }
            ui.click(f, "btnesave_Click");
            Assert.Equal(new[] { "Beta", "Be" }, File.ReadAllLines(ui.data("_export")));
            // Read for Ann (her account), Read / Write for Bob (his name), then Bob removed again
            tab.SelectedIndex = 4;
            // On tab 4, choosing Alpha lists its two contacts from the file written above.
            ui.get<ComboBox>(f, "projname").SelectedItem = "Alpha";
            Assert.Equal(2, f.contacts.Items.Count);
            f.contacts.Items[0].Selected = true;
            ui.click(f, "btnr_Click");
            f.contacts.Items[0].Selected = false;
            f.contacts.Items[1].Selected = true;
            ui.click(f, "btnrw_Click");
            // The owner line comes first. Ann is added under her account name, and Bob, with no
            // account, under his display name.
            Assert.Equal(new[] { mainform.login, "ann", "Bob" }, texts(f.permview, 0));
            ui.click(f, "btnusave_Click");
            // The file is saved as name,permission lines joined by the platform newline.
            Assert.Equal(mainform.login + ",Owner\r\nann,Read\r\nBob,Read / Write".Replace("\r\n", Environment.NewLine), File.ReadAllText(a + "/_permission"));
            // Row 2 is Bob. Deleting it and saving again drops his line from the file.
            f.permview.Items[2].Selected = true;
            ui.click(f, "userdel_Click");
            ui.click(f, "btnusave_Click");
            Assert.DoesNotContain("Bob", File.ReadAllText(a + "/_permission"));
            // Remove deletes the project and the main window forgets it
            ui.click(f, "projdel_Click");
            Assert.False(Directory.Exists(a));
            Assert.Null(mainform.getproj("local_Alpha"));
            Assert.DoesNotContain("local_Alpha", m.projname.Items.Cast<object>().Select(o => o.ToString()));
            f.Close();
        }
    }
}
