namespace ProjectMaster
{
    partial class phaseform
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(phaseform));
            this.label2 = new System.Windows.Forms.Label();
            this.phase = new System.Windows.Forms.TextBox();
            this.mailfrom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mailto = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mailcc = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.template = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.dfolder = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.mailc = new System.Windows.Forms.TabPage();
            this.reminddays = new System.Windows.Forms.TextBox();
            this.other = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.days = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.edate = new System.Windows.Forms.DateTimePicker();
            this.sdate = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.dbimage = new System.Windows.Forms.Label();
            this.type = new System.Windows.Forms.ComboBox();
            this.dbrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.btnclear = new System.Windows.Forms.Label();
            this.refresh = new System.Windows.Forms.Label();
            this.btnclose = new System.Windows.Forms.Label();
            this.btnsave = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.mailc.SuspendLayout();
            this.other.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(117, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "Name:";
            // 
            // phase
            // 
            this.phase.Location = new System.Drawing.Point(161, 15);
            this.phase.Name = "phase";
            this.phase.Size = new System.Drawing.Size(351, 20);
            this.phase.TabIndex = 11;

            this.phase.TextChanged += new System.EventHandler(this.phase_TextChanged);

            // 
            // mailfrom
            // 
            this.mailfrom.Location = new System.Drawing.Point(201, 44);
            this.mailfrom.Name = "mailfrom";
            this.mailfrom.Size = new System.Drawing.Size(161, 20);
            this.mailfrom.TabIndex = 14;

            this.mailfrom.TextChanged += new System.EventHandler(this.mailfrom_TextChanged);

            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(118, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "Mail Sender:";
            // 
            // mailto
            // 
            this.mailto.FormattingEnabled = true;
            this.mailto.Location = new System.Drawing.Point(201, 86);
            this.mailto.Name = "mailto";
            this.mailto.Size = new System.Drawing.Size(159, 21);
            this.mailto.Sorted = true;
            this.mailto.TabIndex = 16;

            this.mailto.TextChanged += new System.EventHandler(this.mailto_TextChanged);

            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label3.Location = new System.Drawing.Point(140, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "Mail To:";
            // 
            // mailcc
            // 
            this.mailcc.FormattingEnabled = true;
            this.mailcc.Location = new System.Drawing.Point(201, 124);
            this.mailcc.Name = "mailcc";
            this.mailcc.Size = new System.Drawing.Size(159, 21);
            this.mailcc.Sorted = true;
            this.mailcc.TabIndex = 18;

            this.mailcc.TextChanged += new System.EventHandler(this.mailcc_TextChanged);

            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label4.Location = new System.Drawing.Point(138, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "Mail CC:";
            // 
            // template
            // 
            this.template.FormattingEnabled = true;
            this.template.Location = new System.Drawing.Point(201, 163);
            this.template.Name = "template";
            this.template.Size = new System.Drawing.Size(159, 21);
            this.template.Sorted = true;
            this.template.TabIndex = 20;

            this.template.TextChanged += new System.EventHandler(this.template_TextChanged);

            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label5.Location = new System.Drawing.Point(105, 166);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "Mail Template:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label6.Location = new System.Drawing.Point(102, 205);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 12);
            this.label6.TabIndex = 21;
            this.label6.Text = "Mail Reminder:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label7.Location = new System.Drawing.Point(285, 206);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 12);
            this.label7.TabIndex = 23;
            this.label7.Text = "Days Before";
            // 
            // dfolder
            // 
            this.dfolder.Location = new System.Drawing.Point(123, 80);
            this.dfolder.Name = "dfolder";
            this.dfolder.Size = new System.Drawing.Size(249, 20);
            this.dfolder.TabIndex = 27;

            this.dfolder.TextChanged += new System.EventHandler(this.dfolder_TextChanged);

            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label9.Location = new System.Drawing.Point(41, 83);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 12);
            this.label9.TabIndex = 26;
            this.label9.Text = "Data Folder:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.mailc);
            this.tabControl1.Controls.Add(this.other);

            this.tabControl1.Location = new System.Drawing.Point(23, 53);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(493, 311);
            this.tabControl1.TabIndex = 33;

            // 
            // mailc
            // 
            this.mailc.Controls.Add(this.reminddays);
            this.mailc.Controls.Add(this.mailfrom);
            this.mailc.Controls.Add(this.label1);
            this.mailc.Controls.Add(this.label3);
            this.mailc.Controls.Add(this.mailto);
            this.mailc.Controls.Add(this.label4);
            this.mailc.Controls.Add(this.mailcc);
            this.mailc.Controls.Add(this.label5);
            this.mailc.Controls.Add(this.template);
            this.mailc.Controls.Add(this.label6);
            this.mailc.Controls.Add(this.label7);
            this.mailc.Location = new System.Drawing.Point(4, 22);
            this.mailc.Name = "mailc";
            this.mailc.Padding = new System.Windows.Forms.Padding(3);
            this.mailc.Size = new System.Drawing.Size(485, 285);
            this.mailc.TabIndex = 0;
            this.mailc.Text = "Mail Client";
            this.mailc.UseVisualStyleBackColor = true;
            // 
            // reminddays
            // 
            this.reminddays.Location = new System.Drawing.Point(201, 200);
            this.reminddays.Name = "reminddays";
            this.reminddays.Size = new System.Drawing.Size(74, 20);
            this.reminddays.TabIndex = 24;

            this.reminddays.TextChanged += new System.EventHandler(this.reminddays_TextChanged);

            // 
            // other
            // 
            this.other.Controls.Add(this.label16);
            this.other.Controls.Add(this.days);
            this.other.Controls.Add(this.label10);
            this.other.Controls.Add(this.label14);
            this.other.Controls.Add(this.edate);
            this.other.Controls.Add(this.sdate);
            this.other.Controls.Add(this.label15);
            this.other.Controls.Add(this.label9);
            this.other.Controls.Add(this.dfolder);

            this.other.Controls.Add(this.dbimage);

            this.other.Location = new System.Drawing.Point(4, 22);
            this.other.Name = "other";
            this.other.Size = new System.Drawing.Size(485, 285);
            this.other.TabIndex = 2;
            this.other.Text = "Other";
            this.other.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label16.Location = new System.Drawing.Point(361, 170);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(32, 12);
            this.label16.TabIndex = 69;
            this.label16.Text = "Days";
            // 
            // days
            // 
            this.days.Location = new System.Drawing.Point(294, 165);
            this.days.Name = "days";
            this.days.Size = new System.Drawing.Size(49, 20);
            this.days.TabIndex = 68;

            this.days.TextChanged += new System.EventHandler(this.days_TextChanged);

            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label10.Location = new System.Drawing.Point(263, 170);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 12);
            this.label10.TabIndex = 67;
            this.label10.Text = "Or";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label14.Location = new System.Drawing.Point(54, 170);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 12);
            this.label14.TabIndex = 66;
            this.label14.Text = "End Date:";
            // 
            // edate
            // 
            this.edate.CustomFormat = "yyyy-MM-dd";
            this.edate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.edate.Location = new System.Drawing.Point(123, 166);
            this.edate.Name = "edate";
            this.edate.Size = new System.Drawing.Size(126, 20);
            this.edate.TabIndex = 65;

            this.edate.ValueChanged += new System.EventHandler(this.edate_ValueChanged);

            // 
            // sdate
            // 
            this.sdate.CustomFormat = "yyyy-MM-dd";
            this.sdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.sdate.Location = new System.Drawing.Point(123, 124);
            this.sdate.Name = "sdate";
            this.sdate.Size = new System.Drawing.Size(126, 20);
            this.sdate.TabIndex = 64;

            this.sdate.ValueChanged += new System.EventHandler(this.sdate_ValueChanged);

            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label15.Location = new System.Drawing.Point(51, 128);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 12);
            this.label15.TabIndex = 62;
            this.label15.Text = "Start Date:";
            // 
            // dbimage
            // 
            this.dbimage.Image = global::ProjectMaster.Properties.Resources.opendir32;
            this.dbimage.Location = new System.Drawing.Point(389, 70);
            this.dbimage.Name = "dbimage";
            this.dbimage.Size = new System.Drawing.Size(40, 38);
            this.dbimage.TabIndex = 28;
            this.dbimage.Click += new System.EventHandler(this.dbrowser_Click);

            // 
            // type
            // 
            this.type.FormattingEnabled = true;
            this.type.Items.AddRange(new object[] {
            "Phase",
            "Milestone"});
            this.type.Location = new System.Drawing.Point(27, 15);
            this.type.Name = "type";
            this.type.Size = new System.Drawing.Size(80, 21);
            this.type.TabIndex = 34;
            this.type.Text = "Phase";

            this.type.TextChanged += new System.EventHandler(this.type_TextChanged);

            // 
            // btnclear
            // 
            this.btnclear.Image = global::ProjectMaster.Properties.Resources.btnclear1;
            this.btnclear.Location = new System.Drawing.Point(203, 376);
            this.btnclear.Name = "btnclear";
            this.btnclear.Size = new System.Drawing.Size(76, 41);
            this.btnclear.TabIndex = 35;

            this.btnclear.Click += new System.EventHandler(this.btnclear_Click);

            // 
            // refresh
            // 
            this.refresh.Image = global::ProjectMaster.Properties.Resources.btnrefresh;
            this.refresh.Location = new System.Drawing.Point(132, 376);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(76, 41);
            this.refresh.TabIndex = 31;

            this.refresh.Click += new System.EventHandler(this.refresh_Click);

            // 
            // btnclose
            // 
            this.btnclose.Image = ((System.Drawing.Image)(resources.GetObject("btnclose.Image")));
            this.btnclose.Location = new System.Drawing.Point(331, 376);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(76, 41);
            this.btnclose.TabIndex = 30;

            this.btnclose.Click += new System.EventHandler(this.close_Click);

            // 
            // btnsave
            // 
            this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
            this.btnsave.Location = new System.Drawing.Point(266, 376);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(76, 41);
            this.btnsave.TabIndex = 29;

            this.btnsave.Click += new System.EventHandler(this.save_Click);

            // 
            // phaseform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(542, 430);
            this.Controls.Add(this.btnclear);
            this.Controls.Add(this.type);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.refresh);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.phase);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "phaseform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Project Phase Information";
            this.Load += new System.EventHandler(this.phaseform_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.phaseform_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.mailc.ResumeLayout(false);
            this.mailc.PerformLayout();
            this.other.ResumeLayout(false);
            this.other.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public phaseform(int idx)
        {
            InitializeComponent();
            pidx = idx;
            newli = false;
            this.additem = false;
            loadform();
            btnsave.Enabled = btnclear.Enabled = refresh.Enabled = false;
        }
        public phaseform(int idx, bool newitem)
        {
            InitializeComponent();
            pidx = idx;
            newli = newitem;
            additem = true;
            loadform();
        }
        public phaseform(int idx, bool newitem, bool add)
        {
            InitializeComponent();
            pidx = idx;
            newli = newitem;
            additem = add;
            loadform();
        }
        public int pidx;
        public bool newli;
        public bool additem;
        private string mod;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox phase;
        private System.Windows.Forms.TextBox mailfrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox mailto;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox mailcc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox template;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox dfolder;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label refresh;
        private System.Windows.Forms.Label btnclose;
        private System.Windows.Forms.Label btnsave;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage mailc;
        private System.Windows.Forms.ComboBox type;
        private System.Windows.Forms.TabPage other;
        private System.Windows.Forms.TextBox reminddays;
        private System.Windows.Forms.Label btnclear;
        private System.Windows.Forms.Label dbimage;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker edate;
        private System.Windows.Forms.DateTimePicker sdate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.FolderBrowserDialog dbrowser;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox days;
        private System.Windows.Forms.Label label10;
    }
}
