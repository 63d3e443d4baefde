namespace ProjectMaster
{
    partial class mainform
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menu = new System.Windows.Forms.MenuStrip();
            this.titmproject = new System.Windows.Forms.ToolStripMenuItem();
            this.titmreport = new System.Windows.Forms.ToolStripMenuItem();
            this.titmmerge = new System.Windows.Forms.ToolStripMenuItem();
            this.titmimexport = new System.Windows.Forms.ToolStripMenuItem();
            this.titmexcontact = new System.Windows.Forms.ToolStripMenuItem();
            this.titmsync = new System.Windows.Forms.ToolStripMenuItem();
            this.titmlog = new System.Windows.Forms.ToolStripMenuItem();
            this.titmsysconf = new System.Windows.Forms.ToolStripMenuItem();
            this.titmhelp = new System.Windows.Forms.ToolStripMenuItem();
            this.titmbug = new System.Windows.Forms.ToolStripMenuItem();
            this.titmexit = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.projname = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.unit = new System.Windows.Forms.ComboBox();
            this.dpx = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpstart = new System.Windows.Forms.DateTimePicker();
            this.dtpend = new System.Windows.Forms.DateTimePicker();
            this.phaseview = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.ilstatus = new System.Windows.Forms.ImageList(this.components);
            this.graph = new System.Windows.Forms.Panel();
            this.graphview = new System.Windows.Forms.Panel();
            this.ghdr = new System.Windows.Forms.Panel();
            this.graphhdr = new System.Windows.Forms.Panel();
            this.vssync = new System.Windows.Forms.VScrollBar();
            this.hssync = new System.Windows.Forms.HScrollBar();
            this.almtimer = new System.Windows.Forms.Timer(this.components);
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.titmproject,
            this.titmreport,
            this.titmmerge,
            this.titmimexport,
            this.titmexcontact,
            this.titmsync,
            this.titmlog,
            this.titmsysconf,
            this.titmhelp,
            this.titmbug,
            this.titmexit});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(1222, 24);
            this.titmproject.Text = "Define Project";
            this.titmproject.Click += new System.EventHandler(this.titmproject_Click);
            this.titmreport.Text = "Report";
            this.titmreport.Click += new System.EventHandler(this.titmreport_Click);
            this.titmmerge.Text = "Merge";
            this.titmmerge.Click += new System.EventHandler(this.titmmerge_Click);
            this.titmimexport.Text = "Import/Export";
            this.titmimexport.Visible = false;
            this.titmimexport.Click += new System.EventHandler(this.titmimexport_Click);
            this.titmexcontact.Text = "Export Contacts";
            this.titmexcontact.Click += new System.EventHandler(this.titmexcontact_Click);
            this.titmsync.Text = "SyncMaster";
            this.titmsync.Click += new System.EventHandler(this.titmsync_Click);
            this.titmlog.Text = "Log";
            this.titmlog.Click += new System.EventHandler(this.titmlog_Click);
            this.titmsysconf.Text = "System Configuration";
            this.titmsysconf.Click += new System.EventHandler(this.titmsysconf_Click);
            this.titmhelp.Text = "Help";
            this.titmhelp.Click += new System.EventHandler(this.titmhelp_Click);
            this.titmbug.Text = "Report Bug";
            this.titmbug.Click += new System.EventHandler(this.titmbug_Click);
            this.titmexit.Text = "Exit";
            this.titmexit.Click += new System.EventHandler(this.titmexit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Text = "Project:";
            // 
            // projname
            // 
            this.projname.Location = new System.Drawing.Point(64, 34);
            this.projname.Name = "projname";
            this.projname.Size = new System.Drawing.Size(250, 21);
            this.projname.SelectedIndexChanged += new System.EventHandler(this.projname_SelectedIndexChanged);
            this.projname.TextChanged += new System.EventHandler(this.projname_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(562, 38);
            this.label4.Text = "Unit:";
            // 
            // unit
            // 
            this.unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unit.Items.AddRange(new object[] {
            "Day",
            "Week",
            "Month",
            "Quarter",
            "Year"});
            this.unit.Location = new System.Drawing.Point(598, 34);
            this.unit.Name = "unit";
            this.unit.Size = new System.Drawing.Size(85, 21);
            this.unit.SelectedIndexChanged += new System.EventHandler(this.unit_SelectedIndexChanged);
            // 
            // dpx
            // 
            this.dpx.Location = new System.Drawing.Point(704, 34);
            this.dpx.Name = "dpx";
            this.dpx.Size = new System.Drawing.Size(53, 20);
            this.dpx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dpx_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(762, 38);
            this.label5.Text = "px / Day";
            // 
            // dtpstart
            // 
            this.dtpstart.CustomFormat = "yyyy-MM-dd";
            this.dtpstart.Enabled = false;
            this.dtpstart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpstart.Location = new System.Drawing.Point(932, 34);
            this.dtpstart.Name = "dtpstart";
            this.dtpstart.Size = new System.Drawing.Size(126, 20);
            // 
            // dtpend
            // 
            this.dtpend.CustomFormat = "yyyy-MM-dd";
            this.dtpend.Enabled = false;
            this.dtpend.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpend.Location = new System.Drawing.Point(1074, 34);
            this.dtpend.Name = "dtpend";
            this.dtpend.Size = new System.Drawing.Size(126, 20);
            // 
            // phaseview
            // 
            this.phaseview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.phaseview.FullRowSelect = true;
            this.phaseview.GridLines = true;
            this.phaseview.Location = new System.Drawing.Point(0, 100);
            this.phaseview.Name = "phaseview";
            this.phaseview.Size = new System.Drawing.Size(470, 531);
            this.phaseview.SmallImageList = this.ilstatus;
            this.phaseview.UseCompatibleStateImageBehavior = false;
            this.phaseview.View = System.Windows.Forms.View.Details;
            this.phaseview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.phaseview_MouseDown);
            this.phaseview.Click += new System.EventHandler(this.phaseview_Click);
            this.columnHeader1.Text = "Phase";
            this.columnHeader1.Width = 220;
            this.columnHeader2.Text = "N";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 20;
            this.columnHeader3.Text = "M";
            this.columnHeader3.Width = 0;
            this.columnHeader4.Text = "Start";
            this.columnHeader4.Width = 80;
            this.columnHeader5.Text = "End";
            this.columnHeader5.Width = 80;
            this.columnHeader6.Text = "Days";
            this.columnHeader6.Width = 40;
            // 
            // ilstatus
            // 
            this.ilstatus.ImageSize = new System.Drawing.Size(24, 25);
            this.ilstatus.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // graph, graphview, ghdr and graphhdr: the chart below its date header
            // 
            this.graph.AutoScroll = true;
            this.graph.Controls.Add(this.graphview);
            this.graph.Location = new System.Drawing.Point(443, 125);
            this.graph.Name = "graph";
            this.graph.Size = new System.Drawing.Size(780, 506);
            this.graphview.BackColor = System.Drawing.Color.White;
            this.graphview.Location = new System.Drawing.Point(0, 0);
            this.graphview.Name = "graphview";
            this.graphview.Size = new System.Drawing.Size(780, 501);
            this.graphview.Paint += new System.Windows.Forms.PaintEventHandler(this.graphview_Paint);
            this.ghdr.AutoScroll = true;
            this.ghdr.Controls.Add(this.graphhdr);
            this.ghdr.Location = new System.Drawing.Point(443, 87);
            this.ghdr.Name = "ghdr";
            this.ghdr.Size = new System.Drawing.Size(780, 83);
            this.graphhdr.Location = new System.Drawing.Point(0, 0);
            this.graphhdr.Name = "graphhdr";
            this.graphhdr.Size = new System.Drawing.Size(780, 40);
            this.graphhdr.Paint += new System.Windows.Forms.PaintEventHandler(this.graphhdr_Paint);
            // 
            // vssync
            // 
            this.vssync.Location = new System.Drawing.Point(1207, 88);
            this.vssync.Name = "vssync";
            this.vssync.Size = new System.Drawing.Size(15, 543);
            // 
            // hssync
            // 
            this.hssync.Location = new System.Drawing.Point(443, 614);
            this.hssync.Name = "hssync";
            this.hssync.Size = new System.Drawing.Size(764, 17);
            this.hssync.SmallChange = 10;
            // 
            // almtimer
            // 
            this.almtimer.Interval = 60000;
            this.almtimer.Tick += new System.EventHandler(this.almtimer_Tick);
            // 
            // mainform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(1222, 640);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Controls.Add(this.vssync);
            this.Controls.Add(this.hssync);
            this.Controls.Add(this.graph);
            this.Controls.Add(this.ghdr);
            this.Controls.Add(this.phaseview);
            this.Controls.Add(this.dtpend);
            this.Controls.Add(this.dtpstart);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dpx);
            this.Controls.Add(this.unit);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.projname);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menu);
            this.MainMenuStrip = this.menu;
            this.Name = "mainform";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainform_FormClosing);
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem titmproject;
        private System.Windows.Forms.ToolStripMenuItem titmreport;
        private System.Windows.Forms.ToolStripMenuItem titmmerge;
        public System.Windows.Forms.ToolStripMenuItem titmimexport;
        private System.Windows.Forms.ToolStripMenuItem titmexcontact;
        private System.Windows.Forms.ToolStripMenuItem titmsync;
        private System.Windows.Forms.ToolStripMenuItem titmlog;
        private System.Windows.Forms.ToolStripMenuItem titmsysconf;
        private System.Windows.Forms.ToolStripMenuItem titmhelp;
        private System.Windows.Forms.ToolStripMenuItem titmbug;
        private System.Windows.Forms.ToolStripMenuItem titmexit;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox projname;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox unit;
        public System.Windows.Forms.TextBox dpx;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.DateTimePicker dtpstart;
        public System.Windows.Forms.DateTimePicker dtpend;
        public System.Windows.Forms.ListView phaseview;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ImageList ilstatus;
        public System.Windows.Forms.Panel graph;
        public System.Windows.Forms.Panel graphview;
        public System.Windows.Forms.Panel ghdr;
        public System.Windows.Forms.Panel graphhdr;
        public System.Windows.Forms.VScrollBar vssync;
        public System.Windows.Forms.HScrollBar hssync;
        private System.Windows.Forms.Timer almtimer;
    }
}
