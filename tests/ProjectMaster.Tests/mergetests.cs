/*
 * Checks the merge form, which copies aliases and contacts between projects and imports contacts
 * from CSV files through saved column mappings. Each test writes the project files directly, opens
 * the form with a type, and moves rows from the from list to the to list either by take-all or by
 * selection. Where names clash, a lambda answers the dialog by choosing a row. Contact import and
 * export go through csvheader, whose mapping is saved under xref and found again by matching
 * headers. Results are read back with CsvStream.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    public class mergetests
    {
        /// <summary>
        /// The header holds only six names, while each contact row carries 24 fields. The saved
        /// file is checked by field position, not by these names.
        /// </summary>
        const string hdr = "\"Name\",\"First Name\",\"Middle Name\",\"Last Name\",\"Account Name\",\"E-mail Address\"\r\n";

        /// <summary>
        /// Builds one CSV line of 24 quoted fields ended by CRLF. All fields are empty except name
        /// (0), account (4) and mail (5).
        /// </summary>
        static string contact(string name, string account, string mail)
        {
            string[] f = Enumerable.Repeat("", 24).ToArray();
            f[0] = name;
            f[4] = account;
            f[5] = mail;
            return string.Join(",", f.Select(v => "\"" + v + "\"")) + "\r\n";
        }

        static mergeform open(string type)
        {
            // The form is shown first and only then given its type. Callers read its lists as soon
            // as this returns.
            mergeform mf = new mergeform();
            mf.Show();
            mf.type.Text = type;
            return mf;
        }

        [Fact]
        public void merge_aliases_and_contacts_from_another_project()
        {
            ui.fresh();
            string a = ui.project("Alpha", "Owner", "0:Design,,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            string b = ui.project("Beta", "Owner", "0:Build,,,,,,,,,,,2026-02-01,2026-02-20,Phase");
            File.WriteAllText(a + "/_aliases", "team:a@b.org");
            File.WriteAllText(b + "/_aliases", "team:x@y.org\r\nboss:e@f.org");
            File.WriteAllText(a + "/_contacts", hdr + contact("Ann", "", "ann@a.org"));
            File.WriteAllText(b + "/_contacts", hdr + contact("Ann", "ann", "ann@b.org") + contact("Bob", "bob", "bob@b.org"));
            File.WriteAllText(ui.data("_current"), "local_Alpha");
            ui.start();
            mergeform mf = open("Aliases");
            // Alpha has one alias, so the to list holds one row.
            Assert.Single(mf.toview.Items);
            // another target keeps one Name and one Contacts column
            mf.toproj.SelectedItem = "local_Beta";
            mf.toproj.SelectedItem = "local_Alpha";
            Assert.Equal(new[] { "Name", "Contacts" }, mf.toview.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Equal(2, mf.fromview.Columns.Count);
            mf.fromproj.Text = "local_Beta";
            Assert.Equal(2, mf.fromview.Items.Count);
            // take all moves only the new name; the clash is taken by selection and asked about
            ui.click(mf, "btnuto_Click");
            Assert.Equal(new[] { "team", "boss" }, mf.toview.Items.Cast<ListViewItem>().Select(i => i.Text));
            mf.fromview.Items[0].Selected = true;
            // Moving team by selection puts Beta's address in place of Alpha's.
            ui.click(mf, "up_Click");
            Assert.Equal("x@y.org", mf.toview.Items[0].SubItems[1].Text);
            // choosing another target first saves the merged rows into the one they were merged into
            mf.toproj.SelectedItem = "local_Beta";
            // The expected text is written with CRLF and mapped to Environment.NewLine, since the
            // file comes back with the platform's line ending.
            Assert.Equal("team:x@y.org\r\nboss:e@f.org\r\n".Replace("\r\n", Environment.NewLine), File.ReadAllText(a + "/_aliases"));
            // After the switch, the list shows Beta's two aliases.
            Assert.Equal(2, mf.toview.Items.Count);
            mf.Dispose();

            // a name that starts another is a name of its own; a clash with a shorter row keeps that
            // row, and an alias without a colon is saved
            File.WriteAllText(a + "/_aliases", "boss\r\nteam:a@b.org");
            File.WriteAllText(b + "/_aliases", "tea:t@y.org\r\nboss:e@f.org");
            mf = open("Aliases");
            mf.fromproj.Text = "local_Beta";
            foreach (ListViewItem i in mf.fromview.Items) i.Selected = true;
            ui.click(mf, "up_Click");
            ui.click(mf, "btnsave_Click");
            // tea is appended as a name of its own after team. Alpha's bare boss wins the clash
            // over Beta's longer row and gains a colon when saved.
            Assert.Equal("boss:\r\nteam:a@b.org\r\ntea:t@y.org\r\n".Replace("\r\n", Environment.NewLine), File.ReadAllText(a + "/_aliases"));
            mf.Dispose();
            // with no type chosen the External tab is not taken
            mf = open("");
            TabControl tabs = ui.get<TabControl>(mf, "tabControl1");
            // With no type set, selecting tab 1 snaps back to tab 0.
            tabs.SelectedIndex = 1;
            Assert.Equal(0, tabs.SelectedIndex);
            mf.Dispose();

            // contacts: a clash opens the field-by-field form, where the other side's mail is chosen
            mf = open("Contacts");
            Assert.Single(mf.toview.Items);
            // Contacts are shown with all 24 columns.
            Assert.Equal(24, mf.toview.Columns.Count);
            mf.fromproj.Text = "local_Beta";
            // Take all adds the second contact only, because the first one clashes and stays.
            ui.click(mf, "btnuto_Click");
            // The lambda answers the field-by-field form by selecting its row 2 and saving. It
            // must be set before up_Click, which opens that form.
            ui.dialog = f =>
            {
                ListView from = ui.get<ListView>(f, "fromview");
                from.Items[2].Selected = true;
                ui.click(f, "btnsave_Click");
            };
            mf.fromview.Items[0].Selected = true;
            ui.click(mf, "up_Click");
            Assert.Equal("ann@b.org", mf.toview.Items[0].SubItems[5].Text);
            // a field the project left empty takes the other side's value
            Assert.Equal("ann", mf.toview.Items[0].SubItems[4].Text);
            ui.click(mf, "btnsave_Click");
            CsvStream cs = new CsvStream();
            // Reads the saved file back as CSV: the header, then the merged contact with Beta's
            // mail, then the added contact.
            cs.setstream(new StringReader(File.ReadAllText(a + "/_contacts")));
            Assert.Equal("Name", cs.GetNextRow()[0]);
            Assert.Equal("ann@b.org", cs.GetNextRow()[5]);
            Assert.Equal("Bob", cs.GetNextRow()[0]);
        }

        static void drop(ListView target, ListViewItem on, ListView source, int item)
        {
            // Clears the source selection so that only the one row travels in the drag data.
            source.SelectedItems.Clear();
            source.Items[item].Selected = true;
            // DragEventArgs carries screen coordinates, so a point 5 pixels into the target row is
            // converted with PointToScreen. The handler then sees the drop over that row.
            Point p = target.PointToScreen(new Point(on.Bounds.X + 5, on.Bounds.Y + 5));
            IDataObject d = new DataObject(source.SelectedItems);
            // Calls the form's <target name>_DragDrop handler directly with a Move drop.
            ui.call(target.FindForm(), target.Name + "_DragDrop", target, new DragEventArgs(d, 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        [Fact]
        public void contacts_come_from_a_csv_file_through_a_saved_mapping_and_go_out_again()
        {
            ui.fresh();
            string a = ui.project("Alpha", "Owner", "0:Design,,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            File.WriteAllText(ui.data("_current"), "local_Alpha");
            string csv = Path.Combine(ui.home, "book.csv");
            // The file has four columns, one quoted field that holds a comma, and two data rows.
            File.WriteAllText(csv, "First Name,Last Name,E-mail Address,Remark\r\nJohn,Smith,js@x.org,\"likes, commas\"\r\nMary,Jones,mj@x.org,\r\n");
            mainform m = ui.start();
            mergeform mf = open("Contacts");
            // Tab 1 takes a file as the source instead of a project.
            ui.get<TabControl>(mf, "tabControl1").SelectedIndex = 1;
            // Answers the mapping form that opens when fromfile is set below, so it is assigned
            // first.
            ui.dialog = f =>
            {
                csvheader ch = (csvheader)f;
                // matched by name: First Name, Last Name, E-mail Address; Remark is dragged to Notes
                Assert.Equal("1", ch.localview.Items[0].SubItems[2].Text);
                // Drags contact field 23 onto the fourth file column, Remark.
                drop(ch.localview, ch.localview.Items[3], ch.imhview, 23);
                ui.get<ComboBox>(ch, "xrefname").Text = "book";
                ui.click(ch, "save_Click");
                ch.Close();
            };
            // Setting the path starts the import, which opens the mapping form handled above.
            ui.get<TextBox>(mf, "fromfile").Text = csv;
            Assert.Null(ui.error);
            // Saving stores the mapping as xref/<name>.xref.
            Assert.True(File.Exists(ui.data("xref/book.xref")));
            ListViewItem john = mf.fromview.Items[0];
            // The name column is built from the first and last names, and the missing middle name
            // appears as an empty text.
            Assert.Equal(new[] { "John Smith", "John", null, "Smith" }.Select(v => v ?? ""), john.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));
            Assert.Equal("js@x.org", john.SubItems[5].Text);
            // The quoted comma survives parsing and reaches field 23 through the dragged mapping.
            Assert.Equal("likes, commas", john.SubItems[23].Text);
            Assert.Equal(2, mf.fromview.Items.Count);
            ui.click(mf, "btnuto_Click");
            ui.click(mf, "btnsave_Click");
            mf.Dispose();

            // export: the saved mapping turns the contacts into the file's columns again, also
            // into an empty file that is there already
            string outf = Path.Combine(ui.home, "out.csv");
            // The output file already exists and is empty, and the export still writes a header
            // row into it.
            File.WriteAllText(outf, "");
            ListView lv = new ListView();
            // Fills the list from Alpha's saved contacts, which are then exported.
            mainform.setcontactinfo(lv, a + "/_contacts", null);
            // Two nested answers run here. The mapping form picks book and closes, and the preview
            // form that follows shows two rows and merges them into the file.
            ui.dialog = f =>
            {
                csvheader ch = (csvheader)f;
                ui.dialog = g =>
                {
                    csvform cf = (csvform)g;
                    Assert.Equal(2, cf.csvview.Items.Count);
                    ui.click(cf, "merge_Click");
                };
                ui.get<ComboBox>(ch, "xrefname").SelectedItem = "book";
                ch.Close();
            };
            new csvheader(false, lv, outf).ShowDialog();
            CsvStream cs = new CsvStream();
            cs.setstream(new StringReader(File.ReadAllText(outf)));
            // The header comes back as the source file's four names. The comma field is quoted on
            // output, so it parses back whole.
            Assert.Equal(new[] { "First Name", "Last Name", "E-mail Address", "Remark" }, cs.GetNextRow());
            Assert.Equal(new[] { "John", "Smith", "js@x.org", "likes, commas" }, cs.GetNextRow());

            // a file with the same headers finds the mapping by itself; it can be deleted
            mf = open("Contacts");
            ui.get<TabControl>(mf, "tabControl1").SelectedIndex = 1;
            ui.dialog = f =>
            {
                ComboBox x = ui.get<ComboBox>(f, "xrefname");
                // These headers match book.csv, so the mapping is found without being chosen and
                // the name box is disabled.
                Assert.False(x.Enabled);
                Assert.EndsWith("book.xref", x.Text);
                ui.click(f, "btnldelete_Click");
                f.Close();
            };
            ui.get<TextBox>(mf, "fromfile").Text = csv;
            Assert.Null(ui.error);
            // The mapping file is gone after the delete, yet both rows still import.
            Assert.False(File.Exists(ui.data("xref/book.xref")));
            Assert.Equal(2, mf.fromview.Items.Count);
            mf.Dispose();

            // an empty header cell keeps the columns in place, a short row keeps its values, and
            // a mapping saved on closing still imports
            csv = Path.Combine(ui.home, "two.csv");
            // The first header cell is empty, and the second data row ends after the first name.
            File.WriteAllText(csv, ",First Name,Last Name,Remark\r\n1,Ann,Lee,note\r\n2,Bob\r\n");
            mf = open("Contacts");
            ui.get<TabControl>(mf, "tabControl1").SelectedIndex = 1;
            ui.dialog = f =>
            {
                csvheader ch = (csvheader)f;
                // Enter in the empty name box matches the headers again, once
                ui.call(ch, "xrefname_KeyPress", ch, new KeyPressEventArgs('\r'));
                Assert.Equal(4, ch.localview.Items.Count);
                drop(ch.localview, ch.localview.Items[3], ch.imhview, 23);
                // The name is typed but never saved by a click; closing the form saves the
                // mapping.
                ui.get<ComboBox>(ch, "xrefname").Text = "two";
                ch.Close();
            };
            ui.get<TextBox>(mf, "fromfile").Text = csv;
            Assert.Null(ui.error);
            Assert.True(File.Exists(ui.data("xref/two.xref")));
            // The short row gets its first name alone as the contact name.
            Assert.Equal(new[] { "Ann Lee", "Bob" }, mf.fromview.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("note", mf.fromview.Items[0].SubItems[23].Text);
        }
    }
}
