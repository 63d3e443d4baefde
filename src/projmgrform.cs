/*
 * Runs the Import / Export Project window. It edits the per-user "_import" and "_export" list
 * files under mainform.datapath, and the "_permission" file of each project the user owns. The
 * import list comes from one of three sources chosen in itype: scanning a drive or folder for
 * ProjectMaster folders, picking such folders by hand, or copying another "_import" file. The
 * export list is picked from local projects the current user owns. Edits only enable a save label,
 * and nothing is written until that label is clicked or the user confirms the prompt shown on
 * close. All three import sources write the same file, so an edit in one disables the other two
 * save labels, and at most one import source is pending at a time.
 */
namespace ProjectMaster {

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Form whose enabled save labels double as "unsaved changes" flags, read again when the form
    /// closes.
    /// </summary>
    public class projmgrform : Form {
        private Label btnito;
        private TabControl tab;
        private TabPage tabauto;
        private TabPage tabPage2;
        private Label imdel;
        private Label exdel;
        private Label btneto;
        private TabPage tabPage3;
        private Label projdel;
        private ComboBox projname;
        private Label label1;
        private Label userdel;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label btnrw;
        private Label btnr;
        private Label btnclose;
        public  Label btnusave;
        private TextBox owner;
        private Label label3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader7;
        public  ListView fromview;
        public  Label btnisave;
        public  Label btnesave;
        public  ListView efromview;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        public  ListView contacts;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private Label label5;
        private Label label4;
        private Label label2;
        private Label label21;
        private ColumnHeader columnHeader15;
        private FolderBrowserDialog fbdsvr;
        private ComboBox projsvr;
        private TabPage tabself;
        private ColumnHeader columnHeader19;
        private TabPage tabother;
        private OpenFileDialog ofdfrom;
        private Label btncadd;
        private Label label6;
        public  Label btncsave;
        private Label btncdel;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        public  Label btnsave;
        private Label label8;
        private TextBox fromfile;
        private Label btnfolder;
        public  ComboBox itype;
        private Label label7;
        public  ListView improjview;
        public  ListView exprojview;
        public  ListView permview;
        public  ListView cimview;
        /// <summary>
        /// Folder of the project chosen in projname, ending in a backslash; saveperm writes under
        /// it, so it must still name the old project when a pending save is flushed.
        /// </summary>
        private string ppath;
        /// <summary>
        /// Row indexes under the last mouse press in cimview, filled by cimview_MouseDown and read
        /// by the double-click handler.
        /// </summary>
        public  int[] idxs;

        private IContainer   components = null;
        /// <summary>
        /// Scratch list of "...\ProjectMaster\project" paths found by getpmpaths, cleared before
        /// each scan.
        /// </summary>
        private ArrayList    al      = new ArrayList();

        /// <summary>
        /// Loading fills the lists without any user edit, so every save label starts disabled.
        /// </summary>
        public projmgrform() {
            InitializeComponent();

            loadimport();
            loadexport();

            owner.Text = mainform.login;
            btnisave.Enabled      =
            btncsave.Enabled      =
            btnesave.Enabled      =
            btnsave.Enabled       =
            btnusave.Enabled      = false;

       }
        /// <summary>
        /// Fills the drive list and loads the saved "_import" file into both the auto-detect and
        /// the self-select views; each line is split on commas into Name, Path and Permission
        /// cells.
        /// </summary>
        private void loadimport() {
            // Import from other drive
            string[] svr = Environment.GetLogicalDrives();
            projsvr.Items.AddRange(svr);

            string[] fields;
            // A null result means there is no import file to show, and the views stay empty.
            if ((fields = mainform.getfields(mainform.datapath + "\\_import", false)) == null)
                return;

            for (int i = 0; i < fields.Length; i++) {
                string[] f = fields[i].Split(',');
                improjview.Items.Add(new ListViewItem(f));
                cimview.Items.Add   (new ListViewItem(f));
            }
            tabself.Hide();
            tabother.Hide();
        }
        /// <summary>
        /// Lists only the subfolders of mainform.projpath for which chkpermission returns 'o' as
        /// export and permission candidates, then loads the saved "_export" names, one per line.
        /// </summary>
        private void loadexport() {
            // get local Project if Owner
            DirectoryInfo di = new DirectoryInfo(mainform.projpath);
            DirectoryInfo[] tdis = di.GetDirectories();
            foreach (DirectoryInfo tdi1 in tdis) {
                char tpmid = mainform.chkpermission(tdi1.FullName);
                if (tpmid == 'o') {
                    efromview.Items.Add(tdi1.Name);
                    projname.Items.Add(tdi1.Name);
                }
            }

            string[] fields;
            if ((fields = mainform.getfields(mainform.datapath + "\\_export", false)) == null)
                return;

            for (int i = 0; i < fields.Length; i++) 
                exprojview.Items.Add(fields[i]);
        }
        /// <summary>
        /// Deleting from the auto-detect list makes it the pending import source, so the other two
        /// import saves are dropped even if nothing was removed.
        /// </summary>
        private void imdel_Click(object sender, System.EventArgs e) {
            if (mainform.delselection(improjview))
                btnisave.Enabled = true;

            btncsave.Enabled = btnsave.Enabled = false;
        }
        private void exdel_Click(object sender, System.EventArgs e) {
            if (mainform.delselection(exprojview))
                btnesave.Enabled = true;
        }
        /// <summary>
        /// Shows the contacts and permissions of the newly chosen owned project.
        /// </summary>
        private void projname_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The prompt runs before ppath is reassigned, so saveperm still writes the permissions
            // of the project being left.
            if (btnusave.Enabled  && 
                mainform.msgqsbe("Permission") == DialogResult.Yes)
                    saveperm();
            // Either way the new project starts with nothing to save.
            btnusave.Enabled = false;

