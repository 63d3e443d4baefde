/*
 * A Windows Forms window for browsing an activity log held by the shared ActivityLog object: it
 * pages through entries, filters and colours them by level, searches them, clears entries and
 * deletes named log files. Most handlers only change settings on that log object and then ask it
 * to refill logview through getlog. Page navigation is funnelled through the curpage label: every
 * page button writes its text, and curpage_TextChanged parses it, sets the log's zero-based
 * curpage and reloads. Page pointers are rebuilt by getptrs between clearing and setting
 * disable_ptr. Search state (snum, cnum, founds, prefound) persists between calls, so repeated
 * searches step through matches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;
using System.DirectoryServices;

namespace ProjectMaster
{
    public class logform : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label btndelete;
        /// <summary>
        /// Shows the current page as a 1-based number; changing its text is what loads a page.
        /// </summary>
        public System.Windows.Forms.Label curpage;
        private System.Windows.Forms.Button setpage;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox clearlevel;
        private System.Windows.Forms.Button btnsearch;
        public System.Windows.Forms.ComboBox loglpp;
        /// <summary>
        /// Shows the page count, taken from logptrs.Count.
        /// </summary>
        public System.Windows.Forms.Label lblcurpage;
        private System.Windows.Forms.ComboBox logsrc;
        private System.Windows.Forms.Label vfirst;
        /// <summary>
        /// HighlightMatches compares an item's ImageIndex with a level digit, so the image order
        /// stands for level numbers.
        /// </summary>
        private System.Windows.Forms.ImageList ilevels;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TextBox spattern;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox setcurpage;
        private System.Windows.Forms.Label vend;
        private System.Windows.Forms.Label vback;
        private System.Windows.Forms.Label vfor;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox clevel;
        private System.Windows.Forms.Label btnclose;
        public System.Windows.Forms.TextBox saveday;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ListView logview;
        public System.Windows.Forms.ComboBox vlevel;
        private System.Windows.Forms.Label close;
        private DirectoryEntry directoryEntry1;
        public static string version;
        private mainform mform;

        public int logpos;

        /// <summary>
        /// Path of the _log.ts file under logpath, or under datapath if logpath cannot be listed;
        /// it is emptied when the form closes.
        /// </summary>
        private string tsfile;

        /// <summary>
        /// Captured at construction; the code uses this.log and mainform.log alike, and both name
        /// the same object unless mainform.log is replaced later.
        /// </summary>
        private ActivityLog log = mainform.log;
        /// <summary>
        /// Selects the shown log in filelock, logfile and logfs: 0 global, 1 current project, 2 a
        /// named log file.
        /// </summary>
        private int curidx = 0;
        /// <summary>
        /// One search hit: lidx is the row in logview, sidx the subitem column, with 0 meaning a
        /// level match that colours the whole row.
        /// </summary>
        public struct found
        {
            public int lidx;
            public int sidx;
        }

        /// <summary>
        /// Search cursor and start point, as absolute line numbers (page index times lines per page
        /// plus row); both -1 when no search is in progress.
        /// </summary>
        private int cnum;
        private int snum;
        /// <summary>
        /// Last raw search text; pat holds its upper-case form, or a level digit for single-letter
        /// searches.
        /// </summary>
        private string pattern = "";
        private string pat;
        /// <summary>
        /// The hit currently marked gold, which turns back to yellow when the next hit is marked;
        /// lidx -1 means none.
        /// </summary>
        private found prefound = new found();
        private int[] coly = new int[6];

        /// <summary>
        /// Hits on the current screen not yet visited; highlightone consumes them from the front.
        /// </summary>
        private ArrayList founds = new ArrayList();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(logform));
            this.curpage = new System.Windows.Forms.Label();
            this.setpage = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.clearlevel = new System.Windows.Forms.ComboBox();
            this.btnsearch = new System.Windows.Forms.Button();
            this.loglpp = new System.Windows.Forms.ComboBox();
            this.lblcurpage = new System.Windows.Forms.Label();
            this.logsrc = new System.Windows.Forms.ComboBox();
            this.ilevels = new System.Windows.Forms.ImageList(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.spattern = new System.Windows.Forms.TextBox();
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.setcurpage = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.clevel = new System.Windows.Forms.ComboBox();
            this.btnclose = new System.Windows.Forms.Label();
            this.saveday = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.logview = new System.Windows.Forms.ListView();
            this.vlevel = new System.Windows.Forms.ComboBox();
            this.close = new System.Windows.Forms.Label();
            this.btndelete = new System.Windows.Forms.Label();
            this.vfirst = new System.Windows.Forms.Label();
            this.vend = new System.Windows.Forms.Label();
            this.vback = new System.Windows.Forms.Label();
            this.vfor = new System.Windows.Forms.Label();
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.SuspendLayout();
            // 
            // curpage
            // 
            this.curpage.AutoSize = true;
            this.curpage.Location = new System.Drawing.Point(406, 326);
            this.curpage.Name = "curpage";
            this.curpage.Size = new System.Drawing.Size(13, 13);
            this.curpage.TabIndex = 66;
            this.curpage.Text = "1";
            this.curpage.TextChanged += new System.EventHandler(this.curpage_TextChanged);
            // 
            // setpage
            // 
            this.setpage.Location = new System.Drawing.Point(564, 324);
            this.setpage.Name = "setpage";
            this.setpage.Size = new System.Drawing.Size(32, 23);
            this.setpage.TabIndex = 65;
            this.setpage.Text = "Go";
            this.setpage.UseVisualStyleBackColor = true;
            this.setpage.Click += new System.EventHandler(this.setpage_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(31, 395);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 64;
            this.label4.Text = "Clear Log:";
            // 
            // clearlevel
            // 
            this.clearlevel.FormattingEnabled = true;
            this.clearlevel.Items.AddRange(new object[] {
            "All",
            "Error",
            "Warning",
            "Infomation",
            "Detailed"});
            this.clearlevel.Location = new System.Drawing.Point(103, 395);
            this.clearlevel.Name = "clearlevel";
            this.clearlevel.Size = new System.Drawing.Size(121, 21);
            this.clearlevel.TabIndex = 63;
            this.clearlevel.SelectedIndexChanged += new System.EventHandler(this.clearlevel_SelectedIndexChanged);
            // 
            // btnsearch
            // 
            this.btnsearch.Location = new System.Drawing.Point(469, 356);
            this.btnsearch.Name = "btnsearch";
            this.btnsearch.Size = new System.Drawing.Size(32, 23);
            this.btnsearch.TabIndex = 62;
            this.btnsearch.Text = "Go";
            this.btnsearch.UseVisualStyleBackColor = true;
            this.btnsearch.Click += new System.EventHandler(this.btnsearch_Click);
            // 
            // loglpp
            // 
            this.loglpp.FormattingEnabled = true;
            this.loglpp.Items.AddRange(new object[] {
            "100",
            "200",
            "300",
            "400",
            "500",
            "1000"});
            this.loglpp.Location = new System.Drawing.Point(446, 395);
            this.loglpp.Name = "loglpp";
            this.loglpp.Size = new System.Drawing.Size(52, 21);
            this.loglpp.TabIndex = 61;
            this.loglpp.SelectedIndexChanged += new System.EventHandler(this.loglpp_TextChanged);
            // 
            // lblcurpage
            // 
            this.lblcurpage.AutoSize = true;
            this.lblcurpage.Location = new System.Drawing.Point(491, 326);
            this.lblcurpage.Name = "lblcurpage";
            this.lblcurpage.Size = new System.Drawing.Size(13, 13);
            this.lblcurpage.TabIndex = 60;
            this.lblcurpage.Text = "1";
            // 
            // logsrc
            // 
            this.logsrc.FormattingEnabled = true;
            this.logsrc.Location = new System.Drawing.Point(103, 431);
            this.logsrc.Name = "logsrc";
            this.logsrc.Size = new System.Drawing.Size(121, 21);
            this.logsrc.TabIndex = 67;
            this.logsrc.Text = "Current log";
            this.logsrc.SelectedIndexChanged += new System.EventHandler(this.logsrc_SelectedIndexChanged);
            // 
            // ilevels
            // 
            this.ilevels.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilevels.ImageStream")));
            this.ilevels.TransparentColor = System.Drawing.Color.Transparent;
            this.ilevels.Images.SetKeyName(0, "add_16.png");
            this.ilevels.Images.SetKeyName(1, "error.PNG");
            this.ilevels.Images.SetKeyName(2, "warning.PNG");
            this.ilevels.Images.SetKeyName(3, "info.PNG");
            this.ilevels.Images.SetKeyName(4, "add_16.png");
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(20, 434);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(76, 13);
            this.label10.TabIndex = 68;
            this.label10.Text = "Log Source:";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Level";
            this.columnHeader1.Width = 30;
            // 
            // spattern
            // 
            this.spattern.Location = new System.Drawing.Point(324, 359);
            this.spattern.Name = "spattern";
            this.spattern.Size = new System.Drawing.Size(132, 20);
            this.spattern.TabIndex = 58;
            this.spattern.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.spattern_KeyPress);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "log";
            this.columnHeader4.Width = 1000;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "date";
            this.columnHeader3.Width = 90;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(270, 362);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 13);
            this.label9.TabIndex = 57;
            this.label9.Text = "Search";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(504, 400);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 13);
            this.label8.TabIndex = 56;
            this.label8.Text = "Lines per Page";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(433, 326);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 55;
            this.label7.Text = "Page of ";
            // 
            // setcurpage
            // 
            this.setcurpage.Location = new System.Drawing.Point(525, 324);
            this.setcurpage.Name = "setcurpage";
            this.setcurpage.Size = new System.Drawing.Size(33, 20);
            this.setcurpage.TabIndex = 54;
            this.setcurpage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.setcurpage_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(12, 326);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 50;
            this.label6.Text = "Collect Level:";
            // 
            // clevel
            // 
            this.clevel.FormattingEnabled = true;
            this.clevel.Items.AddRange(new object[] {
            "All",
            "Error",
            "Warning",
            "Infomation"});
            this.clevel.Location = new System.Drawing.Point(103, 324);
            this.clevel.Name = "clevel";
            this.clevel.Size = new System.Drawing.Size(121, 21);
            this.clevel.TabIndex = 49;
            this.clevel.Text = "Information";
            this.clevel.SelectedIndexChanged += new System.EventHandler(this.clevel_SelectedIndexChanged);
            // 
            // btnclose
            // 
            this.btnclose.Location = new System.Drawing.Point(536, 356);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(60, 35);
            this.btnclose.TabIndex = 46;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            // 
            // saveday
            // 
            this.saveday.Location = new System.Drawing.Point(309, 397);
            this.saveday.Name = "saveday";
            this.saveday.Size = new System.Drawing.Size(30, 20);
            this.saveday.TabIndex = 44;
            this.saveday.Text = "3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(345, 400);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 43;
            this.label3.Text = "days message";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(23, 362);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 48;
            this.label5.Text = "View Level:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(270, 400);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Keep";
            // 
            // logview
            // 
            this.logview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4});
            this.logview.FullRowSelect = true;
            this.logview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.logview.Location = new System.Drawing.Point(7, 7);
            this.logview.Name = "logview";
            this.logview.Size = new System.Drawing.Size(623, 304);
            this.logview.SmallImageList = this.ilevels;
            this.logview.TabIndex = 41;
            this.logview.UseCompatibleStateImageBehavior = false;
            this.logview.View = System.Windows.Forms.View.Details;
            this.logview.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.logview_KeyPress);
            this.logview.SelectedIndexChanged += new System.EventHandler(this.logview_SelectedIndexChanged);
            // 
            // vlevel
            // 
            this.vlevel.FormattingEnabled = true;
            this.vlevel.Items.AddRange(new object[] {
            "All",
            "Error",
            "Warning",
            "Infomation"});
            this.vlevel.Location = new System.Drawing.Point(103, 359);
            this.vlevel.Name = "vlevel";
            this.vlevel.Size = new System.Drawing.Size(121, 21);
            this.vlevel.TabIndex = 47;
            this.vlevel.Text = "All";
            this.vlevel.SelectedIndexChanged += new System.EventHandler(this.vlevel_SelectedIndexChanged);
            // 
            // close
            // 
            this.close.Image = ((System.Drawing.Image)(ProjectMaster.Properties.Resources.btnclose));
            this.close.Location = new System.Drawing.Point(532, 359);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(59, 27);
            this.close.TabIndex = 70;
            this.close.Click += new System.EventHandler(this.btnclose_Click);
            // 
            // btndelete
            // 
            this.btndelete.Image = ((System.Drawing.Image)(ProjectMaster.Properties.Resources.btndelete));
            this.btndelete.Location = new System.Drawing.Point(270, 429);
            this.btndelete.Name = "btndelete";
            this.btndelete.Size = new System.Drawing.Size(59, 27);
            this.btndelete.TabIndex = 69;
            this.btndelete.Click += new System.EventHandler(this.btndelete_Click);
            // 
            // vfirst
            // 
            this.vfirst.Image = ((System.Drawing.Image)(ProjectMaster.Properties.Resources.FirstPage));
            this.vfirst.Location = new System.Drawing.Point(266, 322);
            this.vfirst.Name = "vfirst";
            this.vfirst.Size = new System.Drawing.Size(34, 23);
            this.vfirst.TabIndex = 59;
            this.vfirst.Click += new System.EventHandler(this.vfirst_Click);
            // 
            // vend
            // 
            this.vend.Image = ((System.Drawing.Image)(ProjectMaster.Properties.Resources.Lastpage));
            this.vend.Location = new System.Drawing.Point(366, 322);
            this.vend.Name = "vend";
            this.vend.Size = new System.Drawing.Size(34, 23);
            this.vend.TabIndex = 53;
            this.vend.Click += new System.EventHandler(this.vend_Click);
            // 
            // vback
            // 
            this.vback.Image = ((System.Drawing.Image)(ProjectMaster.Properties.Resources.Backward));
            this.vback.Location = new System.Drawing.Point(306, 322);
            this.vback.Name = "vback";
            this.vback.Size = new System.Drawing.Size(23, 23);
            this.vback.TabIndex = 52;
            this.vback.Click += new System.EventHandler(this.vback_Click);
            // 
            // vfor
            // 
            this.vfor.Image = ((System.Drawing.Image)(ProjectMaster.Properties.Resources.Forward));
            this.vfor.Location = new System.Drawing.Point(335, 322);
            this.vfor.Name = "vfor";
            this.vfor.Size = new System.Drawing.Size(34, 23);
            this.vfor.TabIndex = 51;
            this.vfor.Click += new System.EventHandler(this.vfor_Click);
            // 
            // logform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(638, 472);
            this.Controls.Add(this.close);
            this.Controls.Add(this.btndelete);
            this.Controls.Add(this.curpage);
            this.Controls.Add(this.setpage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.clearlevel);
            this.Controls.Add(this.btnsearch);
            this.Controls.Add(this.loglpp);
            this.Controls.Add(this.lblcurpage);
            this.Controls.Add(this.logsrc);
            this.Controls.Add(this.vfirst);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.spattern);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.setcurpage);
            this.Controls.Add(this.vend);
            this.Controls.Add(this.vback);
            this.Controls.Add(this.vfor);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.clevel);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.saveday);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.logview);
            this.Controls.Add(this.vlevel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "logform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.logform_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Owns the image list created in InitializeComponent, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// When Elapsed fires, the timer runs getlog(Object, ElapsedEventArgs), which enables the
        /// timer again only after a completed refresh.
        /// </summary>
        private System.Timers.Timer logtr = new System.Timers.Timer();
        /// <summary>
        /// One-minute refresh interval.
        /// </summary>
        private TimeSpan tickts = new TimeSpan(0, 1, 0);

        /// <summary>
        /// Row index of the selection within the current page, -1 when nothing is selected;
        /// clearlevel converts it to an absolute line number.
        /// </summary>
        public Int16 delnum = -1;

        public logform(mainform mnform)
        {
            InitializeComponent();
            // logsrc_SelectedIndexChanged returns while logsrc is disabled, so the list setup and
            // the logsrc.Text assignment below do not trigger a reload.
            logsrc.Enabled = loglpp.Enabled = false;
            // Fixed entries come first, so index 0 is "Global log"; logsrc_SelectedIndexChanged
            // falls back to that index.
            logsrc.Items.Add("Global log");
            logsrc.Items.Add("Current log");
            try
            {
                DirectoryInfo di = new DirectoryInfo(mainform.logpath);
                FileInfo[] rgFiles = di.GetFiles();
                foreach (FileInfo fi in rgFiles)
                {
                    // The length test excludes "_log.ts" itself, which is exactly 7 characters;
                    // other names appear with their first five characters removed, so "_log_build"
                    // is listed as "build".
                    if (fi.Name.Contains("_log") && fi.Name.Length > 7)
                        logsrc.Items.Add(fi.Name.Substring(5));
                }
                tsfile = mainform.logpath + "\\_log.ts";
            }
            catch
            {
                tsfile = mainform.datapath + "\\_log.ts";
            }
            this.ControlBox = false;
            mform = mnform;
            // Level 4 is shown as "All" at index 0, and levels 1 to 3 map to the index with the
            // same number.
            clevel.SelectedIndex =  this.log.logLevel==4?0: this.log.logLevel;
            // The view level is stored as a digit character: '4' selects "All", and '2' becomes
            // index 2 (Warning).
            vlevel.SelectedIndex = this.log.vlevel == '4' ? 0 : this.log.vlevel - '0'; ;
            loglpp.Text = this.log.loglpp.ToString();
            this.log.disable_ptr = false;
            this.log.getptrs();
            this.log.disable_ptr = true;
            lblcurpage.Text = this.log.logptrs.Count.ToString();
            saveday.Text = this.log.saveday;
            if (mainform.reqlptr) mainform.reqlptr = false;
            // If the label already shows this page, no TextChanged event fires, so the page is
            // loaded directly; otherwise the assignment triggers curpage_TextChanged, which loads
            // it.
            int curp = this.log.curpage + 1;
            string curps = curp.ToString();
            if (curpage.Text == curps) this.log.getlog(logview);
            else curpage.Text = curps;
            cnum = snum = -1;
            coly[0] = 0;
            // Each coly entry takes the width of the column before it, not a running sum.
            for (int i = 1; i < logview.Columns.Count; i++) coly[i] = logview.Columns[i - 1].Width;
            btndelete.Enabled = false;
            if (!string.IsNullOrEmpty(mainform.curproject)) logsrc.Text = "Current log";
            else logsrc.Text = "Global log";
            // With viewcurrent set, the parameterless getlog takes the filelock path.
            this.log.viewcurrent = true;
            // The log shown is the one Delete and the busy flags work on.
            curidx = this.log.curidx;
            loglpp.Enabled = logsrc.Enabled = true;
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Both the btnclose and close labels route here, because the title-bar close box is turned
        /// off.
        /// </summary>
        private void btnclose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clearing mainform.lform stops vlevel_SelectedIndexChanged from reloading into this form.
        /// </summary>
        private void logform_FormClosing(object sender, FormClosingEventArgs e)
        {
            closelform();
            mainform.lform = null;
        }

        /// <summary>
        /// The lock on the shown log is released, and opening a StreamWriter on tsfile creates or
        /// truncates it to zero length.
        /// </summary>
        private void closelform()
        {
            if (this.log.filelock[curidx]) this.log.filelock[curidx] = false;
            StreamWriter sr = new StreamWriter(tsfile);
            sr.Close();
        }

        /// <summary>
        /// A refresh is skipped while another holder has the lock on the shown log.
        /// </summary>
        private void getlog(Object sender, ElapsedEventArgs e)
        {
            if (this.log.filelock[curidx]) return;
            this.log.filelock[curidx] = true;
            this.log.getlog(logview);
            this.log.filelock[curidx] = false;
            logtr.Enabled = true;
        }

        /// <summary>
        /// Locks the log file only while the current log is viewed; other logs load without the
        /// lock.
        /// </summary>
        private void getlog()
        {
            if (this.log.viewcurrent)
            {
                if (this.log.filelock[curidx]) return;
                this.log.filelock[curidx] = true;
                this.log.getlog(logview);
                this.log.filelock[curidx] = false;
            }
            else this.log.getlog(logview);
        }

        /// <summary>
        /// Sets the one-minute interval and hooks Elapsed; it does not start the timer.
        /// </summary>
        private void timerinit()
        {
            logtr.Interval = tickts.TotalMilliseconds;
            logtr.Elapsed += new ElapsedEventHandler(getlog);
        }

        /// <summary>
        /// "All" (index 0) is stored as '4'. The reload starts at the first line of the current
        /// page: with 100 lines per page and page index 2, lineNumber becomes 200.
        /// </summary>
        private void vlevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ix = vlevel.SelectedIndex;
            ix = ix == 0 ? 4 : ix;
            this.log.vlevel = ix.ToString()[0];
            if (mainform.lform != null)
            {
                this.log.lineNumber = mainform.log.loglpp * mainform.log.curpage;
                this.log.getlog(logview);
            }
        }

        /// <summary>
        /// Index 0 ("All") is stored as level 4; other indices are stored as they are.
        /// </summary>
        private void clevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (clevel.SelectedIndex == 0) mainform.log.logLevel = 4;
            else mainform.log.logLevel = clevel.SelectedIndex;
        }

        /// <summary>
        /// Values below 40 are raised to 40. Text that is not a number, or is too large for Int16,
        /// shows an error and resets the box to "100". An unchanged size returns without
        /// rebuilding.
        /// </summary>
        private void loglpp_TextChanged(object sender, EventArgs e)
        {
            short d;
            try
            {
                d = Convert.ToInt16(loglpp.Text);
                if (d < 40) d = 40;
            }
            catch
            {
                MessageBox.Show("Invalid number !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                loglpp.Text = "100";
                return;
            }
            if (d == this.log.loglpp) return;
            this.log.loglpp = d;
            this.log.lineNumber = this.log.loglpp * mainform.log.curpage;
            // Page pointers depend on the page size, so they are rebuilt before the page count is
            // shown; getptrs runs only with disable_ptr cleared.
            this.log.disable_ptr = false;
            this.log.getptrs();
            this.log.disable_ptr = true;
            lblcurpage.Text = this.log.logptrs.Count.ToString();
            this.log.getlog(logview);
        }

        /// <summary>
        /// The log's curpage is zero-based and the label is one-based, so the next page's label is
        /// curpage + 2: page index 0 shows "1", and forward writes "2".
        /// </summary>
        private void vfor_Click(object sender, EventArgs e)
        {
            if (this.log.curpage >= this.log.logptrs.Count - 1) return;
            curpage.Text = (this.log.curpage + 2).ToString();
        }

        /// <summary>
        /// Writing the zero-based curpage as the label gives the previous page: at index 3 (label
        /// "4") this writes "3".
        /// </summary>
        private void vback_Click(object sender, EventArgs e)
        {
            if (this.log.curpage == 0) return;
            curpage.Text = (this.log.curpage).ToString();
        }

        /// <summary>
        /// Like the other page buttons, this only writes the label; curpage_TextChanged performs
        /// the page change, storing a label value n as curpage n - 1.
        /// </summary>
        private void vend_Click(object sender, EventArgs e)
        {
            if (curpage.Text == "") curpage.Text = "1";
            curpage.Text = (this.log.logptrs.Count + 1).ToString();
        }

        /// <summary>
        /// Empty text is ignored, and unparsable text restores the current page's label. A label of
        /// 0 means the first page. curpage is left unchanged when there are no page pointers, but
        /// the view always reloads.
        /// </summary>
        private void curpage_TextChanged(object sender, EventArgs e)
        {
            if (curpage.Text == "") return;
            int cp;
            try
            {
                cp = Convert.ToInt16(curpage.Text);
            }
            catch
            {
                MessageBox.Show("Invalid page number !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                curpage.Text = (this.log.curpage + 1).ToString();
                return;
            }
            if (this.log.logptrs.Count > 0)
            {
                if (cp == 0) this.log.curpage = 0;
                else this.log.curpage = cp - 1;
            }
            this.log.getlog(logview);
        }

        private void vfirst_Click(object sender, EventArgs e)
        {
            curpage.Text = "1";
        }

        // search:
        private void btnsearch_Click(object sender, EventArgs e)
        {
            searchlog();
        }

        /// <summary>
        /// A new search starts from the first line of the current page: with 100 lines per page at
        /// page index 2, snum = cnum = 200. A repeat first visits the remaining hits on screen,
        /// then moves cnum to the next page's first line and asks log.searchlog for the next match
        /// from there. On a first search cnum equals snum, so the current screen is highlighted
        /// without calling searchlog.
        /// </summary>
        private void searchlog()
        {
            if (spattern.Text == "") return;
            // Editing the search text abandons the previous search.
            if (spattern.Text != pattern) cnum = snum = -1;
            if (snum < 0 && cnum < 0)
            {
                pattern = spattern.Text;
                pat = pattern.ToUpper();
                // A single letter searches by level: d, i, w and e become the digits 4, 3, 2 and
                // 1, matched against row images.
                if (pat.Length == 1)
                {
                    if (pat == "D") pat = "4";
                    else if (pat == "I") pat = "3";
                    else if (pat == "W") pat = "2";
                    else if (pat == "E") pat = "1";
                    else
                    {
                        MessageBox.Show("Invalid character ! Valid ones are: d,i,w,e !", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                snum = cnum = this.log.curpage * this.log.loglpp;
                prefound.lidx = -1;
            }
            else
            {
                if (founds.Count > 0)
                {
                    highlightone();
                    return;
                }
                cnum = this.log.loglpp * (this.log.curpage + 1);
            }
            if (cnum < 0 || cnum != snum)
            {
                int idx = -1;
                idx = this.log.searchlog(pat, cnum);
                if (cnum < 0) snum = idx;
                if (idx >= 0) cnum = idx;
                if (idx < 0)
                {
                    System.Console.Beep();
                    MessageBox.Show("No match found!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            // Arriving back at the start line after an earlier hit means the search has wrapped
            // around.
            if (cnum == snum && prefound.lidx >= 0)
            {
                System.Console.Beep();
                MessageBox.Show("search from start again !", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            curpage.Text = (cnum / this.log.loglpp + 1).ToString();
            HighlightMatches(pat);
        }

        // search the current screen:
        public int HighlightMatches(string pat)
        {
            ListViewItem liv;
            int cols = logview.Columns.Count;
            found fnd;
            int lvl = 0;
            founds.Clear();

            if (pat.Length == 1) lvl = pat[0] - (byte)'0';
            prefound.lidx = prefound.sidx = -1;
            for (int k = 0; k < logview.Items.Count; k++)
            {
                liv = logview.Items[k];
                if (pat.Length == 1)
                {
                    if (liv.ImageIndex == lvl)
                    {
                        fnd = new found();
                        fnd.lidx = k;
                        fnd.sidx = 0;
                        founds.Add(fnd);
                        liv.BackColor = System.Drawing.Color.Yellow;
                    }
                    else liv.BackColor = System.Drawing.Color.White;
                    continue;
                }
                for (int j = 1; j < cols; j++)
                {
                    int i = liv.SubItems[j].Text.ToUpper().IndexOf(pat);
                    if (i >= 0)
                    {
                        fnd = new found();
                        fnd.lidx = k;
                        fnd.sidx = j;
                        founds.Add(fnd);
                        liv.UseItemStyleForSubItems = false;
                        liv.SubItems[j].BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
            if (founds.Count == 0) return -1;
            highlightone();
            return 2;
        }

        /// <summary>
        /// Requires founds to be non-empty. The first hit is scrolled into view and turned gold,
        /// and the previous gold hit goes back to yellow. If the row cannot be reached, all
        /// remaining hits are dropped.
        /// </summary>
        public void highlightone()
        {
            found fnd = (found)founds[0];
            try
            {
                this.logview.EnsureVisible(fnd.lidx);
                if (prefound.lidx >= 0)
                {
                    if (prefound.sidx == 0)
                        logview.Items[prefound.lidx].BackColor = System.Drawing.Color.Yellow;
                    else
                        logview.Items[prefound.lidx].SubItems[prefound.sidx].BackColor = System.Drawing.Color.Yellow;
                }
                if (fnd.sidx <= 0)
                    logview.Items[fnd.lidx].BackColor = System.Drawing.Color.Gold;
                else logview.Items[fnd.lidx].SubItems[fnd.sidx].BackColor = System.Drawing.Color.Gold;
            }
            catch
            {
                founds.Clear();
            }
            prefound = fnd;
            founds.Remove(fnd);
        }

        /// <summary>
        /// Fits the MatchEvaluator shape used by Regex.Replace, wrapping each match in a highlight
        /// span.
        /// </summary>
        public string ReplaceKeyWords(Match m)
        {
            return "<span class=highlight>" + m.Value + "</span>";
        }

        // end search
        private void clearlevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            string msg = "";
            int ix, linenum;
            string[] ll = { "all", "error", "warning", "information", "detailed" };
            linenum = -1;
            logview.Enabled = false;
            if (delnum < 0) msg = "Tip: Select a log entry in the view,\r\n     will delete entries before the selected item\r\n\r\n";
            else
                linenum = (this.log.curpage) * this.log.loglpp + delnum;
            ix = clearlevel.SelectedIndex;
            msg += "Do you really want to remove " + ll[ix] + " log entries ";
            if (linenum >= 0) msg += " before " + linenum + " lines ";
            msg += "?";
            if (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                == DialogResult.Yes) this.log.clearlog(ix.ToString()[0], linenum);
            logview.Enabled = true;
        }

        /// <summary>
        /// The text is passed as it stands; curpage_TextChanged validates it.
        /// </summary>
        private void setpage_Click(object sender, EventArgs e)
        {
            curpage.Text = setcurpage.Text;
        }

        /// <summary>
        /// With no selection, SelectedIndices[0] throws and delnum becomes -1.
        /// </summary>
        private void logview_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                delnum = (Int16)logview.SelectedIndices[0];
            }
            catch
            {
                delnum = -1;
            }
        }

        private void btndelete_Click(object sender, EventArgs e)
        {
            string fp = this.log.logfile[curidx];
            if (File.Exists(fp) && mainform.msgq("Do you really want to delete " + logsrc.Text + " ?") == DialogResult.Yes)
            {
                try
                {
                    // The log's stream is closed first so the file can be deleted; the Text change
                    // below then reloads through logsrc_SelectedIndexChanged.
                    this.log.logfs[curidx].Close();
                    File.Delete(this.log.logfile[curidx]);
                    // The list shows another log before it drops the deleted one.
                    logsrc.Text = "Current log";
                    logsrc.Items.Remove(this.log.cursub);
                }
                catch (Exception ep)
                {
                    mainform.msge("Cannot delete " + fp + "!\r\n" + ep.Message);
                }
            }
        }

        /// <summary>
        /// Maps the choice to curidx 0, 1 or 2. Without an open project, "Current log" jumps back
        /// to index 0, which re-enters this handler as "Global log". Each switch rebuilds page
        /// pointers, reloads the view and resets the search.
        /// </summary>
        private void logsrc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!logsrc.Enabled) return;
            if (logsrc.Text == "Global log") this.log.curidx = curidx = 0;
            else if (logsrc.Text == "Current log")
            {
                if (string.IsNullOrEmpty(mainform.curproject))
                {
                    logsrc.SelectedIndex = 0;
                    return;
                }
                this.log.loginit(mainform.curproject, "");
                this.log.curidx = curidx = 1;
            }
            else
            {
                this.log.loginit(mainform.curproject, logsrc.Text);
                this.log.curidx = curidx = 2;
            }
            logview.Items.Clear();
            this.log.lineNumber = 10000;
            this.log.disable_ptr = false;
            this.log.getptrs();
            this.log.disable_ptr = true;
            this.log.getlog(logview);
            cnum = snum = -1;
            // Delete is offered for a named log only.
            btndelete.Enabled = this.log.curidx == 2;
        }

        private void spattern_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the search; pressing it again steps to the next hit.
            if (e.KeyChar == '\r') searchlog();
        }

        private void logview_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 1 is what Ctrl+A produces in KeyPress.
            if (e.KeyChar == 1) mainform.selectall(logview);
        }

        private void setcurpage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter copies the typed page into the label, which triggers the page change.
            if (e.KeyChar == '\r' && curpage.Text != "") curpage.Text = setcurpage.Text;
        }
    }
}
