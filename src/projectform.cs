/*
 * Edits the phase list of one project, which is stored as a text file named _project inside a
 * folder per project under mainform.projpath. The constructor lists the project folders whose
 * permission check gives 'o' and disables editing for read-only users. Choosing a project runs
 * loadproject, which turns each saved line "flag:field,field,..." into a list row whose image
 * index is that flag. Moving rows, deleting them, dropping status flags on them and editing them
 * through phase dialogs enable btnsave, and that enabled state is checked as the unsaved-changes
 * mark on project switch and close. saveproject writes the rows back in the same format, creates a
 * folder for a new name, and rebuilds the main form when the saved project is the current one
 * there.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace ProjectMaster {
    public class projectform : Form{
        /// <summary>
        /// Path of the _project file that saveproject writes. loadproject sets it, and so does
        /// saveproject when it creates a new folder, so it still names the previously loaded
        /// project while the combo already shows a newly chosen one.
        /// </summary>
        public static string curpath;
        private string [] phases;
        private string curproj = "";
        /// <summary>
        /// Indexed by a row's image index, which is its status flag; the order matches the first
        /// four images of ilstatus. It is used only for log text.
        /// </summary>
        private string[] states = { "None", "Complete", "Warning", "Questioning"};
        /// <summary>
        /// Row and column under the last mouse-down in projectview, from mainform.getidxs; [0] is
        /// the row and [1] the column, and the double-click handler reads both.
        /// </summary>
        private int[] idxs;
        private Label label2;
        private Label label1;
        private System.ComponentModel.IContainer components = null;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        public ListView projectview;
        private Label down;
        private Label up;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private Label close;
        private Label refresh;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private Label btnclear;
        private Label delete;
        private ImageList ilstatus;
        private ListView status;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private Panel panel1;
        private Label label3;
        private Label label4;
        public Label btnsave;
        private Label btncadd;
        private Label btnprint;
        private Label period;
        public ComboBox projname;
        private Label btnpdel;

        public projectform(string name) {
            InitializeComponent();
            btnsave.Enabled = false;

            // Each status item shows image 0 to 3, so the ImageIndex of the item being dragged is
            // the flag value that gets stored on a phase.
            status.Items [0].ImageIndex = 0;
            status.Items [1].ImageIndex = 1;
            status.Items [2].ImageIndex = 2;
            status.Items [3].ImageIndex = 3;

            char chk;
            DirectoryInfo root = new DirectoryInfo (mainform.projpath);
            foreach (DirectoryInfo d in root.GetDirectories ()) {
                chk = mainform.chkpermission (d.FullName);
                // Only folders for which mainform.chkpermission returns 'o' become choices here.
                if (chk == 'o')
                    projname.Items.Add (d.Name);
            }

            // Read-only users can still view and print, but every control that changes the list or
            // the project is disabled.
            if (mainform.curperm == 'r' || mainform.rdonly) {//read-only
                this.btncadd.Enabled = this.btnsave.Enabled = this.btnclear.Enabled = this.btnpdel.Enabled =
                this.up.Enabled = this.down.Enabled = this.delete.Enabled = this.status.Enabled = false;
                this.label3.Visible = false;
            }
        }
        private void project_Load(object sender, EventArgs e){
            projectview.SmallImageList = ilstatus;
            // A saved column-header layout is applied only when its file exists in the data
            // folder.
            if (File.Exists (mainform.datapath + "\\_projectview"))
                mainform.setchdr (projectview, "_projectview");

            string curprojname = mainform.mform.projname.Text;
            string nm = curprojname;
            // The main form names local projects with a "local_" prefix, so six characters are
            // stripped before matching: "local_Alpha" selects "Alpha" here, which loads it through
            // projname_SelectedIndexChanged.
            if (curprojname.IndexOf ("local_") == 0 && projname.Items.Contains (nm = nm.Substring (6)))
                projname.Text = nm;
        }
        private void add_Click(object sender, EventArgs e){ 
            addproject(); 
        }
        private void delete_Click(object sender, EventArgs e){
            // The list is marked as changed only when mainform.delselection returns true.
            if (mainform.delselection (projectview, true))
                btnsave.Enabled = true;
		}
        private void print_Click(object sender, EventArgs e) {
            print prn = new ProjectMaster.print();
            prn.PrintableListView();
            prn.Title = projname.Text + " Project Phases";
            prn.FitToPage = false;
            prn.mainlv = projectview;
            fprint fp = new fprint(prn);
            fp.ShowDialog();
        }
        /// <summary>
        /// Moves every row from the first to the last selected index up by one, walking forward so
        /// each row lands in the slot just freed. With rows A,B,C,D and C,D selected, the result is
        /// A,C,D,B. Rows between the first and last selection move and become selected as well.
        /// </summary>
        private void up_Click(object sender, EventArgs e){
            if (projectview.SelectedItems .Count <= 0)
                return;
            int cnt = projectview.SelectedIndices[0];
            // A selection that already starts at the top is left as it is.
            if (cnt <= 0) return;
            int last = projectview.SelectedIndices [projectview.SelectedIndices.Count - 1];
            while (cnt <= last){
                ListViewItem item = projectview.Items[cnt];
                projectview.Items.RemoveAt(cnt);
                projectview.Items.Insert(cnt - 1, item);
                projectview.Items[cnt - 1].Selected = true;
                cnt++;
            }//end while
            btnsave.Enabled = true;
            projectview.Refresh(); 
        }
        /// <summary>
        /// Mirror of up_Click: it walks backward from the last selected row so that each row moves
        /// down into the slot just freed, and it does nothing when the selection already ends at
        /// the bottom.
        /// </summary>
        private void down_Click(object sender, EventArgs e){
            if (projectview.SelectedItems.Count <= 0)
                return;
            int cnt = projectview.SelectedIndices [projectview.SelectedIndices.Count - 1];
            if (cnt >= projectview.Items.Count - 1) 
                return;
            int first = projectview.SelectedIndices[0];
            while (cnt >= first) {
                ListViewItem item = projectview.Items[cnt];
                projectview.Items.RemoveAt(cnt);
                projectview.Items.Insert(cnt + 1, item);
                projectview.Items[cnt + 1].Selected = true;
                cnt--;
            }//end while
            btnsave.Enabled = true;
            projectview.Refresh(); 
        }
        private void refresh_Click(object sender, EventArgs e){ 
            // Control.Refresh only repaints the form; it does not reload the project from its
            // file.
            Refresh(); 
        } 
        private void save_Click(object sender, EventArgs e) {
            if (saveproject ())
                Close ();
        }
		private void projname_SelectedIndexChanged(object sender, EventArgs e){
            // By this point projname.Text already holds the new name, but curpath still names the
            // loaded project, so agreeing to save writes the old project's rows to its own file
            // before the new project loads.
            if (btnsave.Enabled && mainform.msgqow(projname.Text) == DialogResult.Yes)             
                saveproject();
            loadproject();
		}
        private void btnclear_Click(object sender, EventArgs e) {
            clear();
        }
        private void label3_Click(object sender, EventArgs e){
            chdrform cf = new ProjectMaster.chdrform(this.projectview, "_projectview");
            cf.ShowDialog();
        }
        private void projectview_DragEnter(object sender, DragEventArgs e){
            // The drop is accepted only when the data offers the selected-items collection of a
            // ListView, which is what status_ItemDrag sends.
            for (int i = e.Data.GetFormats().Length -1, j = 0; j <= i; j++){
                if (e.Data.GetFormats()[j].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                    e.Effect = DragDropEffects.Move;
            }
        }
        private void projectview_DragDrop(object sender, DragEventArgs e) {
            // The drop position arrives in screen coordinates and is converted before hit-testing.
            Point m = projectview.PointToClient(new Point(e.X, e.Y));
            ListViewItem itm;
            try {
                itm = projectview.GetItemAt(m.X, m.Y);
            } catch {
                itm = null;
            }
            if (itm != null) {
                // The flag is the image index of the status item being dragged; saveproject later
                // writes it as the line prefix of the target row.
                int curstate = this.status.SelectedItems[0].ImageIndex;
                projectview.Items[itm.Index].ImageIndex = curstate;
                mainform.log.LogDebug(1, "Set " + itm.Text + " with " + states[curstate] + " Flag");
                btnsave.Enabled = true;
            }
        }
        private void status_ItemDrag(object sender, ItemDragEventArgs e){
            // Exactly one status flag can be dragged at a time.
            if (status.SelectedItems.Count != 1) return;//Change just 1 selected item
            try{
                status.DoDragDrop(status.SelectedItems, DragDropEffects.Move);
            }catch(Exception ex){
                MessageBox.Show(ex.Message);
            }
        }
        private void projectview_DoubleClick(object sender, EventArgs e) {
            // The column under the cursor picks the action. Columns 2 and 3 (Mail To and Mail CC)
            // send mail, 5 opens the template, 9 starts the mail program, 10 browses the data
            // folder, and the other listed columns open the phase editor.
            if (idxs[0] < 0) return;
            ListViewItem itm = projectview.Items[idxs[0]];
            int idx = idxs[1];
            switch (idx) {
                case (0):
                case (1):
                case (4):
                case (6):
                case (7):
                case (8):
                case (11):
                case (12):
                case (14):
                    editproject();
                    break;
                case (2):
                case (3):
                    string ccs = "";
                    // The CC text is built only when the Template column is filled. The number
                    // passed is the days left until the End Date: an end date 10 days ahead gives
                    // "10", and an end date that cannot be parsed falls back to now, which gives
                    // "0".
                    if (itm.SubItems[5].Text != "") {
                        DateTime rdt;
                        try {
                            rdt = DateTime.Parse(itm.SubItems[12].Text);
                        } catch {
                            rdt = DateTime.Now;
                        }
                        ccs = mainform.fixmail(itm.SubItems[5].Text, projname.Text, itm.SubItems[0].Text, ((rdt - DateTime.Today).Days).ToString());
                    }
                    // The text of the clicked column, Mail To or Mail CC, is passed as the
                    // recipient argument.
                    mainform.sendpmmail(this.projectview, itm.SubItems[0].Text, itm.SubItems[1].Text, itm.SubItems[idx].Text, itm.SubItems[3].Text, ccs, itm.SubItems[10].Text);
                    break;
                case (5):
                    templateform tmf = new templateform(itm.SubItems[idx].Text);
                    tmf.ShowDialog();
                    break;
                case (9):
                    if (mainform.mailsvr != "")
                        mainform.startprog(mainform.mailsvr, "Receive Mail Program");
                    break;
                case (10):
                    OpenFileDialog opf = new OpenFileDialog();
                    opf.InitialDirectory = itm.SubItems[idx].Text;
                    opf.ShowDialog();
                    opf.Dispose();
                    break;
            }//end switch
        }
        private void projectform_FormClosing(object sender, FormClosingEventArgs e){
            // Unsaved changes are offered for saving when the form closes, and the main form's
            // reference to this form is then cleared.
            if (btnsave.Enabled && mainform.msgqsbe(projname.Text) == DialogResult.Yes)             
                saveproject();
            mainform.pform = null; 
        }
        private void close_Click(object sender, EventArgs e){
            Close();
        }
        private void addproject(){//new phase
            // The phase dialog receives the index of the first selected row, or -1 when no row is
            // selected.
            if (projectview.SelectedIndices.Count > 0)
                mainform.phform = new phaseform (projectview.SelectedIndices [0], true);
            else 
                mainform.phform = new phaseform (-1, true);
            mainform.phform.ShowDialog();
        }
        private void editproject() {//edit one or more selected
            // Opens one modal phase dialog for each selected row, in the order of the selection.
            for (int i = 0; i < projectview.SelectedIndices.Count; i++) {
                mainform.phform = new phaseform(projectview.SelectedIndices[i], false, false);
                mainform.phform.ShowDialog();
            }
        }
        private void loadproject() {
            string startdt = "";
            string enddt = "";
            if (projname.Text == "") return;//null project exit directly
            try{
                projectview.Items.Clear();
                // Each entry of phases is one saved line of the chosen project's _project file;
                // curpath is set to that file as a side effect.
                phases = mainform.getfields(curpath = mainform.projpath + "\\" + projname.Text + "\\_project");
                int id;
                ListViewItem itm;
                foreach (string sa in phases) { 
                    // The first character is the status flag and the fields start after the colon:
                    // "1:Design,..." gives flag 1. Only a single digit is read.
                    id = sa[0]-'0';
                    itm = new ListViewItem(sa.Substring(2).Split(','));
                    // The period runs from the earliest non-empty Start Date (column 11) to the
                    // latest End Date (column 12). Both are compared as text, not as dates.
                    if (startdt == "" || 
                        (itm.SubItems[11].Text != "" && (itm.SubItems[11].Text.CompareTo(startdt))<0))
                        startdt = itm.SubItems[11].Text;
                    if (itm.SubItems[12].Text.CompareTo(enddt)>0)
                        enddt = itm.SubItems [12].Text;
                    itm.ImageIndex = id;
                    projectview.Items.Add(itm);
                    // Rows whose Type (column 13) does not start with 'P' are indented by three
                    // spaces, and saveproject trims them again. An empty Type throws here, which
                    // ends the load in the catch below.
                    if (itm.SubItems [13].Text [0] != 'P')
                        itm.Text = "   " + itm.Text;
                    // The last project loaded here becomes the source of the contacts and aliases
                    // that saveproject copies into a new project.
                    curproj = projname.Text;
                }//end foreach
            }catch{mainform.msge("Failed to load " + projname.Text + " project!");}
            if (startdt != "")
                period.Text = startdt + "  -  " + enddt;
            // Delete is offered only where editing is (btncadd is disabled for read-only users).
            btnpdel.Enabled = btncadd.Enabled;
            // A freshly loaded list counts as unchanged.
            btnsave.Enabled = false;
        }
        private bool saveproject() {
            string outs = "";
            if (projname.Text == "") {
                mainform.msgecreate("null project");
                return false;
            }
            string projdir;
            // A name without a folder becomes a new project. The folder gets a _permission file
            // naming the current login as Owner, and _contacts and _aliases are copied from the
            // last loaded project, or from datapath when none was loaded. Copy failures are
            // ignored. The project is then registered with the "local_" prefix in
            // mainform.projects and in the main form's list.
            if (!Directory.Exists(projdir = mainform.projpath + "\\" + projname.Text)) {//create project directory
                Directory.CreateDirectory(projdir);
                mainform.savefile(projdir + "\\_permission", mainform.login + ",Owner");
                string copyfrom;
                if (curproj == "")
                    copyfrom = mainform.datapath;
                else
                    copyfrom = mainform.projpath + "\\" + curproj;
                try {
                    File.Copy(copyfrom + "\\_contacts", projdir + "\\_contacts");
                } catch { }
                try {
                    File.Copy(copyfrom + "\\_aliases", projdir + "\\_aliases");
                } catch { }
                mainform.ProjectInfo newpj = new mainform.ProjectInfo();
                newpj.name = "local_" + projname.Text;
                newpj.path = projdir;
                newpj.permission = 'o';
                mainform.projects.Add(newpj);
                mainform.mform.projname.Items.Add(newpj.name);
                curpath = projdir + "\\_project";
            }
            string line, imgidx;
            int ja;
            foreach (ListViewItem ph in projectview.Items) {
                // Each row becomes "flag:field,field,...", and a row without an image is written
                // with flag 0. For flag 2 with fields "Build" and "a@x", the line is
                // "2:Build,a@x". The display indent is trimmed from the name first.
                imgidx = ph.ImageIndex < 0 ? "0" : ph.ImageIndex.ToString();
                line = imgidx + ":";
                ph.SubItems[0].Text = ph.SubItems[0].Text.TrimStart();
                for (ja = 0; ja < ph.SubItems.Count; ja++)
                    line = line + ph.SubItems[ja].Text + ",";
                line = line.Substring (0, line.Length - 1);
                outs = outs + line + "\r\n";
            }//end foreach
            // Removes the trailing CR LF, so the file does not end with an empty line.
            if (outs != "")
                outs = outs.Substring(0, outs.Length - 2);
            if (!mainform.savefile(curpath, outs))
                mainform.msgewe(projname.Text);
            else {
                // If the project whose file was written (curpath, which stays on the loaded project
                // when another one is chosen) is the one shown in the main form, that form's
                // phases, project view and graph are rebuilt from the saved text.
                if (curpath.Insert(mainform.projpath.Length + 1, "local_") == mainform.projpath + "\\" + mainform.mform.projname.Text + "\\_project") {
                    mainform.phases = outs.Replace("\r\n", "\n").Split('\n');
                    mainform.mform.makeproject();
                    mainform.mform.gplot.makegraph();
                }
                btnsave.Enabled = false;
                mainform.log.LogInfo(0, "Save " + projname.Text + " project");
            }
            // Only the unnamed-project case returns false.
            return true;
        }
        private void projectview_MouseDown(object sender, MouseEventArgs e) {
            try {
                idxs = mainform.getidxs(projectview, e);
            }catch (Exception ex){ 
                idxs[0] = idxs[1] = -1 ; 
                MessageBox.Show(ex.Message);
            }
        }
        private void btnpdel_Click(object sender, EventArgs e) {
            string d;
            // Deletion needs a name, an existing folder and a Yes to the confirmation; the whole
            // folder is then removed recursively.
            if (projname.Text == "" || !Directory.Exists(d = mainform.projpath + "\\" + projname.Text) ||
                mainform.msgqdel(projname.Text) != DialogResult.Yes)
                return;
            Directory.Delete(d, true);
            string nm = "local_" + projname.Text;
            projname.Items.Remove(projname.Text);
            // Only the first ProjectInfo entry with the matching prefixed name is removed.
            for (int i = 0; i < mainform.projects.Count; i++)
                if (((mainform.ProjectInfo)mainform.projects[i]).name == nm) {
                    mainform.projects.Remove(mainform.projects[i]);
                    break;
                }
            // When the deleted project is the current one, the main form is cleared and the saved
            // current-project file is removed; otherwise this form switches back to the current
            // project. Either way the main form's list forgets it.
            if (mainform.curproject == nm) {
                mainform.mform.projname.Text = "";
                try{File.Delete(mainform.datapath+"\\_current");}
                catch { }
                clear();
            } else if (mainform.curproject.IndexOf ("local_") == 0) projname.Text = mainform.curproject.Substring (6);
            else clear();
            mainform.mform.projname.Items.Remove(nm);
        }
        private void clear() {
            projectview.Items.Clear();
            projname.Text = "";
            this.btnpdel.Enabled = this.btnsave.Enabled = false;
        }
        private void projname_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter only reassigns the text; any other key marks the list as changed so a typed
            // new name can be saved as a new project, unless the form is read-only.
            if (e.KeyChar == (char)13) {
                // Enter reassigns the text only when it matches an existing project.
                if (projname.Items.Contains(projname.Text))
                    projname.Text = projname.Text;
            }
            else btnsave.Enabled = btncadd.Enabled;
        }
        private void projectview_KeyPress(object sender, KeyPressEventArgs e) {
            // Character 1 is Ctrl+A, which selects every row.
            if (e.KeyChar == 1)
                mainform.selectall(projectview);
        }

        #region Windows Form Designer generated code
        protected override void Dispose( bool disposing ){
            if( disposing ){
                if (components != null){
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// The column order set here fixes the subitem indexes used throughout: 0 Phase Name, 1
        /// Mail From, 2 Mail To, 3 Mail CC, 4 Reminder, 5 Template, 9 Mail Folder, 10 Data Folder,
        /// 11 Start Date, 12 End Date and 13 Type. Columns 6 to 8 and 13 have zero width.
        /// </summary>
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(projectform));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("");
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.projectview = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader(5);
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader(5);
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader(6);
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader(8);
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader(7);
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader(4);
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.ilstatus = new System.Windows.Forms.ImageList(this.components);
            this.status = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnprint = new System.Windows.Forms.Label();
            this.btnsave = new System.Windows.Forms.Label();
            this.btncadd = new System.Windows.Forms.Label();
            this.delete = new System.Windows.Forms.Label();
            this.btnclear = new System.Windows.Forms.Label();
            this.refresh = new System.Windows.Forms.Label();
            this.close = new System.Windows.Forms.Label();
            this.down = new System.Windows.Forms.Label();
            this.up = new System.Windows.Forms.Label();
            this.period = new System.Windows.Forms.Label();
            this.projname = new System.Windows.Forms.ComboBox();
            this.btnpdel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(52, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "Project:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(634, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "Period:";
            // 
            // projectview
            // 
            this.projectview.AllowDrop = true;
            this.projectview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14});
            this.projectview.FullRowSelect = true;
            this.projectview.GridLines = true;
            this.projectview.Location = new System.Drawing.Point(54, 49);
            this.projectview.Name = "projectview";
            this.projectview.Size = new System.Drawing.Size(804, 507);
            this.projectview.SmallImageList = this.ilstatus;
            this.projectview.StateImageList = this.ilstatus;
            this.projectview.TabIndex = 9;
            this.projectview.UseCompatibleStateImageBehavior = false;
            this.projectview.View = System.Windows.Forms.View.Details;
            this.projectview.DoubleClick += new System.EventHandler(this.projectview_DoubleClick);
            this.projectview.DragDrop += new System.Windows.Forms.DragEventHandler(this.projectview_DragDrop);
            this.projectview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.projectview_MouseDown);
            this.projectview.DragEnter += new System.Windows.Forms.DragEventHandler(this.projectview_DragEnter);
            this.projectview.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.projectview_KeyPress);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Phase Name";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Mail From";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Mail To";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Mail CC";
            this.columnHeader4.Width = 120;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Reminder";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Template";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Mail URL";
            this.columnHeader7.Width = 0;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "User";
            this.columnHeader8.Width = 0;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Password";
            this.columnHeader9.Width = 0;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Mail Folder";
            this.columnHeader10.Width = 111;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Data Folder";
            this.columnHeader11.Width = 100;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Start Date";
            this.columnHeader12.Width = 80;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "End Date";
            this.columnHeader13.Width = 80;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Type";
            this.columnHeader14.Width = 0;
            // 
            // ilstatus
            // 
            this.ilstatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilstatus.ImageStream")));
            this.ilstatus.TransparentColor = System.Drawing.Color.Transparent;
            this.ilstatus.Images.SetKeyName(0, "null20.png");
            this.ilstatus.Images.SetKeyName(1, "Apply.png");
            this.ilstatus.Images.SetKeyName(2, "yellow16.png");
            this.ilstatus.Images.SetKeyName(3, "red16.png");
            this.ilstatus.Images.SetKeyName(4, "sedit.png");
            this.ilstatus.Images.SetKeyName(5, "smail.png");
            this.ilstatus.Images.SetKeyName(6, "smsg.png");
            this.ilstatus.Images.SetKeyName(7, "sfolder.PNG");
            this.ilstatus.Images.SetKeyName(8, "mail.png");
            // 
            // status
            // 
            this.status.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18});
            this.status.GridLines = true;
            this.status.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.status.Location = new System.Drawing.Point(17, 223);
            this.status.Name = "status";
            this.status.Scrollable = false;
            this.status.Size = new System.Drawing.Size(20, 78);
            this.status.SmallImageList = this.ilstatus;
            this.status.TabIndex = 57;
            this.status.UseCompatibleStateImageBehavior = false;
            this.status.View = System.Windows.Forms.View.SmallIcon;
            this.status.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.status_ItemDrag);
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "";
            this.columnHeader15.Width = 20;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "";
            this.columnHeader16.Width = 20;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "";
            this.columnHeader17.Width = 20;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "";
            this.columnHeader18.Width = 20;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(799, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(58, 28);
            this.panel1.TabIndex = 58;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Snow;
            this.label3.Location = new System.Drawing.Point(8, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "Change";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(868, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 59;
            this.label4.Text = "_____";
            // 
            // btnprint
            // 
            this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
            this.btnprint.Location = new System.Drawing.Point(868, 460);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(32, 44);
            this.btnprint.TabIndex = 62;
            this.btnprint.Click += new System.EventHandler(this.print_Click);
            // 
            // btnsave
            // 
            this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
            this.btnsave.Location = new System.Drawing.Point(869, 338);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(33, 47);
            this.btnsave.TabIndex = 61;
            this.btnsave.Click += new System.EventHandler(this.save_Click);
            // 
            // btncadd
            // 
            this.btncadd.Image = ((System.Drawing.Image)(resources.GetObject("btncadd.Image")));
            this.btncadd.Location = new System.Drawing.Point(867, 280);
            this.btncadd.Name = "btncadd";
            this.btncadd.Size = new System.Drawing.Size(33, 47);
            this.btncadd.TabIndex = 60;
            this.btncadd.Click += new System.EventHandler(this.add_Click);
            // 
            // delete
            // 
            this.delete.Image = ((System.Drawing.Image)(resources.GetObject("delete.Image")));
            this.delete.Location = new System.Drawing.Point(870, 407);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(26, 25);
            this.delete.TabIndex = 54;
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // btnclear
            // 
            this.btnclear.Image = global::ProjectMaster.Properties.Resources.btnclear1;
            this.btnclear.Location = new System.Drawing.Point(346, 569);
            this.btnclear.Name = "btnclear";
            this.btnclear.Size = new System.Drawing.Size(74, 41);
            this.btnclear.TabIndex = 53;
            this.btnclear.Click += new System.EventHandler(this.btnclear_Click);
            // 
            // refresh
            // 
            this.refresh.Image = global::ProjectMaster.Properties.Resources.btnrefresh1;
            this.refresh.Location = new System.Drawing.Point(421, 569);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(74, 41);
            this.refresh.TabIndex = 22;
            this.refresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // close
            // 
            this.close.Image = ((System.Drawing.Image)(resources.GetObject("close.Image")));
            this.close.Location = new System.Drawing.Point(498, 569);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(74, 41);
            this.close.TabIndex = 17;
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // down
            // 
            this.down.Image = ((System.Drawing.Image)(resources.GetObject("down.Image")));
            this.down.Location = new System.Drawing.Point(870, 189);
            this.down.Name = "down";
            this.down.Size = new System.Drawing.Size(26, 25);
            this.down.TabIndex = 15;
            this.down.Click += new System.EventHandler(this.down_Click);
            // 
            // up
            // 
            this.up.Image = ((System.Drawing.Image)(resources.GetObject("up.Image")));
            this.up.Location = new System.Drawing.Point(870, 129);
            this.up.Name = "up";
            this.up.Size = new System.Drawing.Size(26, 25);
            this.up.TabIndex = 14;
            this.up.Click += new System.EventHandler(this.up_Click);
            // 
            // period
            // 
            this.period.AutoSize = true;
            this.period.Location = new System.Drawing.Point(679, 16);
            this.period.Name = "period";
            this.period.Size = new System.Drawing.Size(0, 13);
            this.period.TabIndex = 64;
            // 
            // projname
            // 
            this.projname.FormattingEnabled = true;
            this.projname.Location = new System.Drawing.Point(105, 13);
            this.projname.Name = "projname";
            this.projname.Size = new System.Drawing.Size(134, 21);
            this.projname.TabIndex = 65;
            this.projname.SelectedIndexChanged += new System.EventHandler(this.projname_SelectedIndexChanged);
            this.projname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.projname_KeyPress);
            // 
            // btnpdel
            // 
            this.btnpdel.Image = ((System.Drawing.Image)(resources.GetObject("btnpdel.Image")));
            this.btnpdel.Location = new System.Drawing.Point(255, 12);
            this.btnpdel.Name = "btnpdel";
            this.btnpdel.Size = new System.Drawing.Size(26, 25);
            this.btnpdel.TabIndex = 66;
            this.btnpdel.Click += new System.EventHandler(this.btnpdel_Click);
            // 
            // projectform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(912, 623);
            this.Controls.Add(this.btnpdel);
            this.Controls.Add(this.projname);
            this.Controls.Add(this.period);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btncadd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.status);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.btnclear);
            this.Controls.Add(this.refresh);
            this.Controls.Add(this.close);
            this.Controls.Add(this.down);
            this.Controls.Add(this.up);
            this.Controls.Add(this.projectview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "projectform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Define Project";
            this.Load += new System.EventHandler(this.project_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.projectform_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}//end projectform class
}//end ProjectMaster namespace
