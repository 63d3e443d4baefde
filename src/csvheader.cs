/*
 * Lets the user pair the header columns of a CSV file with the program's contact fields, then
 * moves rows through those pairs. One list holds program fields and the other file headers,
 * swapped when reverse is set; each item's hidden third column holds its partner's index in the
 * other list, and drag and drop sets or clears it. Pairs come from an .xref table (getcsvfile) or
 * from matching header names (getcsv). On first close savexref packs them into the -1-terminated
 * arrays csourceform.import and csourceform.local, then copies file rows into fromview (reverse)
 * or fromview rows into csvform.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace ProjectMaster
{
    public partial class csvheader : Form
    {
        /// <summary>
        /// When set, localview lists file headers and imhview program fields, and the transfer
        /// reads file rows; otherwise the roles swap and rows leave fromview.
        /// </summary>
        bool reverse;
        private csvform       csvform = null;
        /// <summary>
        /// Row list read or filled by savexref(false); when null no rows move.
        /// </summary>
        private ListView      fromview;
        /// <summary>
        /// The list holding the file headers; savexref builds the pairs and the saved table from
        /// its items.
        /// </summary>
        private ListView      srcview;
        /// <summary>
        /// Header row of the loaded file; savexref later reuses it for each data row it reads.
        /// </summary>
        private string[]      colrows;
        /// <summary>
        /// Positioned after the header row, so getcsv and savexref read only data rows, and rows
        /// once read are gone until the file is loaded again.
        /// </summary>
        private CsvStream     csv;
        private string        content;
        private bool          done = false;
        private string        svfile;

        public csvheader(bool rev, ListView lv, string fname)
        {
            InitializeComponent();
            reverse = rev;
            fromview = lv;
            svfile = fname;
            // Created now because setxref and getlhdr add columns to its list before it is shown.
            csvform = new csvform(fname);
            if (reverse)
            {
                // Relabels so the first column names file headers and the second the program
                // fields paired with them.
                localview.Columns[1].Text = localview.Columns[0].Text;
                localview.Columns[0].Text = "Import Headers";
                srcview = localview;
                setxref(fname);
            }
            else
            {
                srcview = imhview;
                // Offers every file in xrefpath with .xref removed from its name; the combo box
                // keeps them sorted.
                foreach (FileInfo fi in new DirectoryInfo(mainform.xrefpath).GetFiles())
                    xrefname.Items.Add(fi.Name.Replace(".xref", ""));
                if (File.Exists(fname))
                    setxref(fname);
            }
            // Only a drag that sets or clears a pair enables saving.
            btnsave.Enabled = false;
        }
        public void setxref(string fname)
        {
            // Reads the whole file, takes its first row as the headers and tries to identify them
            // with a saved .xref table.
            content = mainform.getfile(fname);
            csv = new CsvStream();
            csv.setstream(new StringReader(content));
            // A mapping is found only on an exact match. With no match the name stays empty, and
            // selectxref falls back to matching headers by name. An empty file has no headers.
            if ((xrefname.Text = findxref(colrows = csv.GetNextRow() ?? new string[0])) == "")
            {
                mainform.msgi("Cannot find cross reference definition!\r\nUse manual mapping!");
            }
            else
                xrefname.Enabled = false;
            // The file's headers become csvform's columns; getcsvfile later clears and replaces
            // them, getcsv keeps them.
            if (!reverse)
            {
                for (int i = 0; i < colrows.Length; i++)
                    csvform.csvview.Columns.Add(colrows[i]);
            }
            // findxref returns a full path, which sends selectxref down its path branch to
            // getcsvfile.
            selectxref();
        }
        public csvheader(bool rev, string xref)
        {
        }

        /// <summary>
        /// Fills the program-field list from the _projectmaster field file, each item with empty
        /// partner name and index columns, and returns the names uppercased with trailing spaces
        /// removed for matching. The list keeps the original spelling because each item is added
        /// before its array entry changes.
        /// </summary>
        private string[] getlhdr()
        {
            ListViewItem ite;
            string[] thdrs = mainform.getfields(mainform.exepath + "\\_projectmaster");
            // Under reverse the program fields also replace csvform's columns.
            if (reverse && csvform != null)
                csvform.csvview.Columns.Clear();
            for (int i = 0; i < thdrs.Length; i++)
            {
                if (reverse)
                {
                    if (csvform != null)
                        csvform.csvview.Columns.Add(thdrs[i]);
                    ite = imhview.Items.Add(thdrs[i]);
                    ite.SubItems.Add("");
                    ite.SubItems.Add("");
                }
                else
                {
                    ite = localview.Items.Add(thdrs[i]);
                    ite.SubItems.Add("");
                    ite.SubItems.Add("");
                }
                thdrs[i] = thdrs[i].ToUpper().TrimEnd();
            }
            return thdrs;
        }

        /// <summary>
        /// Returns the first .xref file whose entries, after their first comma, equal the headers
        /// in number and order; the entry 3,Email must face the header Email at the same position.
        /// Returns an empty string when none matches.
        /// </summary>
        private string findxref(string[] rows)
        {
            string name;
            string[] colrw;
            int i;
            string[] fileArray = Directory.GetFiles(mainform.xrefpath, "*.xref");
            for (int f = 0; f < fileArray.Length; ++f)
            {
                name = fileArray[f];
                colrw = mainform.getfields(name);
                if (colrw == null || colrw.Length != rows.Length) continue;
                for (i = 0; i < colrw.Length; i++)
                    if (rows[i].CompareTo(colrw[i].Substring(
                        colrw[i].IndexOf(",") + 1)) != 0) break;
                if (i >= colrw.Length)
                    return name;
            }
            return "";
        }
        /// <summary>
        /// Loads a saved table whose lines are index,name as savexref writes them. Each name
        /// becomes a csvform column and a file-header item, and a valid index pairs it with that
        /// program field.
        /// </summary>
        public void getcsvfile(string fname)
        {
            string[] crows;
            int i, k;
            bool xrefIsGood = true;
            if ((crows = mainform.getfields(fname)) == null) return;
            csvform.csvview.Columns.Clear();
            string[] t_hdrs;
            int cc;
            string cr;
            string[] colsp;
            ListViewItem lvi;
            try
            {
                t_hdrs = getlhdr();
                cc = 0;
                for (i = 0; i < crows.Length; i++)
                {
                    cr = crows[i];
                    // A header containing a comma splits into more than two parts, which stops the
                    // load and marks the table bad.
                    colsp = cr.Split(',');
                    if (colsp.Length != 2)
                    {
                        xrefIsGood = false;
                        break;
                    }
                    csvform.csvview.Columns.Add(colsp[1]);
                    if (reverse)
                    {
                        lvi = srcview.Items.Add(colsp[1]);
                        k = (srcview == imhview) ? 2 : 3;
                        try
                        {
                            // An empty index fails to parse and -1 names no item; either throws,
                            // and the catch leaves the header unpaired.
                            k = Convert.ToInt16(colsp[0]);
                            lvi.SubItems.Add(imhview.Items[k].Text);
                            lvi.SubItems.Add(colsp[0]);
                            // i equals this header's localview position because selectxref cleared
                            // the list and each line adds one item.
                            imhview.Items[k].SubItems[2].Text = i.ToString();
                            imhview.Items[k].BackColor = Color.LightGray;
                        }
                        catch
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                        }
                    }
                    else
                    {
                        lvi = srcview.Items.Add(colsp[1]);
                        try
                        {
                            k = Convert.ToInt16(colsp[0]);
                            localview.Items[k].SubItems[1].Text = colsp[1];
                            // FindItemWithText returns null when no item has this text, and the
                            // resulting exception reaches the catch, which leaves the header
                            // unshaded.
                            localview.Items[k].SubItems[2].Text = imhview.FindItemWithText(colsp[1], false, 0, false).Index.ToString();
                        }
                        catch
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                            continue;
                        }
                        lvi.SubItems.Add("");
                        lvi.SubItems.Add(colsp[0]);
                        lvi.BackColor = Color.LightGray;
                    }                    
                }
            }
            catch
            {
                xrefIsGood = false;
            }
            // The format message appears only when csourceform.import has nonzero length and a
            // line was malformed or an exception occurred.
            if ((cc=csourceform.import.Length) > 0)
                if (!xrefIsGood)
                    mainform.msge("Wrong CSV format file!");
        }
        /// <summary>
        /// Pairs each file header with the program field of the same name, ignoring case, when no
        /// table is chosen. Without reverse it then reads the remaining data rows into
        /// mainform.mrgform.fromview.
        /// </summary>
        public void getcsv()
        {
            try
            {
                string[] crows;
                string[] t_hdrs = getlhdr();
                int k;
                string cr;
                // These locals hide the srcview field but point at the same lists it does in both
                // directions.
                ListView srcview, destview;
                if (reverse)
                {
                    srcview = localview;
                    destview = imhview;
                }
                else
                {
                    srcview = imhview;
                    destview = localview;
                }
                int j=0;
                foreach (string cs in colrows)
                {
                    // Empty header cells are listed too, so that list indexes stay file column
                    // indexes. Contains compares item references, so a fresh item never matches.
                    if (cs == null || imhview.Items.Contains(new ListViewItem(cs))) continue;
                    cr = cs;
                    ListViewItem li = srcview.Items.Add(cr);
                    // The header is uppercased but not trimmed, while t_hdrs is both: the header
                    // email matches the field Email with trailing spaces, but the header Email
                    // followed by a space matches nothing.
                    k = getidx(t_hdrs, cs.ToUpper());
                    if (k >= 0)
                        csourceform.local[j++] = k;
                    li.SubItems.Add("");
                    // The hidden column gets the program-field index, -1 when none matched.
                    li.SubItems.Add(k.ToString());
                }
                csourceform.local[j] = -1;

                j = 0;
                foreach (ListViewItem li in srcview.Items)
                {
                    try
                    {
                        k = Convert.ToInt16(li.SubItems[2].Text);
                    }
                    catch
                    {
                        continue;
                    }
                    if (k >= 0)
                    {
                        // destview is the program-field list, in t_hdrs order, so k is a valid
                        // item index.
                        ListViewItem lv = destview.Items[k];
                        if (reverse)
                        {
                            // Under reverse the partner column shows the file header's own text,
                            // equal to the field name apart from case and trailing spaces.
                            li.SubItems[1].Text = li.Text;
                            lv.BackColor = Color.LightGray;
                        }
                        else
                        {
                            li.BackColor = Color.LightGray;
                            lv.SubItems[1].Text = li.Text;
                        }
                        // Both loops skip unmatched headers and walk them in the same order, so
                        // import[n] and local[n] describe the same pair.
                        csourceform.import[j++] = li.Index;
                        lv.SubItems[2].Text = li.Index.ToString();
                    }
                }
                csourceform.import[j] = -1;
                if (!reverse)
                {
                    // lc is the array length, not the pair count; the -1 entry stops the loop
                    // first.
                    int lc = csourceform.import.Length;
                    while ((crows = csv.GetNextRow()) != null)
                    {
                        try
                        {
                            string[] vals = new string[t_hdrs.Length];
                            for (int sj = 0; sj < lc; sj++)
                            {
                                if ((k = csourceform.import[sj]) < 0) break;
                                else if (k < crows.Length)
                                    vals[csourceform.local[sj]] = crows[k];
                            }
                            // A short row leaves its missing columns empty.
                            mainform.mrgform.fromview.Items.Add(new ListViewItem(vals));
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }
            catch
            {
                mainform.msge("Wrong CSV format file!");
            }
        }
        /// <summary>
        /// Returns the first index whose string equals target, case-sensitively, or -1.
        /// </summary>
        public int getidx(string[] arr, string target)
        {
            int cnt = arr.Count();
            for (int i = 0; i < cnt; i++)
                if (String.Compare(arr[i], target) == 0) return i;
            return -1;
        }
        /// <summary>
        /// Only the item text is uppercased, so pattern must already be uppercase to match.
        /// </summary>
        private int getidx(ListView lv, string pattern)
        {
            for (int i = 0; i < lv.Items.Count; i++)
                if (String.Compare(lv.Items[i].Text.ToUpper(), pattern) == 0) return i;
            return -1;
        }

        /// /////////////////////////////////////////////////////////////////////////////////////////
        // Form events
        /// //////////////////////////////////////////////////////////////////////////////////////
        private void save_Click(object sender, EventArgs e)
        {
            // Writes the current pairs to the named .xref file without moving rows.
            savexref(true);
        }

        private void imhview_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The drop handlers read each list's current selection rather than the dragged data.
            imhview.DoDragDrop(imhview.SelectedItems, DragDropEffects.Move);
        }

        private void imhview_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only a drag whose data is a ListView selection, as both ItemDrag handlers
            // produce.
            int len = e.Data.GetFormats().Length - 1;
            for (int i = 0; i <= len; i++)
            {
                if (e.Data.GetFormats()[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// Dropping a paired localview item here unpairs it: its partner, found by name in imhview,
        /// loses its index and grey shading, and both partner columns in localview are cleared.
        /// </summary>
        private void imhview_DragDrop(object sender, DragEventArgs e)
        {
            if (localview.SelectedItems.Count != 1) return;
            ListViewItem si = localview.SelectedItems[0];
            String ch;
            if ((ch = si.SubItems[1].Text) == "") return;
            // Exact text match from the first item, so among duplicate names the first is reset.
            ListViewItem srcitem = imhview.FindItemWithText(ch, false, 0, false);
            if (srcitem == null) return;
            srcitem.SubItems[2].Text = "";
            srcitem.BackColor = Color.White;
            si.SubItems[1].Text = si.SubItems[2].Text = "";
            localview.SelectedItems.Clear();
            btnsave.Enabled = true;
        }

        private void localview_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (localview.SelectedItems.Count != 1) return;
            localview.DoDragDrop(localview.SelectedItems, DragDropEffects.Move);
        }

        private void localview_DragEnter(object sender, DragEventArgs e)
        {
            int len = e.Data.GetFormats().Length - 1;
            for (int i = 0; i <= len; i++)
            {
                if (e.Data.GetFormats()[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        private void localview_DragDrop(object sender, DragEventArgs e)
        {
            // Dropping the selected imhview item on a localview item pairs them both ways and
            // shades the imhview item grey.
            if (imhview.SelectedItems.Count != 1) return;
            String ch;
            // Drop coordinates are in screen space and must be converted before hit-testing.
            Point cp = localview.PointToClient(new Point(e.X, e.Y));
            ListViewItem li = localview.GetItemAt(cp.X, cp.Y);
            // The target must be unpaired: empty, or -1 as getcsv writes for an unmatched header.
            if (li == null || (ch = li.SubItems[2].Text) != "" && ch != "-1") return;
            int j = li.Index;
            ListViewItem si = imhview.SelectedItems[0];
            localview.Items[j].SubItems[1].Text = si.Text;
            localview.Items[j].SubItems[2].Text = si.Index.ToString();
            si.SubItems[2].Text = j.ToString();
            si.BackColor = Color.LightGray;
            imhview.SelectedItems.Clear();
            btnsave.Enabled = true;
        }

        private void csvheader_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the file only when changes are pending, a name is set and the user agrees.
            // Then the first close runs the import or export exactly once.
            if (btnsave.Enabled && xrefname.Text != "" && mainform.msgqsbe(xrefname.Text) == DialogResult.Yes)
                savexref(true);
            // savexref(false) can open csvform modally, so closing waits until that dialog is
            // closed.
            if (!done)
            {
                btnsave.Enabled = false;
                savexref(false);
                done = true;
            }
        }

        // -----------------------------------------------------------------------------------------------------
        // save cross reference table
        // -----------------------------------------------------------------------------------------------------
        private void savexref(bool savefile)
        {
            // Rebuilds the pairs from srcview's hidden index column, then either writes the table
            // (savefile true) or moves rows (false).
            string  temp_str, temp_str2;
            int     i = 0, j;
            string  strtr = "";
            try
            {

                if (reverse)
                {
                    // srcview items are file columns storing program-field indexes, so under
                    // reverse import takes the item position and local the stored index.
                    for (j = 0; j < srcview.Items.Count; j++)
                    {
                        String ch;
                        if ((ch = srcview.Items[j].SubItems[2].Text) == "-1" || string.IsNullOrEmpty(ch)) continue;
                        csourceform.import[i] = j;
                        csourceform.local[i++] = Convert.ToInt16(ch);
                    }
                }
                else
                {
                    // Here the order flips: import gets the stored program-field index and local
                    // the file column position.
                    for (j = 0; j < srcview.Items.Count; j++)
                    {
                        String ch;
                        if ((ch = srcview.Items[j].SubItems[2].Text) == "" || ch == "-1" || string.IsNullOrEmpty(ch)) continue;
                        csourceform.import[i] = Convert.ToInt16(ch);
                        csourceform.local[i++] = j;
                    }
                }
                csourceform.import[i] = csourceform.local[i] = -1;

                if (savefile)
                {
                    for (j = 0; j < srcview.Items.Count; j++)
                    {
                        // Each line is partnerIndex,headerText; an unpaired header gives a line
                        // such as ,Fax or -1,Fax, which getcsvfile later leaves unpaired.
                        strtr = strtr + srcview.Items[j].SubItems[2].Text + "," + srcview.Items[j].Text + System.Environment.NewLine ;
                    }
                    // The final newline is cut off; with no items the Substring length is negative
                    // and the outer catch reports it.
                    mainform.savefile(getfname(), strtr.Substring(0, strtr.Length - System.Environment.NewLine.Length));
                    btnsave.Enabled = false;
                    return;
                }
                else if (fromview != null)
                {
                    // A row holds one value per program field (import) or per file column
                    // (export); imhview lists those in both directions.
                    int lc = imhview.Items.Count;
                    // With no pairs nothing moves, and the return skips the log line.
                    if (csourceform.import[0] < 0) return;
                    if (reverse)
                    {
                        while ((colrows = csv.GetNextRow()) != null)
                        {
                            string[] vals = new string[lc];
                            try
                            {
                                for (j = 0; j < lc; j++)
                                {
                                    // Each pair copies the file cell at import[j] into the
                                    // program-field slot local[j]; a column beyond this row stays
                                    // empty.
                                    if ((i = csourceform.local[j]) < 0) break;
                                    else if (csourceform.import[j] < colrows.Length) vals[i] = colrows[csourceform.import[j]];
                                }
                            }
                            catch
                            {
                                continue;
                            }
                            // An empty vals[0] is built from the next three with single spaces
                            // between non-empty parts: Ann, empty, Lee gives Ann Lee. Fewer than
                            // four program fields makes this throw, and the outer catch ends the
                            // transfer.
                            temp_str = (string.IsNullOrEmpty(vals[2]) ? "":" ");
                            temp_str2 = (string.IsNullOrEmpty(vals[3]) ? "":" ");
                            if (string.IsNullOrEmpty(vals[0]))
                                vals[0] = vals[1] + temp_str + vals[2] + temp_str2 + vals[3];
                            try
                            {
                                fromview.Items.Add(new ListViewItem(vals));
                            }
                            catch
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            foreach(ListViewItem li in fromview.Items)
                            {
                                // Each row has one slot per file column; a pair copies subitem
                                // import[j] of the program row into slot local[j].
                                string[] vals = new string[lc];
                                for (j = 0; j < lc; j++)
                                {
                                    if ((i = csourceform.import[j]) < 0) break;
                                    else if (i < li.SubItems.Count)
                                       vals[csourceform.local[j]] = li.SubItems[i].Text;
                                }
                                try
                                {
                                    csvform.csvview.Items.Add(new ListViewItem(vals));
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                        }
                        catch
                        {
                        }
                        // An error in the loop drops the remaining rows, but csvform is still
                        // shown.
                        if (csvform != null)
                        {
                            // The title keeps only the file name: dir\a.csv gives Export Contacts
                            // to a.csv.
                            csvform.Text = "Export Contacts to " + svfile.Substring(svfile.LastIndexOf("\\") + 1);
                            csvform.ShowDialog();
                        }
                    }
                }
            }
            catch
            {
                // Any error ends the save or transfer with one generic message.
                mainform.msgewe("");
            }
            // Reached after a transfer or a caught error, not after a file save or an empty
            // transfer, which return earlier.
            mainform.log.LogInfo(0, "Save new CSV cross-reference table to " + xrefname.Text);
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// An empty name gives an empty path; a name with a backslash or .xref is used as is;
        /// otherwise work becomes xrefpath\work.xref.
        /// </summary>
        private String getfname()
        {
            if (xrefname.Text == "") return "";
            else if (xrefname.Text.Contains("\\") || xrefname.Text.Contains(".xref")) return xrefname.Text;
            else return mainform.xrefpath + "\\" + xrefname.Text + ".xref";
        }

        private void xrefname_TextChanged(object sender, EventArgs e)
        {
            selectxref();
        }
        /// <summary>
        /// Reloads both lists from the current name: an empty name pairs by header name, a path to
        /// a .csv file loads that file as new data and pairs by name, and any other name or path is
        /// opened as an .xref table.
        /// </summary>
        private void selectxref()
        {
            if (xrefname.Text == "")
            {
                if (colrows != null)
                {
                    // getcsv adds rows without clearing.
                    localview.Items.Clear();
                    imhview.Items.Clear();
                    getcsv();
                }
            }
            else
            {
                localview.Items.Clear();
                imhview.Items.Clear();
                string path;
                    
                if (xrefname.Text.Contains("\\"))
                {
                    if (xrefname.Text.Contains(".csv"))
                    {
                        if (File.Exists(xrefname.Text))
                        {
                            content = mainform.getfile(xrefname.Text);
                            csv = new CsvStream();
                            csv.setstream(new StringReader(content));
                            // The new file replaces the data stream; an empty file is rejected
                            // before any pairing.
                            if ((colrows = csv.GetNextRow()) == null)
                            {
                                mainform.msge("Invalid CSV file format!");
                                return;
                            }
                            getcsv();
                        }
                        else
                            mainform.msgefe(xrefname.Text);
                        return;
                    }
                    path = xrefname.Text;
                }
                else
                {
                    string xref = xrefname.Text;
                    if (!xrefname.Text.Contains(".xref")) xref += ".xref";
                    path = mainform.xrefpath + "\\" + xref;
                }
                if (!File.Exists(path))
                {
                    // A missing table is reported and the lists stay empty.
                    mainform.msgefe(xrefname.Text);
                }
                else
                    getcsvfile(path);
            }
        }
        /// <summary>
        /// Picks a .csv or .xref file, starting in xrefpath, and loads it through selectxref like a
        /// typed path.
        /// </summary>
        private void label12_Click(object sender, EventArgs e)
        {
            ofdxref.InitialDirectory = mainform.xrefpath;
            ofdxref.Filter = "CSV (*.csv)|*.csv; *.xref";
            if (ofdxref.ShowDialog() == DialogResult.OK)
            {
                if (ofdxref.FileName != "")
                {
                    xrefname.Text = ofdxref.FileName;
                    selectxref();
                }
            }
        }

        private void btnldelete_Click(object sender, EventArgs e)
        {
            // Resolves the name as the save does, so it deletes the table a save would write;
            // failures are only logged.
            string pname = getfname();
            try
            {
                if (File.Exists(pname))
                {
                    if (mainform.msgqdel(xrefname.Text) == DialogResult.Yes)
                    {
                        File.Delete(pname);
                        mainform.log.LogInfo(0, "Delete " + xrefname.Text + " CSV cross reference table");
                    }
                }
            }
            catch (Exception me)
            {
                mainform.log.LogInfo(0, me.Message);
            }
       }

        private void xrefname_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                selectxref();
        }
    }
}