            contacts.Items.Clear();
            permview.Items.Clear();

            ppath = mainform.projpath + "\\" + projname.Text + "\\";
            mainform.setcontactinfo(contacts, ppath + "_contacts", null);

            string[] fields;
            if ((fields = mainform.getfields(ppath + "_permission", false)) == null)
                return;

            for (int i = 0; i < fields.Length; i++) {
                string[] value = fields[i].Split(',');
                // Each permission line is "user,permission"; a line without a comma would have no
                // value[1].
                ListViewItem tlvi = permview.Items.Add(value[0]);
                tlvi.SubItems.Add(value[1]);
            }
        }
        /// <summary>
        /// After a Yes, deletes the selected project's folder and every trace of it in this form
        /// and the main window.
        /// </summary>
        private void projdel_Click(object sender, System.EventArgs e) {

            DialogResult dr = mainform.msgq3("Remove " + projname.Text + " information?");
            // msgq3 offers three answers; only an answer other than Cancel or No goes on to
            // delete.
            if (dr == DialogResult.Cancel ||
                dr == DialogResult.No)
                    return;

            // Owned projects are local ones, listed by the main window as "local_" + folder.
            mainform.ProjectInfo proj = mainform.getproj("local_" + projname.Text);

            // drops project directory including subdirectories and files
            Directory.Delete(proj.path, true);

            // remove project name in mainform
            mainform.mform.projname.Items.Remove(proj.name);
            // The project is removed from the shared list as well as the combo box, so the main
            // window no longer offers it.
            mainform.projects.Remove(proj);
            projname.Items.Remove(projname.Text);
            permview.Items.Clear();
            contacts.Items.Clear();
        }
        private void btnr_Click(object sender, System.EventArgs e) {
            setperms("Read");
        }
        private void btnrw_Click(object sender, System.EventArgs e) {
            setperms("Read / Write");
        }
        private void userdel_Click(object sender, System.EventArgs e) {
            if (mainform.delselection(permview))
                btnusave.Enabled = true;
        }
        private void btnusave_Click(object sender, System.EventArgs e) {
            saveperm();
            btnusave.Enabled = false;
        }
        private void btnisave_Click(object sender, System.EventArgs e) {
            saveinfo(improjview, "_import");
            btncsave.Enabled = btnsave.Enabled = btnisave.Enabled = false;
        }
        private void btnesave_Click(object sender, System.EventArgs e) {
            saveinfo(exprojview, "_export");
            btnesave.Enabled = false;
        }
        private void btnclose_Click(object sender, System.EventArgs e) {
            Close();
        }
        /// <summary>
        /// Copies the selected found projects into the import list; nothing changes if every one is
        /// already listed.
        /// </summary>
        private void btnito_Click(object sender, System.EventArgs e) {
            if (fromto(fromview, improjview)) {
                btnisave.Enabled = true;
                btncsave.Enabled = btnsave.Enabled = false;
            }
        }
        private void btneto_Click(object sender, System.EventArgs e) {
            if (fromto(efromview, exprojview))
                btnesave.Enabled = true;
        }
        /// <summary>
        /// Offers to save each pending change before the form goes away, then clears
        /// mainform.pmform so the main window can open a new instance.
        /// </summary>
        private void fimexproject_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            // On exit, offer to save whatever was not saved yet

            if (btnisave.Enabled && mainform.msgqsbe("Auto-Detect Import") == DialogResult.Yes)
                saveinfo(improjview, "_import");
            else
            if (btncsave.Enabled && mainform.msgqsbe("Self-Select Import") == DialogResult.Yes)
                saveinfo(cimview, "_import");
            else
            if (btnsave.Enabled && mainform.msgqsbe("Copy from Other") == DialogResult.Yes)
                File.Copy(fromfile.Text, mainform.datapath + "\\_import", true);

            if (btnesave.Enabled && mainform.msgqsbe("Exports") == DialogResult.Yes)
                saveinfo(exprojview, "_export");

            if (btnusave.Enabled && mainform.msgqsbe("Permission") == DialogResult.Yes)
                saveperm();

