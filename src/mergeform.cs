/*
 * Merges Aliases, Contacts or Project data from a source into a target project, using two lists:
 * fromview holds the source rows and toview the target rows. Picking a target in toproj runs
 * settoenv, which resolves topath and has settoview load the target through getalias, getcontacts
 * or getproject. A source set through fromproj or the file dialog lands in fromfile, and its
 * change runs fromfilechanged to fill fromview. Rows move across with btnuto_Click or up_Click,
 * and saveinfo writes toview back to the target's file. btnsave.Enabled doubles as the
 * unsaved-changes flag read on close and on target switch, and colcount, set when columns are
 * built, is what the row loaders check against.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ProjectMaster
{
    public class mergeform : Form
    {
        /// <summary>
        /// Target project looked up by name; null when the name is "My" or is not a listed project.
        /// </summary>
        private mainform.ProjectInfo top;
        private mainform.ProjectInfo fromp;
        /// <summary>
        /// Target folder, ending in a backslash, that saveinfo writes the data file into.
        /// </summary>
        private string topath;
        /// <summary>
        /// Target name that settoenv last loaded; dotoenv saves pending rows under it before
        /// switching.
        /// </summary>
        private string toname = "";
        private csvheader chform;
        public Label btnsave;
        private Label btndelete;
        private Label btnto;
        private Label title;
        private Label label12;
        private Label label1;
        private OpenFileDialog ofdfrom;
        public ComboBox type;
        private Label btnclose;
        private Label btnuto;
        private TextBox fromfile;
        public ListView fromview;
        public ComboBox toproj;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        public ComboBox fromproj;
        private Label title2;
        public ListView toview;
        /// <summary>
        /// Expected column count, set by fillcol or getalias and compared by fillitems and fillcsv.
        /// </summary>
        private int colcount = 0;
        /// <summary>
        /// Set by the Yes/No merge in up_Click and never cleared in this form.
        /// </summary>
        public bool HasChanges = false;
        private IContainer components = null;
        
        /// <summary>
        /// Only projects with permission 'o' join "My" as source or target choices. The target
        /// starts as the current project. No type is picked yet, so type.Text[0] throws inside
        /// settoview and its catch swallows it, leaving no rows. The buttons are disabled
        /// afterwards because settoview enables btndelete.
        /// </summary>
        public mergeform()
        {
            InitializeComponent();

            foreach (mainform.ProjectInfo p in mainform.projects)
            {
                if (p.permission == 'o') { fromproj.Items.Add(p.name); toproj.Items.Add(p.name); }
            }
            string pname = mainform.curproject;
            
            settoenv(pname);
            btndelete.Enabled = btnsave.Enabled = false;
        }

        /// <summary>
        /// A new type reloads the target with columns reset, which also clears the source list and
        /// its columns.
        /// </summary>
        private void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] lines = new string[] { };

            title.Text = title2.Text = type.Text;
            settoview();
        }

        /// <summary>
        /// Browse icon; setting fromfile.Text below runs fromfile_TextChanged, which loads the
        /// chosen file.
        /// </summary>
        private void label12_Click(object sender, EventArgs e)
        {
            if (type.Text == "")
            {
                mainform.msge("You need to select type first!");
                return;
            }
            ofdfrom.InitialDirectory = mainform.csrcpath;
            ofdfrom.Filter = "CSV (*.csv) | *.csv; *.xref";
            if (ofdfrom.ShowDialog() != DialogResult.OK) return;
            fromfile.Text = ofdfrom.FileName;
        }

        /// <summary>
        /// The Local tab (index 0) reads the file directly; the External tab sends Contacts through
        /// the csvheader dialog.
        /// </summary>
        private void fromfile_TextChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 0) fromfilechanged(true); else fromfilechanged(false);
        }

        /// <summary>
        /// Moves every source row whose name is not found in toview; rows matching a target name
        /// stay in fromview. After a move btnuto stays disabled until fromfilechanged loads a
        /// source again.
        /// </summary>
        private void btnuto_Click(object sender, EventArgs e)
        {
            // take all from.
           int count=0;
            // A copy of the rows is walked, since moved rows leave fromview.
            foreach (ListViewItem i in new System.Collections.ArrayList(fromview.Items))
            {
                // Only a target with the same name counts as present, so its row is skipped.
                if ((toview.Items.Count<=0)||(toview.FindItemWithText(i.Text,false,0,false)==null))
                {
                    fromview.Items.Remove(i);
                    toview.Items.Add(i);
                    count++;
                }
            }
            string msg;
            if (count>0)
            {
                msg = "Merge " + count + " " + type.Text + " entries to current " + type.Text + "!";
            mainform.msgi(msg);
            mainform.log.LogDebug(0, msg);
            btnuto.Enabled = false;
            btnsave.Enabled = true;
            }
            else
            {
                mainform.msgi("No uniq record!");
            }
        }

        /// <summary>
        /// Merges the selected source rows one at a time. A row whose trimmed name has no target
        /// match moves across. A row with a match and the same column count, whose non-empty fields
        /// from column 1 on all equal the target's, adds nothing and is just dropped: source
        /// ("bob","","x") against target ("bob","y","x") is dropped. Other matches are conflicts:
        /// Contacts open mergeselform, and the other types ask Yes/No/Cancel.
        /// </summary>
        private void up_Click(object sender, EventArgs e)
        {
            // take selected from  only            
           if (fromview.SelectedItems.Count <= 0)
            {
                mainform.msgi("Need to select at least one item!");
                return;
            }
            
            mergeselform mform;
            ListViewItem tempi=null;
            
                bool rr;
                int i;
            DialogResult result;
            ListViewItem pfrom;
            ListViewItem pto;
            
            foreach (ListViewItem curitem in new System.Collections.ArrayList(fromview.SelectedItems))
            {
                // Field comparison starts after column 0, the name. When the loop breaks, i keeps
                // the first differing column, and the copy below starts there; with unequal column
                // counts i stays 1.
                i = 1;
                if ((toview.Items.Count>0)&&((tempi=toview.FindItemWithText(curitem.Text.TrimEnd(), false, 0, false))!=null)&&(curitem.SubItems.Count==tempi.SubItems.Count))
                {
                    rr=true;
                    for (;i<curitem.SubItems.Count;i++)
                    {
                        if (((curitem.SubItems[i].Text != tempi.SubItems[i].Text))&&(curitem.SubItems[i].Text!=""))
                        {
                            rr = false;
                            break;
                        }
                        
                    }
                }
                else rr = false;

                if (rr==true) 
                { 
                    fromview.Items.Remove(curitem); 
                }
                else
                {
                    if (tempi == null)
                    {
                        fromview.Items.Remove(curitem);
                        toview.Items.Add(curitem);
                        btnsave.Enabled = true;
                    }
                    else
                    {
                        if (type.Text[0] == 'C')
                        {
                            mform = new mergeselform(curitem, tempi, toproj.Text, this);
                            mform.ShowDialog();
                        }
                        else
                        {
                             pfrom = curitem;
                             pto = tempi;
                             result = mainform
                                .msgq3(curitem.Text + " Entry:" + Environment.NewLine + "Click [ Yes ] from value overwrite current value" + Environment.NewLine + "Click [ No  ] current value stays" + Environment.NewLine + "Click [ Cancel ] ignore entry");
                             if (result == DialogResult.Cancel) 
                            {
                                continue;
                            }
                            // With No the direction is swapped: the target row's non-empty fields
                            // are copied into the source row, which then leaves fromview, so the
                            // target keeps its values.
                            if (result != DialogResult.Yes)
                            {
                                pfrom = tempi;
                                pto = curitem;
                            }
                            HasChanges = true;
                            // Only non-empty fields that both rows have are copied, so a blank value
                            // never clears an existing one.
                            for (int j = i; j < curitem.SubItems.Count && j < tempi.SubItems.Count; j++) if (pfrom.SubItems[j].Text!="") pto.SubItems[j].Text = pfrom.SubItems[j].Text;
                        }

                        // HasChanges is public and is never reset here; once it is true, each
                        // later conflicting row also leaves fromview.
                        if (HasChanges == true)
                        {
                            fromview.Items.Remove(curitem);
                            btnsave.Enabled = true;
                        }
                    }
                }
                
            }            
        }

        /// <summary>
        /// Key char 1 is Ctrl+A, which selects all rows.
        /// </summary>
        private void fromview_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar==1) mainform.selectall(fromview);
        }

        /// <summary>
        /// saveinfo clears btnsave.Enabled when it runs to the end, so the close handler does not
        /// ask again; an early return leaves it set, and closing then asks.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            saveinfo();
            this.Close();
        }

        /// <summary>
        /// Save is enabled only when delselection returns true.
        /// </summary>
        private void delete_Click(object sender, EventArgs e)
        {
            if (mainform.delselection(toview)) btnsave.Enabled = true;
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// An enabled save button means unsaved rows, so the user is asked once more before the
        /// form goes. Clearing mainform.mrgform drops the main form's reference to this dialog.
        /// </summary>
        private void mergeform_FormClosed(object sender, FormClosedEventArgs e)
        {
            // save if changed
            if ((btnsave.Enabled==true)&&(mainform.msgqsbe(type.Text) == DialogResult.Yes))
            {
                saveinfo();
            }
            mainform.mrgform = null;
        }

        /// <summary>
        /// Aliases use two columns. Each target line is split on every ':', so "bob:ann,joe" gives
        /// the row ("bob","ann,joe").
        /// </summary>
        private void getalias()
        {
            if (mainform.cform != null)
            {
                mainform.msge("You need to close Contact form first!");
                return;
            } 
            // A new target gets the two columns afresh.
            toview.Columns.Clear();
            fromview.Columns.Clear();
            toview.Columns.Add("Name");
            fromview.Columns.Add("Name");
            toview.Columns.Add("Contacts");
            fromview.Columns.Add("Contacts");
            toview.Columns[1].Width=fromview.Columns[1].Width = 300;
            colcount = 2;
            fillitems(toview, mainform.getfields(topath + "_aliases", false), ':');
        }

        /// <summary>
        /// The column widths below need at least 24 columns; with fewer, the index throws and
        /// settoview's catch ends the load. Columns 1 to 3 are hidden with width 0 in both lists.
        /// </summary>
        private void getcontacts()
        {
            if (mainform.cform != null)
            {
                mainform.msge("You need to close Contact form first!");
                return;
            }
            string content;
            // A target without contacts still gets the contact fields as its columns, so rows can
            // be merged into it.
            if ((content=mainform.getfile(topath + "_contacts", false))!="") fillcsv(toview,content);
            else if (toview.Columns.Count<=0) fillcol(mainform.getfields(mainform.exepath+"\\_projectmaster"));
            toview.Columns[1].Width = fromview.Columns[1].Width = toview.Columns[2].Width = fromview.Columns[2].Width = toview.Columns[3].Width = fromview.Columns[3].Width = 0;
            toview.Columns[18].Width = fromview.Columns[18].Width = toview.Columns[23].Width = fromview.Columns[23].Width = 20;
        }

        /// <summary>
        /// The 14 project columns are built only when resetcol is true; when the target switches
        /// with resetfrom false, the current columns are kept. Rows are split on ','.
        /// </summary>
        private void getproject(bool resetcol)
        {
            if (mainform.pform != null)
            {
                mainform.msge("You need to close Project form first!");
                return;
            }
            string[] cols=null;
 
            if (resetcol)
            {
                cols = new string[] { "Phase Name", "Mail From", "Mail To", "Mail CC", "Reminder", "Template", "Mail URL", "User", "Password", 
                                 "Mail Folder", "Data Folder", "Start Date", "End Date", "Type" };
                fillcol(cols);
            }    
            
            fillitems(toview,mainform.getfields(topath + "_project", false), ',');
        }

        /// <summary>
        /// Adds each name to both lists at width 60 and leaves colcount at the number added, 14 for
        /// the project columns. An exception stops the loop with colcount at the index reached.
        /// </summary>
        private void fillcol(string[] cols)
        {
             try{
                 for (colcount=0;colcount<cols.Length;colcount++ )
                 {
                     toview.Columns.Add(cols[colcount]);
                     fromview.Columns.Add(cols[colcount]);                     
                     toview.Columns[colcount].Width = fromview.Columns[colcount].Width = 60;
                 }
                   
             }
             catch { }
        }

 
        /// <summary>
        /// The first CSV row is a header; it is read but not shown. Columns come from the
        /// _projectmaster field list, and only when lv has none. Empty content returns before any
        /// row is added. The first data row fixes fcount: shorter later rows are padded with "" up
        /// to it (fcount 5, so a 3-field row gets 2 blanks), and longer ones are kept.
        /// </summary>
        private void fillcsv(ListView lv,string content)
        {
            string[] cols = new string[] { };
            string[] curcols = new string[] { };
            
            CsvStream cs = new CsvStream();
            StringReader sr = new StringReader(content);
                    cs.setstream(sr);

                    if ((curcols = cs.GetNextRow()) != null)
                    {
                        cols = mainform.getfields(mainform.exepath+"\\"+"_projectmaster");
                        if (lv.Columns.Count<=0) fillcol(cols);
                    }
                    else return;
                    
                    int fcount = -1;
                    while ((curcols = cs.GetNextRow()) != null)
                    {
                        ListViewItem i = lv.Items.Add(new ListViewItem(curcols));
                        if (fcount<0) fcount=curcols.Length; else if (curcols.Length!=fcount)
                        {
                            for (int j=0;j>=0&&j<fcount-curcols.Length;j++) i.SubItems.Add("");
                        }
                    }
                    // fcount stays -1 when only the header exists, so a header-only file also
                    // warns; any mismatch disables the move buttons.
                    if (fcount != colcount)
                    {
                        mainform.msgw("Bad From file format!!");
                        btnto.Enabled=btnuto.Enabled=false;

                    }
            
        }
    
        /// <summary>
        /// Splits each line on del into a row. Only the last line's field count is compared with
        /// colcount: an alias file ending in "bob" (1 field, colcount 2) warns. So does an empty
        /// lines array, which leaves cols empty.
        /// </summary>
        private void fillitems(ListView lv, string[] lines, char del)
        {
            string[] cols = new string[] { };
            for (int i = 0; i < lines.Length; i++)
            {
                cols = lines[i].Split(del);
                lv.Items.Add(new ListViewItem(cols));
            }
            if (cols.Length<colcount)
            {
                mainform.msgw("Bad From file format!!");
                btnuto.Enabled = btnto.Enabled = false;
            }
        }

        /// <summary>
        /// Writes toview into the target folder, under a file chosen by the type's first letter,
        /// and asks before replacing an existing file. Refusing returns with btnsave still enabled.
        /// </summary>
        private void saveinfo()
        {
            string content = "";
            string fn;
            ListViewItem i;
            string t;
            // With no type chosen there is nothing to save.
            if (type.Text == "") return;
            // top must be resolved to checkt dir existance
            if (toproj.Text == "" || toproj.Text == "My")
            {
                topath = mainform.datapath + @"\";
            }
            else
            {
                // A listed project keeps its own folder, as in settoenv.
                top = mainform.getproj(toproj.Text);
                // An unlisted name gets a folder under projpath, created here if missing; failing
                // to create it ends the save.
                topath = t = (top == null ? mainform.projpath + @"\" + toproj.Text : top.path) + @"\";
                if (!Directory.Exists(t))
                {
                    try
                    {
                        mainform.log.LogInfo(0, "Create new project path - " + topath);
                        Directory.CreateDirectory(topath);
                    }
                    catch
                    {
                        mainform.msge("Cannot create " + toproj.Text + " project! Project not saved!");
                        return;
                    }
                }
            }
            
            
            switch (type.Text[0])
            {
                case 'A':
                    fn = topath + @"_aliases";
                    if ((File.Exists(fn))&&(mainform.msgqsbe(type.Text) != DialogResult.Yes)) return;
                    foreach (object o in toview.Items)
                    {
                        i = (ListViewItem)o;
                        t = content;
                        // Writes aliases as name:contacts, one per line. Only columns 0 and 1 are
                        // saved; a row from a line without a colon has no contacts.
                        content = t + i.Text + ":" + (i.SubItems.Count > 1 ? i.SubItems[1].Text : "") + Environment.NewLine;
                    }
                    mainform.savefile(fn, content);
                    // Refreshes the main form's alias list from the file just written.
                    mainform.aliases = mainform.getfields(fn, false);
                    break;
                case 'C':
                    fn = topath + @"_contacts";
                    if ((File.Exists(fn)) && (mainform.msgqsbe(type.Text) != DialogResult.Yes)) return;
                    // putcsv builds the CSV text from toview's rows.
                    content = mainform.putcsv(toview, "");
                    mainform.savefile(fn, content); 
                    break;
                // Each row's fields are joined with commas, so ("Phase1","a","b") becomes
                // "Phase1,a,b", and the last line's trailing newline is cut. Saving also writes a
                // _permission file naming the current login as Owner, adds the name to the main
                // form's project list, and reloads phases and projects.
                case 'P':
                    fn = topath + @"_project";
                    if ((File.Exists(fn)) && (mainform.msgqsbe(type.Text) != DialogResult.Yes)) return;
                    string line;
                    foreach (object o in toview.Items)
                    {
                        i = (ListViewItem)o;
                        line = "";
                        foreach (ListViewItem.ListViewSubItem j in i.SubItems) line += j.Text + ",";
                        content += line.Substring(0, line.Length - 1) + Environment.NewLine;
                    }
                    if (content.Length >= Environment.NewLine.Length)
                        content = content.Substring(0, content.Length - Environment.NewLine.Length);
                    mainform.savefile(fn, content);
                    mainform.savefile(topath + "_permission", mainform.login + ",Owner");
                    if (!mainform.mform.projname.Items.Contains(toproj.Text)) 
                        mainform.mform.projname.Items.Add(toproj.Text);
                    mainform.phases = mainform.getfields(fn, false);
                    mainform.getprojects(null);                    
                    break;
                case 'B':
                    break;

            }
            // The log names the selected tab, Local or External, as the source.
            mainform.log.LogInfo(0, "Save merged " + type.Text + " from " + tabControl1.TabPages[tabControl1.SelectedIndex].Text + " to " + toproj.Text);
            btnsave.Enabled = false;

        }

        /// <summary>
        /// Returns true only for arrays of equal length with equal elements in order; a null
        /// argument throws inside the try and gives false.
        /// </summary>
        private bool comparearr(string[] a, string[] a2)
        {
            try
            {
                if (a.Length != a2.Length) return false;
                for (int i = 0; i < a.Length; i++) if (a[i] != a2[i]) return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the source path from the project folder and the type in lower case, so "Contacts"
        /// gives folder\_contacts. Setting fromfile.Text loads it through fromfile_TextChanged. The
        /// local topath here shadows the field.
        /// </summary>
        private void fromproj_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fromproj.Text == "") return;
            string topath;
            if ((fromp = mainform.getproj(fromproj.Text))==null) topath = mainform.datapath; else topath = fromp.path;
            fromfile.Text = topath + "\\_" + type.Text.ToLower();
        }

        private void settoenv(string pname)
        {
            settoenv(pname, true);
        }

        /// <summary>
        /// When resetfrom is false, the combo text is left as typed. A name not in the project list
        /// gets a new folder under projpath; if creating it fails, the target falls back to "My"
        /// and datapath.
        /// </summary>
        private void settoenv(string pname, bool resetfrom)
        {
            // top need to account to My
            if (pname == "" || pname=="My") 
            {
                if (resetfrom) toproj.Text = "My";
                topath = mainform.datapath + @"\";
                }
                else
                {
                    if ((top = mainform.getproj(pname)) == null)
                    {
                        try
                        {
                            Directory.CreateDirectory(topath = mainform.projpath + @"\" + pname + @"\");
                            toproj.Text = pname;
                        }
                        catch
                        {
                            mainform.msgecreate(pname);
                            topath = mainform.datapath + @"\";
                            toproj.Text = "My";
                        }

                    }
                    else
                    {
                        if (resetfrom) toproj.Text = pname;
                        topath = top.path + @"\";
                    }
                }
            settoview(resetfrom);
            toname = toproj.Text;
        }

        private void settoview()
        {
            settoview(true);
        }

        /// <summary>
        /// Target rows are always cleared; with resetfrom, both lists' columns and the source rows
        /// are cleared too. Any exception from a loader is swallowed, including type.Text[0] on an
        /// empty type, and whatever was loaded so far stays.
        /// </summary>
        private void settoview(bool resetfrom)
        {
            toview.Items.Clear();
            // my columns contact and aliases
            if (resetfrom)
            {
                toview.Columns.Clear();
                fromview.Columns.Clear();
                fromview.Items.Clear();
            }
        
            try
            {
            switch (type.Text[0])
                {
                    case 'A':
                        getalias();
                        break;
                    case 'C':
                        getcontacts();
                        break;
                    case 'P':
                        getproject(resetfrom);
                        break;
                    case 'B':
                        break;

                }
            }
            catch { }
        
            btndelete.Enabled = true;
        }

        /// <summary>
        /// A null field list from getfields leaves the current source rows in place. External
        /// Contacts open csvheader, which gets fromview and the file name from getfname to fill the
        /// list. Both move buttons are enabled afterwards.
        /// </summary>
        private void fromfilechanged(bool local)
        {
            string[] cols = mainform.getfields(fromfile.Text, false);
            if (cols == null) return;
            fromview.Items.Clear();
            string[] curcols = new string[] { };
            switch (type.Text[0])
                {
                    case 'A':
                        fillitems(fromview, mainform.getfields(fromfile.Text, false), ':');
                        break;
                    case 'C':
                        if (local)
                            fillcsv(fromview, mainform.getfile(fromfile.Text,false));
                        else
                        {
                            chform = mainform.chform = new csvheader(true, fromview, getfname());
                            chform.ShowDialog();
                        }
                            break;
                    case 'P':
                        fillitems(fromview, mainform.getfields(fromfile.Text, false), ',');
                        break;
                    case 'B':
                        break;

                }
            btnuto.Enabled = btnto.Enabled = true;
        }


        private void toview_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 1) mainform.selectall(toview);
        }

        /// <summary>
        /// Any key marks the target as changed; Ctrl+A (char 1) loads the typed target name.
        /// </summary>
        private void toproj_KeyPress(object sender, KeyPressEventArgs e)
        {
            btnsave.Enabled = true;
            if (e.KeyChar==1) dotoenv();
        }

        /// <summary>
        /// A bare name is looked up in csrcpath as a .csv file, so "team" becomes
        /// csrcpath\team.csv. Text with a backslash or ".csv" is used as it stands.
        /// </summary>
        private string getfname()
        {
            if (fromfile.Text == "") return "";
            if ((fromfile.Text.Contains(@"\")) || (fromfile.Text.Contains(@".csv"))) return fromfile.Text;
            return mainform.csrcpath + @"\" + fromfile.Text + @".csv";
        }

        /// <summary>
        /// Switching keeps the source list and its columns, since settoenv gets resetfrom false.
        /// </summary>
        private void dotoenv()
        {
            if (type.Text == "") return;
            // Pending changes are saved to the old target (toname, as settoenv last set it) before
            // the view switches to the new one. The box shows that name meanwhile, without raising
            // its change event; a No drops them.
            if (btnsave.Enabled)
            {
                string nt = toproj.Text;
                toproj.SelectedIndexChanged -= toproj_SelectedIndexChanged;
                toproj.Text = toname;
                saveinfo();
                toproj.Text = nt;
                toproj.SelectedIndexChanged += toproj_SelectedIndexChanged;
                btnsave.Enabled = false;
            }
            settoenv(toproj.Text, false);
        }

        private void toproj_SelectedIndexChanged(object sender, EventArgs e)
        {
            dotoenv();
        }

        /// <summary>
        /// Only Contacts can use the External tab; for any other type, or none, the selection snaps
        /// back to Local.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((type.Text == "" || type.Text[0] != 'C') && tabControl1.SelectedIndex == 1) tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Disposes the designer container when it exists, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Image Labels act as buttons: btnto runs up_Click and label12 opens the file dialog. The
        /// type list offers Aliases, Contacts and Project.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(mergeform));
            this.btnsave = new Label();
            this.btndelete = new Label();
            this.btnto = new Label();
            this.title = new Label();
            this.label12 = new Label();
            this.label1 = new Label();
            this.ofdfrom = new OpenFileDialog();
            this.type = new ComboBox();
            this.btnclose = new Label();
            this.btnuto = new Label();
            this.toview = new ListView();
            this.fromview = new ListView();
            this.fromfile = new TextBox();
            this.toproj = new ComboBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.fromproj = new ComboBox();
            this.title2 = new Label();
            this.tabPage2 = new TabPage();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnsave
            // 
            this.btnsave.Image = ((Image)(resources.GetObject("btnsave.Image")));
            this.btnsave.Location = new Point(838, 259);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new Size(33, 47);
            this.btnsave.TabIndex = 63;
            this.btnsave.Click += new EventHandler(this.btnsave_Click);
            // 
            // btndelete
            // 
            this.btndelete.Image = ((Image)(resources.GetObject("btndelete.Image")));
            this.btndelete.Location = new Point(841, 206);
            this.btndelete.Name = "btndelete";
            this.btndelete.Size = new Size(26, 25);
            this.btndelete.TabIndex = 62;
            this.btndelete.Click += new EventHandler(this.delete_Click);
            // 
            // btnto
            // 
            this.btnto.Image = ((Image)(resources.GetObject("btnto.Image")));
            this.btnto.Location = new Point(401, 258);
            this.btnto.Name = "btnto";
            this.btnto.Size = new Size(26, 25);
            this.btnto.TabIndex = 65;
            this.btnto.Click += new EventHandler(this.up_Click);
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.Font = new Font("PMingLiU", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.title.Location = new Point(656, 21);
            this.title.Name = "title";
            this.title.Size = new Size(0, 13);
            this.title.TabIndex = 66;
            // 
            // label12
            // 
            this.label12.Image = global::ProjectMaster.Properties.Resources.opendir32;
            this.label12.Location = new Point(166, -2);
            this.label12.Name = "label12";
            this.label12.Size = new Size(40, 38);
            this.label12.TabIndex = 69;
            this.label12.Click += new EventHandler(this.label12_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new Point(124, 37);
            this.label1.Name = "label1";
            this.label1.Size = new Size(34, 12);
            this.label1.TabIndex = 68;
            this.label1.Text = "From";
            // 
            // type
            // 
            this.type.FormattingEnabled = true;
            this.type.Items.AddRange(new object[] {
            "Aliases",
            "Contacts",
            "Project"});
            this.type.Location = new Point(30, 33);
            this.type.Name = "type";
            this.type.Size = new Size(83, 21);
            this.type.TabIndex = 70;
            this.type.SelectedIndexChanged += new EventHandler(this.type_SelectedIndexChanged);
            // 
            // btnclose
            // 
            this.btnclose.Image = ((Image)(resources.GetObject("btnclose.Image")));
            this.btnclose.Location = new Point(374, 463);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new Size(74, 41);
            this.btnclose.TabIndex = 71;
            this.btnclose.Click += new EventHandler(this.btnclose_Click);
            // 
            // btnuto
            // 
            this.btnuto.Image = ((Image)(resources.GetObject("btnuto.Image")));
            this.btnuto.Location = new Point(401, 210);
            this.btnuto.Name = "btnuto";
            this.btnuto.Size = new Size(26, 25);
            this.btnuto.TabIndex = 72;
            this.btnuto.Click += new EventHandler(this.btnuto_Click);
            // 
            // toview
            // 
            this.toview.FullRowSelect = true;
            this.toview.GridLines = true;
            this.toview.Location = new Point(445, 54);
            this.toview.Name = "toview";
            this.toview.Size = new Size(375, 393);
            this.toview.TabIndex = 75;
            this.toview.UseCompatibleStateImageBehavior = false;
            this.toview.View = View.Details;
            this.toview.KeyPress += new KeyPressEventHandler(this.toview_KeyPress);
            // 
            // fromview
            // 
            this.fromview.FullRowSelect = true;
            this.fromview.GridLines = true;
            this.fromview.Location = new Point(30, 87);
            this.fromview.Name = "fromview";
            this.fromview.Size = new Size(350, 360);
            this.fromview.TabIndex = 76;
            this.fromview.UseCompatibleStateImageBehavior = false;
            this.fromview.View = View.Details;
            this.fromview.KeyPress += new KeyPressEventHandler(this.fromview_KeyPress);
            // 
            // fromfile
            // 
            this.fromfile.Location = new Point(5, 8);
            this.fromfile.Name = "fromfile";
            this.fromfile.Size = new Size(154, 20);
            this.fromfile.TabIndex = 77;
            this.fromfile.TextChanged += new EventHandler(this.fromfile_TextChanged);
            // 
            // toproj
            // 
            this.toproj.FormattingEnabled = true;
            this.toproj.Items.AddRange(new object[] {
            "My"});
            this.toproj.Location = new Point(542, 17);
            this.toproj.Name = "toproj";
            this.toproj.Size = new Size(108, 21);
            this.toproj.TabIndex = 78;
            this.toproj.SelectedIndexChanged += new EventHandler(this.toproj_SelectedIndexChanged);
            this.toproj.KeyPress += new KeyPressEventHandler(this.toproj_KeyPress);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(167, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(213, 67);
            this.tabControl1.TabIndex = 79;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.fromproj);
            this.tabPage1.Controls.Add(this.title2);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(205, 41);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Local";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // fromproj
            // 
            this.fromproj.FormattingEnabled = true;
            this.fromproj.Items.AddRange(new object[] {
            "My"});
            this.fromproj.Location = new Point(7, 9);
            this.fromproj.Name = "fromproj";
            this.fromproj.Size = new Size(133, 21);
            this.fromproj.TabIndex = 80;
            this.fromproj.SelectedIndexChanged += new EventHandler(this.fromproj_SelectedIndexChanged);
            // 
            // title2
            // 
            this.title2.AutoSize = true;
            this.title2.Font = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.title2.Location = new Point(149, 13);
            this.title2.Name = "title2";
            this.title2.Size = new Size(0, 12);
            this.title2.TabIndex = 80;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.fromfile);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(205, 41);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "External";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // mergeform
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Azure;
            this.ClientSize = new Size(888, 517);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toproj);
            this.Controls.Add(this.fromview);
            this.Controls.Add(this.toview);
            this.Controls.Add(this.btnuto);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.type);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.title);
            this.Controls.Add(this.btnto);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btndelete);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "mergeform";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Merge Aliases / Contacts / Project";
            this.FormClosed += new FormClosedEventHandler(this.mergeform_FormClosed);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
