/*
 * Edits the notes of one project phase, kept in a CSV file whose name gives the phase. Notes live
 * in sals as date and text pairs. The list view shows them with each text line split into
 * 80-character rows, and only a note's first row is dated. Clicking a row maps it back to its
 * note, opens noteitemform on it and reads the edited text from ssubitem; a change enables Save
 * and redraws the view. Saving rewrites the view as one row per note and hands it to
 * mainform.putcsv. Unless permission is read-only, a new empty note dated now is appended on load.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectMaster {
    public class noteform : Form {
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private IContainer components = null;
        private ImageList imageList1;
        public ListView noteview;
        private Label label1;
        public TextBox ssubitem;
        private Button btnsave;
        private Button close;
        private Button btnrefresh;
        private Button btnprint;
        private string notepath;
        private string phase;
        private noteitemform niform;
        private int sidx;
        /// <summary>
        /// idxs[0] is the clicked row, set by mainform.getidxs on mouse down.
        /// </summary>
        private int[] idxs = new int[2];
        /// <summary>
        /// Holds one string[] per note, date then text, in file order; the view's rows are rebuilt
        /// from it.
        /// </summary>
        private ArrayList sals = new ArrayList();
        private ActivityLog log;
        #region Initialization
        public noteform(string path) {
            this.InitializeComponent();
            this.log = mainform.log;
            this.notepath = path;
            // The phase is the file name without its last four characters, so a path ending in
            // \design.csv gives design.
            this.phase = path.Substring(path.LastIndexOf('\\') + 1);
            this.phase = this.phase.Substring(0, this.phase.Length - 4);
            this.getnotes();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.noteview = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.ssubitem = new System.Windows.Forms.TextBox();
            this.btnsave = new System.Windows.Forms.Button();
            this.close = new System.Windows.Forms.Button();
            this.btnrefresh = new System.Windows.Forms.Button();
            this.btnprint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // noteview
            // 
            this.noteview.AllowColumnReorder = true;
            this.noteview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.noteview.FullRowSelect = true;
            this.noteview.GridLines = true;
            this.noteview.LabelEdit = true;
            this.noteview.Location = new System.Drawing.Point(9, 9);
            this.noteview.Name = "noteview";
            this.noteview.Size = new System.Drawing.Size(588, 427);
            this.noteview.SmallImageList = this.imageList1;
            this.noteview.TabIndex = 0;
            this.noteview.UseCompatibleStateImageBehavior = false;
            this.noteview.View = System.Windows.Forms.View.Details;
            this.noteview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.noteview_MouseDown);
            this.noteview.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.noteview_KeyPress);
            this.noteview.Click += new System.EventHandler(this.noteview_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Date";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Notes";
            this.columnHeader2.Width = 500;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(19, 19);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 448);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "* Cntl-D to finish edit";
            // 
            // ssubitem
            // 
            this.ssubitem.Location = new System.Drawing.Point(13, 465);
            this.ssubitem.Name = "ssubitem";
            this.ssubitem.Size = new System.Drawing.Size(100, 20);
            this.ssubitem.TabIndex = 30;
            this.ssubitem.Visible = false;
            // 
            // btnsave
            // 
            this.btnsave.BackColor = System.Drawing.Color.OliveDrab;
            this.btnsave.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnsave.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnsave.Location = new System.Drawing.Point(327, 452);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(75, 33);
            this.btnsave.TabIndex = 59;
            this.btnsave.Text = "Save";
            this.btnsave.UseVisualStyleBackColor = false;
            this.btnsave.Click += new System.EventHandler(this.save_Click);
            // 
            // close
            // 
            this.close.BackColor = System.Drawing.Color.OliveDrab;
            this.close.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.close.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.close.Location = new System.Drawing.Point(420, 452);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(75, 33);
            this.close.TabIndex = 58;
            this.close.Text = "Close";
            this.close.UseVisualStyleBackColor = false;
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // btnrefresh
            // 
            this.btnrefresh.BackColor = System.Drawing.Color.OliveDrab;
            this.btnrefresh.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnrefresh.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnrefresh.Location = new System.Drawing.Point(146, 452);
            this.btnrefresh.Name = "btnrefresh";
            this.btnrefresh.Size = new System.Drawing.Size(75, 33);
            this.btnrefresh.TabIndex = 61;
            this.btnrefresh.Text = "Clear";
            this.btnrefresh.UseVisualStyleBackColor = false;
            this.btnrefresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // btnprint
            // 
            this.btnprint.BackColor = System.Drawing.Color.OliveDrab;
            this.btnprint.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnprint.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnprint.Location = new System.Drawing.Point(237, 452);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(75, 33);
            this.btnprint.TabIndex = 60;
            this.btnprint.Text = "Print";
            this.btnprint.UseVisualStyleBackColor = false;
            this.btnprint.Click += new System.EventHandler(this.print_Click);
            // 
            // noteform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Goldenrod;
            this.ClientSize = new System.Drawing.Size(606, 501);
            this.Controls.Add(this.btnrefresh);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.close);
            this.Controls.Add(this.ssubitem);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.noteview);
            this.Name = "noteform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Notes Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.noteform_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void noteview_Click(object sender, EventArgs e) {
            if (mainform.curperm == 'r')
                return;
            string[] sal = new string[2] { "", "" };
            this.sidx = 0;
            ListViewItem item = this.noteview.Items[this.idxs[0]];
            int i, j = 0;
            // Only a note's first row carries a date, so counting the dated rows after row 0 gives
            // the note's index. With rows 0 date A, 1 text, 2 date B and 3 text, a click on row 3
            // gives sidx 1 and idxs[0] 2.
            for (i = 1; i <= item.Index; i++) {
                if (this.noteview.Items[i].Text != "") {
                    this.sidx++;
                    j = i;
                }
            }
            this.idxs[0] = j;
            this.niform = new noteitemform(this, (string[])this.sals[this.sidx]);
            this.niform.ShowDialog();
            // An empty or unchanged edit leaves the note unchanged. Otherwise the note is updated,
            // Save is enabled and the view is rebuilt.
            sal = (string[])this.sals[this.sidx];
            if (this.ssubitem.Text != "" && this.ssubitem.Text.CompareTo(sal[1]) != 0) {
                // sal is the same array held in sals, so this also updates the stored note.
                sal[1] = this.ssubitem.Text;
                this.sals[this.sidx] = (object)sal;
                this.btnsave.Enabled = true;
                this.setnotes();
            }
        }

        private void noteview_MouseDown(object sender, MouseEventArgs e) {
            this.idxs = mainform.getidxs(this.noteview, e);
        }

        private void print_Click(object sender, EventArgs e) {
            print printsource = new print();
            printsource.PrintableListView();
            printsource.Title = mainform.curproject + " Project " + this.phase + " Notes";
            printsource.FitToPage = false;
            printsource.mainlv = this.noteview;
            fprint fp = new fprint(printsource);
            fp.ShowDialog();
        }

        private void refresh_Click(object sender, EventArgs e) {
            this.noteview.Items.Clear();
            // Reloading from the file drops unsaved edits, and getnotes disables Save again.
            this.sals.Clear();
            this.getnotes();
        }

        private void save_Click(object sender, EventArgs e) {
            this.savenotes();
            this.Close();
        }

        private void close_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void noteform_FormClosing(object sender, FormClosingEventArgs e) {
            // Save stays enabled after an unsaved edit, so its state decides whether to prompt
            // here.
            if (this.btnsave.Enabled)
                if (mainform.msgqsbe("") == DialogResult.Yes)
                    this.savenotes();
            mainform.mform.phaseview.SelectedItems.Clear();
            mainform.nform = null;
        }

        private void getnotes() {
            string data;
            // Starts with one blank row that the first note's date fills; expsubitem then returns
            // a new blank row for each following note.
            ListViewItem item = this.noteview.Items.Add("");
            item.SubItems.Add("");
            if (System.IO.File.Exists(this.notepath)) {
                data = mainform.getfile(this.notepath);
                CsvStream cs = new CsvStream();
                cs.setstream(new System.IO.StringReader(data));
                // The first CSV row is skipped as the header, and rows with fewer than two fields
                // are dropped.
                if (cs.GetNextRow() != null) {
                    string[] sal;
                    while ((sal = cs.GetNextRow()) != null) {
                        if (sal.Length < 2)
                            continue;
                        this.sals.Add((object)sal);
                        item.Text = sal[0];
                        item = this.expsubitem(item, sal[1]);
                    }
                    this.sidx = this.sals.Count - 1;
                    this.idxs[0] = this.noteview.Items.Count - 1;
                    this.idxs[1] = 1;
                }
            } else data = "";
            if (mainform.curperm != 'r') {
                string[] sal = new string[2] { item.Text = String.Format("{0:yyyy-MM-dd HH:mm}", System.DateTime.Now), "" };
                this.sals.Add(sal);
                item.SubItems.Add("");
                this.noteview.EnsureVisible(this.noteview.Items.Count - 1);
            }
            this.btnsave.Enabled = false;
        }

        private ListViewItem expsubitem(ListViewItem li, string str) {
            // Text is split on line breaks, empty lines are dropped, and each line is cut into
            // 80-character pieces, one per row. For example, a 170-character line fills rows of
            // 80, 80 and 10 characters.
            string temp = str.Replace("\r\n", "\n");
            string[] ss = temp.Split(new char[] { '\n' });

            for (int j = 0; j < ss.Length; j++) {
                string s = (string)ss[j];
                if (s == "") continue;
                int length = s.Length;
                while (length > 0) {
                    int nCount = length > 80 ? 80 : length;
                    li.SubItems[1].Text = s.Substring(0, nCount);
                    s = s.Substring(nCount);
                    length -= nCount;
                    // Each piece is followed by a new blank row, so the returned row is empty and
                    // ready for the next note's date. Text with no non-empty line adds no rows and
                    // returns li itself.
                    li = this.noteview.Items.Add("");
                    li.SubItems.Add("");
                }
                if (j > 0 && j < ss.Length - 1)
                    li.SubItems.Add("");
            }
            return li;
        }

        private void setnotes() {
            this.noteview.Items.Clear();
            ListViewItem li = this.noteview.Items.Add("");
            li.SubItems.Add("");
            for (int i = 0; i < this.sals.Count; i++) {
                string[] sal = (string[])this.sals[i];
                if (sal == null)
                    continue;
                li.Text = sal[0];
                li = this.expsubitem(li, sal[1]);
            }
            // Removes the blank trailing row that expsubitem leaves behind; a last note without
            // text (the new one) keeps its dated row.
            if (li.Text == "") li.Remove();
        }

        private void savenotes() {
            this.noteview.Items.Clear();
            // Rebuilds the view with one unsplit row per note so that putcsv writes whole notes.
            // Entries with no date or no text are left out.
            foreach (string[] sal in this.sals) {
                if (sal[0] == "" || sal[1] == "")
                    continue;
                ListViewItem item = this.noteview.Items.Add(sal[0]);
                item.SubItems.Add(sal[1]);
            }
            mainform.putcsv(this.noteview, this.notepath);
            this.log.LogInfo(1, "Add  [ " + mainform.curproject + " -- " + this.phase + " ] Notes");
            // Disabling Save marks the notes as stored, so closing no longer prompts.
            this.btnsave.Enabled = false;
        }

        private void noteview_KeyPress(object sender, KeyPressEventArgs e) {
            // Character 1 is what Ctrl+A produces in KeyPress.
            if (e.KeyChar == 1)
                mainform.selectall(this.noteview);
        }
    }
}
