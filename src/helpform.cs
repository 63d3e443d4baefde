/*
 * Shows the help manual: picking a topic in the left list loads that topic's HTML page from the
 * manual folder into the embedded browser and appends its full path to a history list. The prev
 * and next labels walk that history through a shared index, curidx. Closing the form clears the
 * main form's reference to it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ProjectMaster {
    public class helpform : Form {
        private Label next;
        private Label prev;
        private WebBrowser manview;
        private VScrollBar vScrollBar1;
        private ListView category;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label label2;
        private Label label1;
        private IContainer components = null;
        private string manpath;
        private ArrayList history = new ArrayList();
        /// <summary>
        /// Index into history of the page shown last; it stays -1 until the first topic is picked.
        /// </summary>
        private int curidx = -1;
        #region Initialization
        public helpform() {
            this.InitializeComponent();
        }

        //like the form loader, execute when the form is loaded
        private void helpform_Load(object sender, EventArgs e) {
            // Topic files are looked up under the manual folder of the running version, so picking
            // a topic loads manpath\dfcontact.html, for example.
            this.manpath = mainform.exepath + "\\" + mainform.version + "\\manual";
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(helpform));
            this.next = new System.Windows.Forms.Label();
            this.manview = new System.Windows.Forms.WebBrowser();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.category = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.prev = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // next
            // 
            this.next.Image = global::ProjectMaster.Properties.Resources.next;
            this.next.Location = new System.Drawing.Point(476, 511);
            this.next.Name = "next";
            this.next.Size = new System.Drawing.Size(53, 35);
            this.next.TabIndex = 38;
            this.next.Click += new System.EventHandler(this.next_Click);
            // 
            // manview
            // 
            this.manview.Location = new System.Drawing.Point(213, 8);
            this.manview.MinimumSize = new System.Drawing.Size(20, 22);
            this.manview.Name = "manview";
            this.manview.Size = new System.Drawing.Size(496, 495);
            this.manview.TabIndex = 35;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(209, 1);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(3, 551);
            this.vScrollBar1.TabIndex = 34;
            // 
            // category
            // 
            this.category.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.category.FullRowSelect = true;
            this.category.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Quick Start",
                        ""}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)))),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Define/Modify Contact and Alias",
                        "dfcontact.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Using Contact to Do a Lot",
                        "actcontact.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Define/Modify Mail Template",
                        "dfreminder.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Define/Modify Project",
                        "dfproject.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Activate Program though Project View",
                        "actproject.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Schedule Events",
                        "dfschedule.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Backup/Review/Restore Project",
                        "subackup.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Setup Automatic Program Upgrade",
                        "suupgrade.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Initiate SyncMaster Backup Process",
                        "susyncmaster.html"}, -1),
            new System.Windows.Forms.ListViewItem(""),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Main Content"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)))),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Main Form",
                        "mainform.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "System Configuration Form",
                        "sysconfig.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Contact Form",
                        "contact.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Mail Template Form",
                        "mtemp.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Project Form",
                        "project.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Schedule Form",
                        "schedule.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Schedule Status Form",
                        "schedstat.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Report Form",
                        "report.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Import/Export Form",
                        "imexport.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Merge Form",
                        "merge.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Backup/Review/Restore Form",
                        "backup.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "!SyncMaster Backup Form",
                        "syncmaster.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Log Form",
                        "log.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Report Bug Form",
                        "bugreport.html"}, -1),
            new System.Windows.Forms.ListViewItem(""),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Other Content"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "IP Phone Form",
                        "iphone.html"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Merge Selection Form",
                        "mergesel.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Print Form",
                        "print.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Phase Form",
                        "projectrec.html"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Schedule Record Form",
                        "schedrec.html"}, -1)});
            this.category.Location = new System.Drawing.Point(7, 46);
            this.category.MultiSelect = false;
            this.category.Name = "category";
            this.category.Size = new System.Drawing.Size(200, 506);
            this.category.TabIndex = 33;
            this.category.UseCompatibleStateImageBehavior = false;
            this.category.View = System.Windows.Forms.View.Details;
            this.category.SelectedIndexChanged += new System.EventHandler(this.category_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Help Category";
            this.columnHeader1.Width = 240;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(111, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 12);
            this.label2.TabIndex = 32;
            this.label2.Text = "Manual";
            // 
            // label1
            // 
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(21, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 28);
            this.label1.TabIndex = 31;
            // 
            // prev
            // 
            this.prev.Image = global::ProjectMaster.Properties.Resources.prev;
            this.prev.Location = new System.Drawing.Point(396, 510);
            this.prev.Name = "prev";
            this.prev.Size = new System.Drawing.Size(54, 35);
            this.prev.TabIndex = 37;
            this.prev.Click += new System.EventHandler(this.prev_Click);
            // 
            // helpform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(716, 553);
            this.Controls.Add(this.next);
            this.Controls.Add(this.prev);
            this.Controls.Add(this.manview);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.category);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "helpform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "!ProjectMaster Help";
            this.Load += new System.EventHandler(this.helpform_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.helpform_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void prev_Click(object sender, EventArgs e) {
            // Going back only moves the index, and history keeps every entry.
            if (this.curidx <= 0 || this.history.Count < 2)
                return;
            this.curidx--;
            this.manview.Navigate(new Uri(history[this.curidx].ToString()));
        }

        private void next_Click(object sender, EventArgs e) {
            if (this.curidx >= (this.history.Count - 1))
                return;
            this.curidx++;
            this.manview.Navigate(new Uri(history[this.curidx].ToString()));
        }

        private void category_SelectedIndexChanged(object sender, EventArgs e) {
            string page;
            // Blank spacer rows and bold heading rows are ignored. Spacers have empty text, and
            // headings have an empty or missing second column; a missing column throws, and the
            // catch returns.
            try {
                if (this.category.SelectedItems.Count <= 0 || this.category.SelectedItems[0].Text == "")
                    return;
                if ((page = this.category.SelectedItems[0].SubItems[1].Text) == "")
                    return;
            } catch { return; }
            // Each pick is appended at the end, even after going back, so curidx jumps to the
            // newest entry. Pages stepped back over stay in place and are reached again with prev.
            // A path that fails to navigate still stays in history.
            this.curidx = this.history.Count;
            page = this.manpath + "\\" + page;
            this.history.Add((object)page);
            try { this.manview.Navigate(new Uri(page)); } catch { mainform.msge("Invalid file Path!"); }

        }

        private void helpform_FormClosing(object sender, FormClosingEventArgs e) {
            mainform.hform = null;
        }
    }
}