            mainform.pmform = null;
        }
        /// <summary>
        /// Appends clones of the selected rows whose text is not already in the target list, and
        /// reports whether any was added. Clones are needed because a ListViewItem can belong to
        /// only one ListView at a time.
        /// </summary>
        private bool fromto(ListView from, ListView to) {
            bool isChanged = false;
            // Avoiding repetition
            foreach (ListViewItem lvi in from.SelectedItems) {
                // The count check skips the search on an empty target, where every row is new.
                if(to.Items.Count <= 0 || to.FindItemWithText(lvi.Text, false, 0, false) == null) {
                    to.Items.Add(lvi.Clone() as ListViewItem);
                    isChanged = true;
                }
            }
            return isChanged;
        }
        /// <summary>
        /// Adds one permission row per selected contact with the given level. SubItems[4] is the
        /// fifth column, "Account Name", and a blank account falls back to the display name in the
        /// first column.
        /// </summary>
        private void setperms(string stat) {
            for (int i = 0; i < contacts.SelectedItems.Count; i++) {
                ListViewItem contact = contacts.SelectedItems[i];
                string fullname;
                if ((fullname = contact.SubItems[4].Text) == "")
                    fullname = contact.Text;

                ListViewItem lvi = permview.Items.Add(fullname);
                lvi.SubItems.Add(stat);
            }
            btnusave.Enabled = true;
        }
        /// <summary>
        /// Writes every row of lv as comma-joined cells, one line per row, to datapath\name. For
        /// example, rows (A, D:\x, R) and (B, D:\y, RW) in a three-column view give "A,D:\x,R" and
        /// "B,D:\y,RW" joined by NewLine.
        /// </summary>
        private void saveinfo(ListView lv, string name) {
            int cols = lv.Columns.Count;
            string info  = "";
            for (int i = 0; i < lv.Items.Count; i++) {
                ListViewItem lvi = lv.Items[i];
                string line = "";
                for (int j = 0; j < cols; j++)
                    line = line + lvi.SubItems[j].Text + ',';
                info = info + line.Substring(0, line.Length - 1) + Environment.NewLine;
            }
            // Removes the trailing newline; an empty view writes an empty file.
            if (info.Length >= Environment.NewLine.Length)
                info = info.Substring(0, info.Length - Environment.NewLine.Length);
            mainform.savefile(mainform.datapath + "\\" + name, info);
            mainform.log.LogInfo(0, "Save " + name + " setup");
        }
        /// <summary>
        /// Writes the permission list as "user,permission" lines to the current project's
        /// "_permission" file, without a trailing newline.
        /// </summary>
        private void saveperm() {
            string info  = "";
            for (int i = 0; i < permview.Items.Count; i++) {
                ListViewItem lvi = permview.Items[i];
                info = info + lvi.Text + ',' + lvi.SubItems[1].Text + Environment.NewLine;
            }
            mainform.savefile(ppath + "\\_permission", info.Length >= Environment.NewLine.Length ? info.Substring(0, info.Length - Environment.NewLine.Length) : info);
            mainform.log.LogInfo(0, "Save permission setup");
        }
        private void svrbrowser_Click(object sender, System.EventArgs e) {
            fbdsvr.RootFolder = Environment.SpecialFolder.MyComputer;
            if (fbdsvr.ShowDialog() == DialogResult.OK) {
                projsvr.Items.Add(fbdsvr.SelectedPath);
            }
        }
        /// <summary>
        /// Searches the chosen drive or folder for ProjectMaster folders and lists the importable
        /// projects inside them.
        /// </summary>
        private void projsvr_SelectedIndexChanged(object sender, System.EventArgs e) {
            al.Clear();
            DirectoryInfo di = new DirectoryInfo(projsvr.SelectedItem.ToString());
            DirectoryInfo[] tdis;
            // A drive without media or a folder that cannot be read is reported and not searched.
            try { tdis = di.GetDirectories(); }
            catch (Exception ex) { mainform.msge(ex.Message); return; }
            // System folders and recycle bins at the top level are skipped, and each other folder
            // is searched from level 2.
            foreach (DirectoryInfo tdi in tdis)
                if (tdi.Name != "Windows" && tdi.Name != "Program Files" && 
                    tdi.Name != "Boot" && tdi.Name.IndexOf("RECYCLE.BIN") < 0)
                        getpmpaths(tdi.FullName, 2);

            // The view is refilled only after the whole search, so results from an earlier drive
            // do not mix in.
            fromview.Items.Clear();
            for (int i = 0; i < al.Count; i++)
                addprojects(fromview, (string)al[i]);
        }
        /// <summary>
        /// Lets the user point an existing self-select row at another ProjectMaster folder. The
        /// dialog opens at the parent of the row's path; for "D:\PM\project\Alpha" it starts at
        /// "D:\PM\project".
        /// </summary>
        private void cimview_DoubleClick(object sender, System.EventArgs e) {
            ListViewItem lvi;
            string newpath = "";

            // get the cureent org info
            lvi = cimview.Items[idxs[0]];
            fbdsvr.SelectedPath = lvi.SubItems[1].Text.Substring(0, (newpath = lvi.SubItems[1].Text).LastIndexOfAny
                (new char[] { '\\', '/' }));
            if (fbdsvr.ShowDialog() == DialogResult.OK) {
                // On a valid choice the row takes the folder's last path segment as its name, the
                // full folder path, and a fresh permission.
                if ((newpath = validpath()) != "") {
                    lvi.SubItems[0].Text = newpath.Substring     (newpath.LastIndexOfAny
                        (new char[] { '\\', '/' }) + 1);
                    lvi.SubItems[1].Text = newpath;
                    lvi.SubItems[2].Text = mainform.getpermission(newpath);

                    btncsave.Enabled = true;
                    btnisave.Enabled = btnsave.Enabled = false;
                }
            }
        }
        private void cimview_MouseDown(object sender, MouseEventArgs e) {
            idxs = mainform.getidxs(cimview, e);
        }
        /// <summary>
        /// Adds every importable project under the chosen ProjectMaster folder's "project"
        /// subfolder to the self-select list.
        /// </summary>
        private void btncadd_Click(object sender, System.EventArgs e) {
            fbdsvr.RootFolder = Environment.SpecialFolder.MyComputer;
            if (fbdsvr.ShowDialog() == DialogResult.OK) {
                string newpath;
                if ((newpath = validpath()) != "") {
                    if (addprojects(cimview, newpath + "\\project")) {
                        btncsave.Enabled = true;
                        btnisave.Enabled = btnsave.Enabled = false;
                    }
                }  
            }
        }
        /// <summary>
        /// Saving the self-select list replaces "_import", so no import source is left pending.
        /// </summary>
        private void btncsave_Click(object sender, System.EventArgs e) {                        
            saveinfo(cimview, "_import");
            btncsave.Enabled = btnisave.Enabled = btnsave.Enabled = false;
        }
        private void btncdel_Click(object sender, System.EventArgs e) {
            if (mainform.delselection(cimview))
                btncsave.Enabled  = true;
            btnisave.Enabled = btnsave.Enabled = false;
        }
        /// <summary>
        /// Depth-limited search that records the "project" subfolder of each ProjectMaster folder
        /// found. Recursion stops once curlvl reaches 5, so from a top-level folder at level 2 a
        /// ProjectMaster folder up to five folders below the drive root is found. Folders that
        /// cannot be read are skipped silently.
        /// </summary>
        private void getpmpaths(string path, int curlvl) {
            DirectoryInfo di = new DirectoryInfo(path);
            try {
                DirectoryInfo[] tdis = di.GetDirectories();
                foreach (DirectoryInfo tdi1 in tdis) {
                    if (tdi1.Name.IndexOf("RECYCLE.BIN") > 0)
                        continue;
                    else 
                    if (tdi1.Name == "ProjectMaster")
                        al.Add(tdi1.FullName + "\\project");
                    else
                    if (curlvl < 5)
                        getpmpaths(tdi1.FullName, curlvl + 1);
                }
            }
            catch { }
        }
        /// <summary>
        /// Adds a row (name, full path, permission) for each subfolder of path that holds a
        /// "_permission" file and grants a permission other than owner, and returns whether any row
        /// was added. Errors, such as a missing path, end the scan and return what was found so
        /// far.
        /// </summary>
        private bool addprojects(ListView lv, string path) {
            bool result = false;
            try {
                DirectoryInfo  di = new DirectoryInfo(path);
                ListViewItem  lvi;
                DirectoryInfo[] tdis = di.GetDirectories();
                foreach (DirectoryInfo tdi1 in tdis) {
                    // not a valid project, continue next...
                    if (!File.Exists(tdi1.FullName + "\\_permission"))
                        continue;

                    string dir = mainform.getpermission (tdi1.FullName);
                    if (dir == "" || dir[0] == 'O')
                        continue; // no permission or owned, not imported

                    lvi = lv.Items.Add(tdi1.Name);
                    lvi.SubItems.Add(tdi1.FullName);
                    lvi.SubItems.Add(dir);

                    result = true;
                }
            }
            catch {}
            return result;
        }
        /// <summary>
        /// Accepts only a selected folder whose last segment is ProjectMaster and which is not the
        /// one under Program Files. The string "\ProjectMaster" has 14 characters, so for
        /// "D:\ProjectMaster" (length 16) pos is 2, which equals 16 - 14, and the path is accepted.
        /// Returns "" after showing an error otherwise.
        /// </summary>
        private string validpath() {
            string newpath = fbdsvr.SelectedPath;
            // The dialog gives "/" paths on Linux.
            int pos        = newpath.Replace('/', '\\').LastIndexOf("\\ProjectMaster");
            if (newpath.Length > 14 && pos == (newpath.Length - 14) && 
                newpath != (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\ProjectMaster")) 
                return newpath;
            else {
                mainform.msge("You need to select ProjectMaster folder!");
                return "";
            }
        }
        /// <summary>
        /// Takes a file only if its name ends with "_import", the seven characters compared here,
        /// and makes copying it the pending import source.
        /// </summary>
        private void btnfolder_Click(object sender, System.EventArgs e) {
            if (ofdfrom.ShowDialog() == DialogResult.OK) {
                string fname  = ofdfrom.FileName;
                string fname2;
                if ((fname2 = fname).Substring(fname2.Length - 7) == "_import") {
                    fromfile.Text = fname2;
                    btnsave.Enabled   = true;
                    btnisave.Enabled  = btncsave.Enabled = false;
                }
                else
                    mainform.msge("Invalid import file!");
            }
        }
        /// <summary>
        /// Asks before overwriting an existing import file, then copies the chosen file over it and
        /// clears every pending import.
        /// </summary>
        private void btnsave_Click(object sender, System.EventArgs e) {
            string target;
            if (File.Exists(target = mainform.datapath + "\\_import") && 
                mainform.msgqow("Import file") != DialogResult.Yes)
                return;

            File.Copy(fromfile.Text, target, true);
            btnsave.Enabled   = false;
            btnisave.Enabled  = btncsave.Enabled = false;
        }
        /// <summary>
        /// Switches to the tab of the chosen import source by the first letter of its text, and
        /// blanks the titles of the other two import tabs.
        /// </summary>
        private void itype_SelectedIndexChanged(object sender, System.EventArgs e) {
            switch (itype.Text[0]) {
                case 'A'  :
                    tabother.Text = tabself.Text = "";
                    tabauto.Text  = "Auto-Detect Import";
                    tab.SelectedTab   = tabauto;
                    break;
                case 'S'  :
                    tabself.Text  = "Self-Select Import";
                    tabother.Text = tabauto.Text = "";
                    tab.SelectedTab   = tabself;
                    break;
                case 'C'  :
                    tabother.Text = "Copy from Other";
                    tabauto.Text  = tabself.Text = "";
                    tab.SelectedTab   = tabother;
                    break;
            }
        }
        /// <summary>
        /// Tabs 0 to 2 are the import tabs, in the same order as the itype items, so only the one
        /// matching the chosen source can be selected. The export tabs, at index 3 and up, are
        /// always allowed.
        /// </summary>
        private void tab_Selecting(object sender, TabControlCancelEventArgs e) {
            // All tabs except the disabled ones
            if (e.TabPageIndex < 3 && e.TabPageIndex != itype.SelectedIndex) 
                e.Cancel = true;

        }
        /// <summary>
        /// Character 1 is what Ctrl+A produces in KeyPress, so each of these handlers selects all
        /// rows of its list.
        /// </summary>
        private void fromview_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\x01')
                mainform.selectall(fromview);
        }
        private void improjview_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\x01')
                mainform.selectall(improjview);
        }
        private void efromview_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\x01')
                mainform.selectall(efromview);
        }
        private void exprojview_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\x01')
                mainform.selectall(exprojview);
        }
        private void permview_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\x01')
                mainform.selectall(permview);
        }
        private void contacts_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\x01')
                mainform.selectall(contacts);
        }
        private void cimview_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\x01')
                mainform.selectall(cimview);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The order of tab.Controls.Add sets the tab indexes that
        /// tab_Selecting compares with itype. Columns of width 0 hold data, such as paths, that is
        /// kept in the rows but not shown.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(projmgrform));
            btnito          = new Label();
            tab             = new TabControl();
            tabauto         = new TabPage();
            projsvr         = new ComboBox();
            label5          = new Label();
            label21         = new Label();
            btnisave        = new Label();
            fromview        = new ListView();
            columnHeader5   = new ColumnHeader();
            columnHeader7   = new ColumnHeader();
            columnHeader19  = new ColumnHeader();
            imdel           = new Label();
            improjview      = new ListView();
            columnHeader4   = new ColumnHeader();
            columnHeader15  = new ColumnHeader();
            columnHeader6   = new ColumnHeader();
            tabself         = new TabPage();
            btncadd         = new Label();
            label6          = new Label();
            btncsave        = new Label();
            btncdel         = new Label();
            cimview         = new ListView();
            columnHeader16  = new ColumnHeader();
            columnHeader17  = new ColumnHeader();
            columnHeader18  = new ColumnHeader();
            tabother        = new TabPage();
            btnsave         = new Label();
            label8          = new Label();
            fromfile        = new TextBox();
            btnfolder       = new Label();
            tabPage2        = new TabPage();
            label4          = new Label();
            label2          = new Label();
            efromview       = new ListView();
            columnHeader8   = new ColumnHeader();
            columnHeader9   = new ColumnHeader();
            btnesave        = new Label();
            exdel           = new Label();
            exprojview      = new ListView();
            columnHeader10  = new ColumnHeader();
            btneto          = new Label();
            tabPage3        = new TabPage();
            owner           = new TextBox();
            label3          = new Label();
            btnusave        = new Label();
            btnrw           = new Label();
            btnr            = new Label();
            userdel         = new Label();
            permview        = new ListView();
            columnHeader2   = new ColumnHeader();
            columnHeader3   = new ColumnHeader();
            contacts        = new ListView();
            columnHeader1   = new ColumnHeader();
            columnHeader11  = new ColumnHeader();
            columnHeader12  = new ColumnHeader();
            columnHeader13  = new ColumnHeader();
            columnHeader14  = new ColumnHeader();
            projdel         = new Label();
            projname        = new ComboBox();
            label1          = new Label();
            btnclose        = new Label();
            fbdsvr          = new FolderBrowserDialog();
            ofdfrom         = new OpenFileDialog();
            itype           = new ComboBox();
            label7          = new Label();
            tab.SuspendLayout();
            tabauto.SuspendLayout();
            tabself.SuspendLayout();
            tabother.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            SuspendLayout();

            // btnito
            btnito.Image    = (Image)resources.GetObject("btnito.Image");
            btnito.Location = new Point(217, 156);
            btnito.Name     = "btnito";
            btnito.Size     = new Size(26, 25);
            btnito.TabIndex = 77;
            btnito.Click   += new EventHandler(btnito_Click);

            // tab
            tab.Controls.Add(tabauto);
            tab.Controls.Add(tabself);
            tab.Controls.Add(tabother);
            tab.Controls.Add(tabPage2);
            tab.Controls.Add(tabPage3);
            tab.Location      = new Point(62, 61);
            tab.Name          = "tab";
            tab.SelectedIndex = 0;
            tab.Size          = new Size(553, 369);
            tab.TabIndex      = 78;
            tab.Selecting    += new TabControlCancelEventHandler(tab_Selecting);

            // tabauto
            tabauto.Controls.Add(projsvr);
            tabauto.Controls.Add(label5);
            tabauto.Controls.Add(label21);
            tabauto.Controls.Add(btnisave);
            tabauto.Controls.Add(fromview);
            tabauto.Controls.Add(imdel);
            tabauto.Controls.Add(improjview);
            tabauto.Controls.Add(btnito);
            tabauto.Location = new Point(4, 22);
            tabauto.Name     = "tabauto";
            tabauto.Padding  = new Padding(3);
            tabauto.Size     = new Size(545, 343);
            tabauto.TabIndex = 0;
            tabauto.Text     = "Auto-Detect Import";
            tabauto.UseVisualStyleBackColor = true;

            // projsvr
            projsvr.FormattingEnabled = true;
            projsvr.Location = new Point(104, 14);
            projsvr.Name     = "projsvr";
            projsvr.Size     = new Size(63, 21);
            projsvr.Sorted   = true;
            projsvr.TabIndex = 103;
            projsvr.SelectedIndexChanged += new EventHandler(projsvr_SelectedIndexChanged);

            // label5
            label5.AutoSize = true;
            label5.Font     = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label5.Location = new Point(316, 16);
            label5.Name     = "label5";
            label5.Size     = new Size(104, 12);
            label5.TabIndex = 100;
            label5.Text     = "Imported Projects";

            // label21
            label21.AutoSize = true;
            label21.Font     = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label21.Location = new Point(62, 17);
            label21.Name     = "label21";
            label21.Size     = new Size(38, 13);
            label21.TabIndex = 100;
            label21.Text     = "From:";

            // btnisave
            btnisave.Image    = (Image)resources.GetObject("btnisave.Image");
            btnisave.Location = new Point(482, 170);
            btnisave.Name     = "btnisave";
            btnisave.Size     = new Size(33, 47);
            btnisave.TabIndex = 95;
            btnisave.Click   += new EventHandler(btnisave_Click);

            // fromview
            fromview.Columns.AddRange(new ColumnHeader[] { columnHeader5, columnHeader7, columnHeader19 });
            fromview.FullRowSelect = true;
            fromview.Location = new Point(45, 53);
            fromview.Name     = "fromview";
            fromview.Size     = new Size(146, 258);
            fromview.TabIndex = 80;
            fromview.UseCompatibleStateImageBehavior = false;
            fromview.View     = View.Details;
            fromview.KeyPress += new KeyPressEventHandler(fromview_KeyPress);

            columnHeader5.Text   = "Name";
            columnHeader5.Width  = 120;
            columnHeader7.Text   = "";
            columnHeader7.Width  = 0;
            columnHeader19.Width = 0;

            // imdel
            imdel.Image    = (Image)resources.GetObject("imdel.Image");
            imdel.Location = new Point(484, 132);
            imdel.Name     = "imdel";
            imdel.Size     = new Size(26, 25);
            imdel.TabIndex = 79;
            imdel.Click   += new EventHandler(imdel_Click);

            // improjview
            improjview.Columns.AddRange(new ColumnHeader[] { columnHeader4, columnHeader15, columnHeader6 });
            improjview.FullRowSelect = true;
            improjview.Location = new Point(264, 43);
            improjview.Name     = "improjview";
            improjview.Size     = new Size(205, 267);
            improjview.TabIndex = 78;
            improjview.UseCompatibleStateImageBehavior = false;
            improjview.View     = View.Details;
            improjview.KeyPress += new KeyPressEventHandler(improjview_KeyPress);

            columnHeader4.Text          = "Name";
            columnHeader4.Width         = 100;
            columnHeader15.DisplayIndex = 2;
            columnHeader15.Text         = "Path";
            columnHeader15.Width        = 0;
            columnHeader6.DisplayIndex  = 1;
            columnHeader6.Text          = "Permission";
            columnHeader6.Width         = 80;

            // tabself
            tabself.Controls.Add(btncadd);
            tabself.Controls.Add(label6);
            tabself.Controls.Add(btncsave);
            tabself.Controls.Add(btncdel);
            tabself.Controls.Add(cimview);
            tabself.Location = new Point(4, 22);
            tabself.Name     = "tabself";
            tabself.Size     = new Size(545, 343);
            tabself.TabIndex = 3;
            tabself.UseVisualStyleBackColor = true;

            // btncadd
            btncadd.Image    = (Image)resources.GetObject("btncadd.Image");
            btncadd.Location = new Point(463, 115);
            btncadd.Name     = "btncadd";
            btncadd.Size     = new Size(33, 41);
            btncadd.TabIndex = 105;
            btncadd.Click   += new EventHandler(btncadd_Click);

            // label6
            label6.AutoSize = true;
            label6.Font     = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label6.Location = new Point(210, 22);
            label6.Name     = "label6";
            label6.Size     = new Size(104, 12);
            label6.TabIndex = 104;
            label6.Text     = "Imported Projects";

            // btncsave
            btncsave.Image    = (Image)resources.GetObject("btncsave.Image");
            btncsave.Location = new Point(463, 167);
            btncsave.Name     = "btncsave";
            btncsave.Size     = new Size(35, 31);
            btncsave.TabIndex = 103;
            btncsave.Click   += new EventHandler(btncsave_Click);

            // btncdel
            btncdel.Image    = (Image)resources.GetObject("btncdel.Image");
            btncdel.Location = new Point(463, 219);
            btncdel.Name     = "btncdel";
            btncdel.Size     = new Size(32, 25);
            btncdel.TabIndex = 102;
            btncdel.Click   += new EventHandler(btncdel_Click);

            // cimview
            cimview.Columns.AddRange(new ColumnHeader[] { columnHeader16, columnHeader17, columnHeader18 });
            cimview.FullRowSelect = true;
            cimview.GridLines     = true;
            cimview.Location      = new Point(73, 53);
            cimview.Name          = "cimview";
            cimview.Size          = new Size(372, 259);
            cimview.TabIndex      = 101;
            cimview.UseCompatibleStateImageBehavior = false;
            cimview.View          = View.Details;
            cimview.DoubleClick  += new EventHandler(cimview_DoubleClick);
            cimview.MouseDown    += new MouseEventHandler(cimview_MouseDown);
            cimview.KeyPress     += new KeyPressEventHandler(cimview_KeyPress);

            columnHeader16.Text  = "Name";
            columnHeader16.Width = 100;
            columnHeader17.Text  = "Path";
            columnHeader17.Width = 180;
            columnHeader18.Text  = "Permission";
            columnHeader18.Width = 80;

            // tabother
            tabother.Controls.Add(btnsave);
            tabother.Controls.Add(label8);
            tabother.Controls.Add(fromfile);
            tabother.Controls.Add(btnfolder);
            tabother.Location = new Point(4, 22);
            tabother.Name     = "tabother";
            tabother.Size     = new Size(545, 343);
            tabother.TabIndex = 4;
            tabother.UseVisualStyleBackColor = true;

            // btnsave
            btnsave.Image    = (Image)resources.GetObject("btnsave.Image");
            btnsave.Location = new Point(418, 140);
            btnsave.Name     = "btnsave";
            btnsave.Size     = new Size(33, 47);
            btnsave.TabIndex = 112;
            btnsave.Click   += new EventHandler(btnsave_Click);

            // label8
            label8.AutoSize = true;
            label8.Font     = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label8.Location = new Point(93, 155);
            label8.Name     = "label8";
            label8.Size     = new Size(72, 12);
            label8.TabIndex = 113;
            label8.Text     = "Copy From:";

            // fromfile
            fromfile.Location = new Point(168, 151);
            fromfile.Name     = "fromfile";
            fromfile.Size     = new Size(198, 20);
            fromfile.TabIndex = 111;

            // btnfolder
            btnfolder.Image    = global::ProjectMaster.Properties.Resources.opendir32;
            btnfolder.Location = new Point(372, 142);
            btnfolder.Name     = "btnfolder";
            btnfolder.Size     = new Size(40, 38);
            btnfolder.TabIndex = 110;
            btnfolder.Click   += new EventHandler(btnfolder_Click);

            // tabPage2
            tabPage2.Controls.Add(label4);
            tabPage2.Controls.Add(label2);
            tabPage2.Controls.Add(efromview);
            tabPage2.Controls.Add(btnesave);
            tabPage2.Controls.Add(exdel);
            tabPage2.Controls.Add(exprojview);
            tabPage2.Controls.Add(btneto);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name     = "tabPage2";
            tabPage2.Padding  = new Padding(3);
            tabPage2.Size     = new Size(545, 343);
            tabPage2.TabIndex = 1;
            tabPage2.Text     = "Export Project";
            tabPage2.UseVisualStyleBackColor = true;

            // label4
            label4.AutoSize = true;
            label4.Font     = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label4.Location = new Point(312, 20);
            label4.Name     = "label4";
            label4.Size     = new Size(104, 12);
            label4.TabIndex = 98;
            label4.Text     = "Exported Projects";

            // label2
            label2.AutoSize = true;
            label2.Font     = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label2.Location = new Point(112, 20);
            label2.Name     = "label2";
            label2.Size     = new Size(84, 12);
            label2.TabIndex = 97;
            label2.Text     = "Local Projects";

            // efromview
            efromview.Columns.AddRange(new ColumnHeader[] { columnHeader8, columnHeader9 });
            efromview.FullRowSelect = true;
            efromview.Location = new Point(84, 50);
            efromview.Name     = "efromview";
            efromview.Size     = new Size(146, 263);
            efromview.TabIndex = 96;
            efromview.UseCompatibleStateImageBehavior = false;
            efromview.View     = View.Details;
            efromview.KeyPress += new KeyPressEventHandler(efromview_KeyPress);

            columnHeader8.Text  = "Name";
            columnHeader8.Width = 120;
            columnHeader9.Text  = "";
            columnHeader9.Width = 0;

            // btnesave
            btnesave.Image    = (Image)resources.GetObject("btnesave.Image");
            btnesave.Location = new Point(453, 174);
            btnesave.Name     = "btnesave";
            btnesave.Size     = new Size(33, 47);
            btnesave.TabIndex = 95;
            btnesave.Click   += new EventHandler(btnesave_Click);

            // exdel
            exdel.Image    = (Image)resources.GetObject("exdel.Image");
            exdel.Location = new Point(455, 128);
            exdel.Name     = "exdel";
            exdel.Size     = new Size(26, 25);
            exdel.TabIndex = 83;
            exdel.Click   += new EventHandler(exdel_Click);

            // exprojview
            exprojview.Columns.AddRange(new ColumnHeader[] { columnHeader10 });
            exprojview.FullRowSelect = true;
            exprojview.Location = new Point(294, 50);
            exprojview.Name     = "exprojview";
            exprojview.Size     = new Size(141, 263);
            exprojview.TabIndex = 82;
            exprojview.UseCompatibleStateImageBehavior = false;
            exprojview.View     = View.Details;
            exprojview.KeyPress += new KeyPressEventHandler(exprojview_KeyPress);

            columnHeader10.Text  = "Name";
            columnHeader10.Width = 120;

            // btneto
            btneto.Image    = (Image)resources.GetObject("btneto.Image");
            btneto.Location = new Point(248, 157);
            btneto.Name     = "btneto";
            btneto.Size     = new Size(26, 25);
            btneto.TabIndex = 81;
            btneto.Click   += new EventHandler(btneto_Click);

            // tabPage3
            tabPage3.Controls.Add(owner);
            tabPage3.Controls.Add(label3);
            tabPage3.Controls.Add(btnusave);
            tabPage3.Controls.Add(btnrw);
            tabPage3.Controls.Add(btnr);
            tabPage3.Controls.Add(userdel);
            tabPage3.Controls.Add(permview);
            tabPage3.Controls.Add(contacts);
            tabPage3.Controls.Add(projdel);
            tabPage3.Controls.Add(projname);
            tabPage3.Controls.Add(label1);
            tabPage3.Location = new Point(4, 22);
            tabPage3.Name     = "tabPage3";
            tabPage3.Size     = new Size(545, 343);
            tabPage3.TabIndex = 2;
            tabPage3.Text     = "Export Project Permission";
            tabPage3.UseVisualStyleBackColor = true;

            // owner
            owner.Location = new Point(341, 21);
            owner.Name     = "owner";
            owner.Size     = new Size(126, 20);
            owner.TabIndex = 96;

            // label3
            label3.AutoSize = true;
            label3.Font     = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label3.Location = new Point(288, 26);
            label3.Name     = "label3";
            label3.Size     = new Size(45, 12);
            label3.TabIndex = 95;
            label3.Text     = "Owner:";

            // btnusave
            btnusave.Image    = (Image)resources.GetObject("btnusave.Image");
            btnusave.Location = new Point(478, 190);
            btnusave.Name     = "btnusave";
            btnusave.Size     = new Size(33, 47);
            btnusave.TabIndex = 94;
            btnusave.Click   += new EventHandler(btnusave_Click);

            // btnrw
            btnrw.Image    = (Image)resources.GetObject("btnrw.Image");
            btnrw.Location = new Point(248, 198);
            btnrw.Name     = "btnrw";
            btnrw.Size     = new Size(27, 25);
            btnrw.TabIndex = 93;
            btnrw.Click   += new EventHandler(btnrw_Click);

            // btnr
            btnr.Image    = (Image)resources.GetObject("btnr.Image");
            btnr.Location = new Point(248, 154);
            btnr.Name     = "btnr";
            btnr.Size     = new Size(27, 25);
            btnr.TabIndex = 91;
            btnr.Click   += new EventHandler(btnr_Click);

            // userdel
            userdel.Image    = (Image)resources.GetObject("userdel.Image");
            userdel.Location = new Point(481, 154);
            userdel.Name     = "userdel";
            userdel.Size     = new Size(27, 25);
            userdel.TabIndex = 90;
            userdel.Click   += new EventHandler(userdel_Click);

            // permview
            permview.Columns.AddRange(new ColumnHeader[] { columnHeader2, columnHeader3 });
            permview.FullRowSelect = true;
            permview.Location = new Point(287, 66);
            permview.Name     = "permview";
            permview.Size     = new Size(180, 245);
            permview.TabIndex = 89;
            permview.UseCompatibleStateImageBehavior = false;
            permview.View     = View.Details;
            permview.KeyPress += new KeyPressEventHandler(permview_KeyPress);

            columnHeader2.Text  = "PC User Name";
            columnHeader2.Width = 80;
            columnHeader3.Text  = "Permission";
            columnHeader3.Width = 80;

            // contacts
            contacts.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader11, columnHeader12, columnHeader13, columnHeader14 });
            contacts.FullRowSelect = true;
            contacts.Location = new Point(46, 66);
            contacts.Name     = "contacts";
            contacts.Size     = new Size(189, 245);
            contacts.TabIndex = 88;
            contacts.UseCompatibleStateImageBehavior = false;
            contacts.View     = View.Details;
            contacts.KeyPress += new KeyPressEventHandler(contacts_KeyPress);

            columnHeader1.Text   = "Name";
            columnHeader1.Width  = 80;
            columnHeader11.Text  = "";
            columnHeader11.Width = 0;
            columnHeader12.Text  = "";
            columnHeader12.Width = 0;
            columnHeader13.Text  = "";
            columnHeader13.Width = 0;
            columnHeader14.Text  = "Account Name";
            columnHeader14.Width = 100;

            // projdel
            projdel.Image    = (Image)resources.GetObject("projdel.Image");
            projdel.Location = new Point(238, 22);
            projdel.Name     = "projdel";
            projdel.Size     = new Size(27, 25);
            projdel.TabIndex = 87;
            projdel.Click   += new EventHandler(projdel_Click);

            // projname
            projname.FormattingEnabled = true;
            projname.Location = new Point(99, 22);
            projname.Name     = "projname";
            projname.Size     = new Size(110, 21);
            projname.Sorted   = true;
            projname.TabIndex = 86;
            projname.SelectedIndexChanged += new EventHandler(projname_SelectedIndexChanged);

            // label1
            label1.AutoSize = true;
            label1.Font     = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label1.Location = new Point(46, 26);
            label1.Name     = "label1";
            label1.Size     = new Size(48, 12);
            label1.TabIndex = 85;
            label1.Text     = "Project:";

            // btnclose
            btnclose.Image    = (Image)resources.GetObject("btnclose.Image");
            btnclose.Location = new Point(300, 446);
            btnclose.Name     = "btnclose";
            btnclose.Size     = new Size(74, 41);
            btnclose.TabIndex = 83;
            btnclose.Click   += new EventHandler(btnclose_Click);

            // itype
            itype.FormattingEnabled = true;
            itype.Items.AddRange(new object[] { "Auto-Detect Import", "Self-Select Import", "Copy from Other" });
            itype.Location = new Point(300, 22);
            itype.Name     = "itype";
            itype.Size     = new Size(152, 21);
            itype.TabIndex = 85;
            itype.Text     = "Auto-Detect Import";
            itype.SelectedIndexChanged += new EventHandler(itype_SelectedIndexChanged);

            // label7
            label7.AutoSize = true;
            label7.Font     = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label7.Location = new Point(208, 25);
            label7.Name     = "label7";
            label7.Size     = new Size(89, 12);
            label7.TabIndex = 84;
            label7.Text     = "Import Source:";

            // projmgrform
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode       = AutoScaleMode.Font;
            BackColor           = Color.Azure;
            ClientSize          = new Size(677, 504);
            Controls.Add(itype);
            Controls.Add(label7);
            Controls.Add(btnclose);
            Controls.Add(tab);
            Icon          = (Icon)resources.GetObject("$this.Icon");
            Name          = "projmgrform";
            StartPosition = FormStartPosition.CenterScreen;
            Text          = "Import / Export Project";
            FormClosed   += new FormClosedEventHandler(fimexproject_FormClosed);
            tab.ResumeLayout(false);
            tabauto.ResumeLayout(false);
            tabauto.PerformLayout();
            tabself.ResumeLayout(false);
            tabself.PerformLayout();
            tabother.ResumeLayout(false);
            tabother.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
