/*
 * Collects a bug report (sender, subject, message text and attachments) and mails it through
 * mainform.sendmymail. Each send gets a numbered folder under mainform.tempdir, picked from a
 * counter file, and the current log can be copied there before it joins the attachment list. The
 * attachment box is extended only for the send and restored if the send throws, so a retry starts
 * from what the user typed. On success the report is logged and the form closes, and both that
 * path and FormClosed clear mainform.bform.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ProjectMaster
{
    public class bugform : Form
    {
        TextBox mailview;
        OpenFileDialog ofdattach;
        PictureBox pbattach;
        TextBox attach;
        Label label3;
        NotifyIcon notifyIcon1;
        Label btnmail;
        Label btnclose;
        TextBox from;
        Label label2;
        TextBox subject;
        Label label1;
        CheckBox loginc;
        Label version;
        CheckBox attachproj;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
           this.components = new System.ComponentModel.Container();
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bugform));
           this.mailview = new System.Windows.Forms.TextBox();
           this.ofdattach = new System.Windows.Forms.OpenFileDialog();
           this.attach = new System.Windows.Forms.TextBox();
           this.label3 = new System.Windows.Forms.Label();
           this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
           this.from = new System.Windows.Forms.TextBox();
           this.label2 = new System.Windows.Forms.Label();
           this.subject = new System.Windows.Forms.TextBox();
           this.label1 = new System.Windows.Forms.Label();
           this.loginc = new System.Windows.Forms.CheckBox();
           this.version = new System.Windows.Forms.Label();
           this.pbattach = new System.Windows.Forms.PictureBox();
           this.btnmail = new System.Windows.Forms.Label();
           this.btnclose = new System.Windows.Forms.Label();
           this.attachproj = new System.Windows.Forms.CheckBox();
           ((System.ComponentModel.ISupportInitialize)(this.pbattach)).BeginInit();
           this.SuspendLayout();
           // 
           // mailview
           // 
           this.mailview.Location = new System.Drawing.Point(38, 129);
           this.mailview.Multiline = true;
           this.mailview.Name = "mailview";
           this.mailview.Size = new System.Drawing.Size(455, 225);
           this.mailview.TabIndex = 74;
           // 
           // attach
           // 
           this.attach.Location = new System.Drawing.Point(114, 85);
           this.attach.Name = "attach";
           this.attach.Size = new System.Drawing.Size(324, 20);
           this.attach.TabIndex = 78;
           // 
           // label3
           // 
           this.label3.AutoSize = true;
           this.label3.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
           this.label3.Location = new System.Drawing.Point(36, 88);
           this.label3.Name = "label3";
           this.label3.Size = new System.Drawing.Size(72, 12);
           this.label3.TabIndex = 77;
           this.label3.Text = "Attachment:";
           // 
           // notifyIcon1
           // 
           this.notifyIcon1.Text = "notifyIcon1";
           this.notifyIcon1.Visible = true;
           // 
           // from
           // 
           this.from.Location = new System.Drawing.Point(114, 24);
           this.from.Name = "from";
           this.from.Size = new System.Drawing.Size(379, 20);
           this.from.TabIndex = 71;
           // 
           // label2
           // 
           this.label2.AutoSize = true;
           this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
           this.label2.Location = new System.Drawing.Point(36, 27);
           this.label2.Name = "label2";
           this.label2.Size = new System.Drawing.Size(38, 12);
           this.label2.TabIndex = 72;
           this.label2.Text = "From:";
           // 
           // subject
           // 
           this.subject.Location = new System.Drawing.Point(114, 54);
           this.subject.Name = "subject";
           this.subject.Size = new System.Drawing.Size(379, 20);
           this.subject.TabIndex = 73;
           // 
           // label1
           // 
           this.label1.AutoSize = true;
           this.label1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
           this.label1.Location = new System.Drawing.Point(36, 57);
           this.label1.Name = "label1";
           this.label1.Size = new System.Drawing.Size(50, 12);
           this.label1.TabIndex = 70;
           this.label1.Text = "Subject:";
           // 
           // loginc
           // 
           this.loginc.AutoSize = true;
           this.loginc.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
           this.loginc.Location = new System.Drawing.Point(36, 376);
           this.loginc.Name = "loginc";
           this.loginc.Size = new System.Drawing.Size(158, 16);
           this.loginc.TabIndex = 81;
           this.loginc.Text = "Attach Log for Version ";
           this.loginc.UseVisualStyleBackColor = true;
           // 
           // version
           // 
           this.version.AutoSize = true;
           this.version.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
           this.version.Location = new System.Drawing.Point(188, 377);
           this.version.Name = "version";
           this.version.Size = new System.Drawing.Size(0, 12);
           this.version.TabIndex = 87;
           // 
           // pbattach
           // 
           this.pbattach.Image = global::ProjectMaster.Properties.Resources.opendir32;
           this.pbattach.Location = new System.Drawing.Point(460, 76);
           this.pbattach.Name = "pbattach";
           this.pbattach.Size = new System.Drawing.Size(33, 38);
           this.pbattach.TabIndex = 79;
           this.pbattach.TabStop = false;
           this.pbattach.Click += new System.EventHandler(this.pbattach_Click);
           // 
           // btnmail
           // 
           this.btnmail.Image = global::ProjectMaster.Properties.Resources.btnmail;
           this.btnmail.Location = new System.Drawing.Point(367, 382);
           this.btnmail.Name = "btnmail";
           this.btnmail.Size = new System.Drawing.Size(51, 30);
           this.btnmail.TabIndex = 76;
           this.btnmail.Click += new System.EventHandler(this.btnmail_Click);
           // 
           // btnclose
           // 
           this.btnclose.Image = global::ProjectMaster.Properties.Resources.btnclose;
           this.btnclose.Location = new System.Drawing.Point(283, 382);
           this.btnclose.Name = "btnclose";
           this.btnclose.Size = new System.Drawing.Size(61, 30);
           this.btnclose.TabIndex = 75;
           this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
           // 
           // attachproj
           // 
           this.attachproj.AutoSize = true;
           this.attachproj.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
           this.attachproj.Location = new System.Drawing.Point(36, 404);
           this.attachproj.Name = "attachproj";
           this.attachproj.Size = new System.Drawing.Size(164, 16);
           this.attachproj.TabIndex = 88;
           this.attachproj.Text = "Attach Project Definition";
           this.attachproj.UseVisualStyleBackColor = true;
           // 
           // bugform
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.BackColor = System.Drawing.Color.Azure;
           this.ClientSize = new System.Drawing.Size(536, 442);
           this.Controls.Add(this.attachproj);
           this.Controls.Add(this.version);
           this.Controls.Add(this.mailview);
           this.Controls.Add(this.pbattach);
           this.Controls.Add(this.attach);
           this.Controls.Add(this.label3);
           this.Controls.Add(this.btnmail);
           this.Controls.Add(this.btnclose);
           this.Controls.Add(this.loginc);
           this.Controls.Add(this.from);
           this.Controls.Add(this.label2);
           this.Controls.Add(this.subject);
           this.Controls.Add(this.label1);
           this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
           this.Name = "bugform";
           this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
           this.Text = "Bug Report";
           this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.bugform_FormClosed);
           ((System.ComponentModel.ISupportInitialize)(this.pbattach)).EndInit();
           this.ResumeLayout(false);
           this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        public bugform()
        {
            InitializeComponent();
            // With the control box hidden, the form closes only through its own close or mail
            // buttons; the version label set here also ends up in the mail subject.
            ControlBox=false;
            version.Text=mainform.version;
            from.Text=mainform.mymaddr;
            from.Focus();
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnmail_Click(object sender,EventArgs e)
        {
            if(from.Text == "" || !System.Text.RegularExpressions.Regex.IsMatch(from.Text,
              "(\\w+)@(\\w+)\\.(\\w+)"))
            {
                MessageBox.Show("Invalid from mail address !","Error",MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            if(subject.Text == "")
            {
                MessageBox.Show("Please specify subject !","Error",MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // The counter file names the folder for this report and is bumped at once, e.g. a file
            // holding "5" gives folder bug5 and is rewritten as "6".
            string chkfile=mainform.tempdir+"\\bugnum";
            string bugid;
            if(System.IO.File.Exists(chkfile))
                bugid=mainform.tempdir+"\\bug"+mainform.getfile(chkfile).Trim();
            else bugid=mainform.tempdir+"\\bug0";
            string numid=System.IO.File.Exists(chkfile) ? mainform.getfile(chkfile).Trim() : "";
            int lastnum;
            // A missing file, non-numeric text or a value beyond the short range (over 32767)
            // fails TryParse, and the counter is written as "2".
            mainform.savefile(chkfile,!short.TryParse(numid,out short parsed) ? "2" : (parsed+1).ToString());
            string origatt=attach.Text;
            try {
                // Clearing a folder left from an earlier report with the same number matters
                // because File.Copy below does not overwrite an existing log file.
                if(System.IO.Directory.Exists(bugid))
                    System.IO.Directory.Delete(bugid,true);
                System.IO.Directory.CreateDirectory(bugid);
                origatt=attach.Text;
                // The log of the current project (the global log when there is none) goes along
                // as a copy in the bug folder.
                if(loginc.Checked && System.IO.File.Exists(mainform.logpath+"_log"))
                {
                    System.IO.File.Copy(mainform.logpath+"_log",bugid+"\\log");
                    attach.Text+=","+bugid+"\\log";
                }
                if(attachproj.Checked && System.IO.File.Exists(mainform.projproject))
                    attach.Text+=","+mainform.projproject;
                mainform.sendmymail(null,subject.Text+" on ProjectMaster [ "+version.Text+" ]",
                    from.Text,"bugreport@mailhost.example","",attach.Text,mailview.Text);
            } catch(Exception ed) {
                // Undoing the appended log and project paths keeps a second attempt from adding
                // them twice.
                attach.Text=origatt;
                MessageBox.Show(ed.Message+"\r\nSend bug report failed !");
                // The form stays open with the report, which is not logged as sent.
                return;
            }
            // Runs once the send succeeded. bugform_FormClosed clears the same reference.
            mainform.bform=null;
            string lmsg="send bug report";
            // On success attach.Text still holds the appended paths, so the log entry lists every
            // file that was sent.
            if(attach.Text != "") lmsg+=" with "+attach.Text;
            mainform.log.LogInfo(0,lmsg);
            Close();
        }

        private void pbattach_Click(object sender,EventArgs e)
        {
	        if(ofdattach.ShowDialog()==DialogResult.OK)
            {
                // Picked files are joined with ", " in the order they were chosen.
                if(attach.Text=="") attach.Text=ofdattach.FileName;
                else attach.Text=attach.Text+", "+ofdattach.FileName;
	        }
        }

        private void bugform_FormClosed(object sender,FormClosedEventArgs e)
        {
            mainform.bform=null;
        }
    }
}
