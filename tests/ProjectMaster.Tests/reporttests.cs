/*
 * Checks the report window, note editing, CSV reading and writing, and paged printing against
 * projects built on disk. The report test steps the type selector through eight types and compares
 * each phase list with an expected one. It then checks the project header row, the date pickers
 * and the chart width. The notes test opens notes from the main window's phase list through nested
 * dialog callbacks and reads the saved notes file back with CsvStream. The print tests count pages
 * through a preview controller, and the last one prints the report to a PDF and reads its text.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    public class reporttests
    {
        static string[] names(ListView lv)
        {
            // Row texts are trimmed before comparison, so spaces around names in the report rows
            // do not matter.
            return lv.Items.Cast<ListViewItem>().Select(i => i.Text.Trim()).ToArray();
        }

        [Fact]
        public void report_lists_the_phases_of_each_type_against_the_date()
        {
            ui.fresh();
            // Alpha gets four phases and Beta one, lying before, across and after the report date
            // set below, so the types select different subsets.
            ui.project("Alpha", "Owner",
                "1:Done,,,,,,,,,,,2026-01-01,2026-01-10,Phase",
                "0:Now,,,,,,,,,,,2026-01-05,2026-02-20,Phase",
                "0:Late,,,,,,,,,,,2026-01-01,2026-01-15,Milestone",
                "0:Later,,,,,,,,,,,2026-03-01,2026-03-10,Phase");
            ui.project("Beta", "Owner",
                "2:Flag,,,,,,,,,,,2026-01-20,2026-02-01,Phase");
            mainform m = ui.start();
            ui.click(m, "titmreport_Click");
            reportform r = mainform.repform;
            r.seldate.Value = new DateTime(2026, 2, 1);
            // want[t] is the list expected for type index t. Each project shows as a "<name>
            // Project" header row before its phases. A type that matches no phase, index 3 here,
            // yields an empty list with no header at all.
            string[][] want = {
                new[] { "local_Alpha Project", "Done", "Now", "Late", "Later", "local_Beta Project", "Flag" },
                new[] { "local_Alpha Project", "Done" },
                new[] { "local_Beta Project", "Flag" },
                new string[0],
                new[] { "local_Beta Project", "Flag" },
                new[] { "local_Alpha Project", "Late" },
                new[] { "local_Alpha Project", "Now", "local_Beta Project", "Flag" },
                new[] { "local_Alpha Project", "Later" } };
            for (int t = 0; t < want.Length; t++)
            {
                r.seltype.SelectedIndex = t;
                ui.click(r, "btngo_Click");
                Assert.Equal(want[t], names(r.phaseview));
            }
            // the header row spans the project: its first start to its last end
            r.seltype.SelectedIndex = 0;
            ui.click(r, "btngo_Click");
            // The header row's start and end span Alpha's earliest start to its latest end, and
            // the last column, 68, is the day count between them. The two middle columns are
            // empty.
            Assert.Equal(new[] { "local_Alpha Project", "", "", "2026-01-01", "2026-03-10", "68" },
                r.phaseview.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
            Assert.Equal(new DateTime(2026, 1, 1), r.dtpstart.Value.Date);
            Assert.Equal(new DateTime(2026, 3, 10), r.dtpend.Value.Date);
            // px/day typed with Enter redraws the chart wider
            int w = r.graphview.Width;
            r.dpx.Text = "40";
            ui.call(r, "dpx_KeyDown", r.dpx, new KeyEventArgs(Keys.Return));
            Assert.True(r.graphview.Width > w);
            r.Close();
        }

        [Fact]
        public void notes_are_edited_saved_as_csv_and_read_back()
        {
            ui.fresh();
            string dir = ui.project("Alpha", "Owner", "0:Design,,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            // _current names local_Alpha, so the main window starts with Alpha's phases shown,
            // which the click on phaseview row 0 below needs.
            File.WriteAllText(ui.data("_current"), "local_Alpha");
            mainform m = ui.start();
            string text = "first, with \"quotes\"\r\nsecond line";
            // This callback handles a noteitemform: it fills the note text, then sends Ctrl+D to
            // its key handler, after which the saved file holds the note.
            ui.dialog = f =>
            {
                noteitemform ni = (noteitemform)f;
                ni.note.Text = text;
                ui.call(ni, "note_KeyDown", ni.note, new KeyEventArgs(Keys.Control | Keys.D));
            };
            // the N column of the phase opens its notes; the new row takes the note
            noteform nf = null;
            // edit keeps that callback, because the next one replaces it and must hand it back for
            // the inner dialog.
            Action<Form> edit = ui.dialog;
            ui.dialog = f =>
            {
                nf = (noteform)f;
                // Restoring edit before noteview_Click is needed: that click opens a noteitemform,
                // which would otherwise reach this same callback and fail the noteform cast.
                ui.dialog = edit;
                // Setting idxs[0] to the last row picks the empty new row, so the click adds a
                // note rather than editing an existing one.
                ui.get<int[]>(nf, "idxs")[0] = nf.noteview.Items.Count - 1;
                ui.click(nf, "noteview_Click");
                ui.click(nf, "save_Click");
            };
            // x = 230 on row 0 falls in the N column, so the click that follows opens the notes of
            // Design.
            ui.call(m, "phaseview_MouseDown", m.phaseview, new MouseEventArgs(MouseButtons.Left, 1, 230, m.phaseview.Items[0].Bounds.Y + 3, 0));
            ui.click(m, "phaseview_Click");
            // The notes file sits in the project folder and is named after the phase.
            string file = dir + "/Design.txt";
            CsvStream cs = new CsvStream();
            cs.setstream(new StringReader(File.ReadAllText(file)));
            // The file is a Date,Notes header followed by one row per note. The note's comma,
            // quotes and CRLF come back intact, and no third row follows.
            Assert.Equal(new[] { "Date", "Notes" }, cs.GetNextRow());
            string[] row = cs.GetNextRow();
            Assert.Equal(text, row[1]);
            Assert.Null(cs.GetNextRow());
            Assert.Equal("N", m.phaseview.Items[0].SubItems[1].Text);
            // reopened: the note and a new row; an edit undone by Clear and a save without a
            // new note leave the file as it was
            string saved = File.ReadAllText(file);
            // Reopened, the view lists the saved note plus one new row, so sals holds two entries.
            nf = new noteform(file);
            Assert.Equal(2, ui.get<System.Collections.ArrayList>(nf, "sals").Count);
            text = "discarded";
            ui.dialog = edit;
            // Editing row 0 adds no row. After refresh_Click and save, the file equals what was
            // saved before.
            ui.get<int[]>(nf, "idxs")[0] = 0;
            ui.click(nf, "noteview_Click");
            Assert.Equal(2, nf.noteview.Items.Count);
            ui.click(nf, "refresh_Click");
            Assert.Equal(2, ui.get<System.Collections.ArrayList>(nf, "sals").Count);
            ui.click(nf, "save_Click");
            Assert.Equal(saved, File.ReadAllText(file));
            // a second note: a click on its row opens it, after the two rows of the first
            text = "later";
            ui.dialog = edit;
            nf = new noteform(file);
            // The first note spans two view rows because its text has two lines, so the new row
            // sits at index 2.
            ui.get<int[]>(nf, "idxs")[0] = 2;
            ui.click(nf, "noteview_Click");
            ui.click(nf, "save_Click");
            nf = new noteform(file);
            string opened = null;
            // This callback only records the opened text and closes the form, so nothing is saved.
            ui.dialog = f => { opened = ((noteitemform)f).note.Text; f.Close(); };
            ui.get<int[]>(nf, "idxs")[0] = 2;
            ui.click(nf, "noteview_Click");
            Assert.Equal("later", opened);
            // read-only users get no new row and cannot edit
            mainform.curperm = 'r';
            nf = new noteform(file);
            Assert.Equal(2, ui.get<System.Collections.ArrayList>(nf, "sals").Count);
            ui.get<int[]>(nf, "idxs")[0] = 0;
            ui.click(nf, "noteview_Click");
            Assert.Equal("", nf.ssubitem.Text);
        }

        [Fact]
        public void csv_fields_keep_commas_quotes_and_line_breaks()
        {
            CsvStream cs = new CsvStream();
            // The input holds a quoted comma, doubled quotes inside quotes, a trailing empty
            // field, a quoted LF and an empty middle field; each row ends in CRLF.
            cs.setstream(new StringReader("a,\"b,c\",\"say \"\"hi\"\"\",\r\n\"x\ny\",,z\r\n"));
            Assert.Equal(new[] { "a", "b,c", "say \"hi\"", "" }, cs.GetNextRow());
            Assert.Equal(new[] { "x\ny", "", "z" }, cs.GetNextRow());
            Assert.Null(cs.GetNextRow());
            ListView lv = new ListView();
            lv.Columns.Add("Name");
            lv.Columns.Add("Note");
            lv.Items.Add(new ListViewItem(new[] { "a \"b\"", "1,2\r\n3" }));
            // putcsv writes the column headers as the first row, then each item. Reading the
            // result back gives the same fields, the CRLF inside a field included.
            cs.setstream(new StringReader(mainform.putcsv(lv, "")));
            Assert.Equal(new[] { "Name", "Note" }, cs.GetNextRow());
            Assert.Equal(new[] { "a \"b\"", "1,2\r\n3" }, cs.GetNextRow());
        }

        static PreviewPageInfo[] pages(print p)
        {
            // A PreviewPrintController makes Print render the pages into memory, so pages can be
            // counted without a printer. A new controller is set on every call, so counts from
            // earlier calls are not added in.
            PreviewPrintController pc = new PreviewPrintController();
            ui.get<PrintDocument>(p, "doc").PrintController = pc;
            p.Print();
            return pc.GetPreviewPageInfo();
        }

        [Fact]
        public void print_pages_rows_with_their_text()
        {
            ui.fresh();
            ui.start();
            ListView lv = new ListView();
            // Twelve columns, one of them zero wide, and 80 rows are enough for at least two pages
            // at ratio 1.
            lv.Columns.Add("Phase", 200);
            lv.Columns.Add("Hidden", 0);
            for (int c = 0; c < 10; c++) lv.Columns.Add("C" + c, 100);
            for (int i = 0; i < 80; i++) lv.Items.Add(new ListViewItem(new[] { "row " + i, "x", "some text" }));
            print p = new print();
            p.PrintableListView();
            p.Title = "Rows";
            p.mainlv = lv;
            int n = pages(p).Length;
            Assert.True(n >= 2);
            // at half size the rows take fewer pages; turned, more
            p.pratio = 0.5;
            Assert.True(pages(p).Length < n);
            p.pratio = 1;
            p.angle = true;
            Assert.True(pages(p).Length > n);
            // the print form refuses a ratio outside 20 - 200 % or not a number
            fprint fp = new fprint(p);
            // Each value is checked on its own, the message text being emptied first: above 200,
            // below 20 and not a number all give the same message.
            foreach (string r in new[] { "300", "10", "abc" })
            {
                ui.messages = "";
                ui.get<TextBox>(fp, "ratio").Text = r;
                ui.click(fp, "btnprint_Click");
                Assert.Contains("Invalid Ratio value!", ui.messages);
            }
        }

        [Fact]
        public void report_prints_its_rows_and_dates_to_the_printer()
        {
            ui.fresh();
            // The name is long enough to be cut inside its cell, which the last two asserts check.
            string name = "Design of the long named part that its cell cuts";
            ui.project("Alpha", "Owner",
                "0:" + name + ",,,,,,,,,,,2026-01-01,2026-01-20,Phase",
                "0:Build,,,,,,,,,,,2026-01-21,2026-03-10,Phase");
            mainform m = ui.start();
            ui.click(m, "titmreport_Click");
            reportform r = mainform.repform;
            r.seldate.Value = new DateTime(2026, 2, 1);
            ui.click(r, "btngo_Click");
            // The PDF is looked for in the PDF folder under HOME. before lists the files already
            // there, so only a new file counts.
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            ui.dialog = f =>
            {
                ui.get<CheckBox>(f, "fitpage").Checked = true;
                ui.click(f, "btnprint_Click");
            };
            ui.click(r, "btnprint_Click");
            string pdf = null;
            // Polls up to 100 times at 200 ms, 20 seconds in all, for a PDF not in before.
            for (int i = 0; i < 100 && pdf == null; i++)
            {
                System.Threading.Thread.Sleep(200);
                pdf = Directory.GetFiles(dir, "*.pdf").Except(before).FirstOrDefault();
            }
            Assert.NotNull(pdf);
            System.Threading.Thread.Sleep(1000);
            // pdftotext -raw with "-" writes the text to standard output. That output is read to
            // the end before WaitForExit, so a full pipe cannot stall the child process.
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-raw \"" + pdf + "\" -")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            File.Delete(pdf);
            // The header prints the period with slashes, while the rows keep the dash form of the
            // dates.
            Assert.Contains("Period: 2026/01/01 - 2026/03/10", text);
            Assert.Contains("local_Alpha Project", text);
            Assert.Contains("Build", text);
            Assert.Contains("2026-01-21", text);
            Assert.Contains("2026-03-10", text);
            // the long name is cut at its cell's edge
            Assert.Contains(name.Substring(0, 12), text);
            Assert.DoesNotContain(name, text);
            r.Close();
        }
    }
}
