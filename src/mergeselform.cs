/*
 * Shows one record from another source beside the matching project record, field by field, and
 * builds a merged column the user can adjust. Each row holds a field name, the other value (from),
 * the project value (to) and the merged value. Clicking a value copies it into the merged column,
 * and btndelete blanks the selected merged cells. saveinfo writes the result back into the to
 * item's subitems and sets HasChanges on the owning mergeform. Closing while btnsave is still
 * enabled offers to save, and saveinfo disables it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ProjectMaster
{
    public class mergeselform : Form
    {
        ListView nameview;
        ListView fromview;
        ListView toview;
        ListView account;
        ColumnHeader columnHeader1;
        ColumnHeader columnHeader2;
        public Label btnsave;
        Label btndelete;
        Label btnclose;
        ColumnHeader columnHeader3;
        ListViewItem from;
        ListViewItem to;
        mergeform mrgform;
        /// <summary>
        /// Field names from the _projectmaster definition; row 0 of every view is field 0 and later
        /// rows are fields 4 onward.
        /// </summary>
        string[] flds;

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
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mergeselform));
           this.nameview = new System.Windows.Forms.ListView();
           this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
           this.fromview = new System.Windows.Forms.ListView();
           this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
           this.toview = new System.Windows.Forms.ListView();
           this.account = new System.Windows.Forms.ListView();
           this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
           this.btnsave = new System.Windows.Forms.Label();
           this.btndelete = new System.Windows.Forms.Label();
           this.btnclose = new System.Windows.Forms.Label();
           this.SuspendLayout();
           // 
           // nameview
           // 
           this.nameview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
           this.nameview.GridLines = true;
           this.nameview.Location = new System.Drawing.Point(7, 7);
           this.nameview.Name = "nameview";
           this.nameview.Scrollable = false;
           this.nameview.Size = new System.Drawing.Size(93, 658);
           this.nameview.TabIndex = 0;
           this.nameview.UseCompatibleStateImageBehavior = false;
           this.nameview.View = System.Windows.Forms.View.Details;
           // 
           // columnHeader3
           // 
           this.columnHeader3.Text = "Field Name";
           this.columnHeader3.Width = 150;
           // 
           // fromview
           // 
           this.fromview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
           this.fromview.GridLines = true;
           this.fromview.Location = new System.Drawing.Point(100, 7);
           this.fromview.Name = "fromview";
           this.fromview.Scrollable = false;
           this.fromview.Size = new System.Drawing.Size(158, 658);
           this.fromview.TabIndex = 1;
           this.fromview.UseCompatibleStateImageBehavior = false;
           this.fromview.View = System.Windows.Forms.View.Details;
           this.fromview.Click += new System.EventHandler(this.fromview_Click);
           // 
           // columnHeader1
           // 
           this.columnHeader1.Text = "Other";
           this.columnHeader1.Width = 155;
           // 
           // toview
           // 
           this.toview.GridLines = true;
           this.toview.Location = new System.Drawing.Point(258, 7);
           this.toview.Name = "toview";
           this.toview.Scrollable = false;
           this.toview.Size = new System.Drawing.Size(158, 658);
           this.toview.TabIndex = 2;
           this.toview.UseCompatibleStateImageBehavior = false;
           this.toview.View = System.Windows.Forms.View.Details;
           this.toview.Click += new System.EventHandler(this.toview_Click);
           // 
           // account
           // 
           this.account.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
           this.account.GridLines = true;
           this.account.Location = new System.Drawing.Point(416, 7);
           this.account.Name = "account";
           this.account.Scrollable = false;
           this.account.Size = new System.Drawing.Size(158, 658);
           this.account.TabIndex = 3;
           this.account.UseCompatibleStateImageBehavior = false;
           this.account.View = System.Windows.Forms.View.Details;
           // 
           // columnHeader2
           // 
           this.columnHeader2.Text = "Merged Information";
           this.columnHeader2.Width = 155;
           // 
           // btnsave
           // 
           this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
           this.btnsave.Location = new System.Drawing.Point(584, 347);
           this.btnsave.Name = "btnsave";
           this.btnsave.Size = new System.Drawing.Size(33, 47);
           this.btnsave.TabIndex = 65;
           this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
           // 
           // btndelete
           // 
           this.btndelete.Image = ((System.Drawing.Image)(resources.GetObject("btndelete.Image")));
           this.btndelete.Location = new System.Drawing.Point(585, 301);
           this.btndelete.Name = "btndelete";
           this.btndelete.Size = new System.Drawing.Size(26, 25);
           this.btndelete.TabIndex = 64;
           this.btndelete.Click += new System.EventHandler(this.btndelete_Click);
           // 
           // btnclose
           // 
           this.btnclose.Image = ((System.Drawing.Image)(resources.GetObject("btnclose.Image")));
           this.btnclose.Location = new System.Drawing.Point(271, 677);
           this.btnclose.Name = "btnclose";
           this.btnclose.Size = new System.Drawing.Size(74, 41);
           this.btnclose.TabIndex = 72;
           this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
           // 
           // mergeselform
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.BackColor = System.Drawing.Color.Azure;
           this.ClientSize = new System.Drawing.Size(623, 727);
           this.Controls.Add(this.btnclose);
           this.Controls.Add(this.btnsave);
           this.Controls.Add(this.btndelete);
           this.Controls.Add(this.account);
           this.Controls.Add(this.toview);
           this.Controls.Add(this.fromview);
           this.Controls.Add(this.nameview);
           this.Name = "mergeselform";
           this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
           this.Load += new System.EventHandler(this.fmergesel_Load);
           this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mergeselform_FormClosing);
           this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        public mergeselform(ListViewItem fli,ListViewItem tli,string projname,mergeform mform)
        {
            InitializeComponent();
            from=fli;
            to=tli;
            mrgform=mform;
            toview.Columns.Add(projname);
            toview.Columns[0].Width=155;
        }

        private void fmergesel_Load(object sender,EventArgs e)
        {
            Text=from.Text+" Account Information";
            flds=mainform.getfields(mainform.exepath+"\\_projectmaster");
            addrec(0);		
            // Fields 1 to 3 are skipped, so row i (i > 0) shows field i+3, the same mapping
            // saveinfo uses to write back.
            for(int i=4;i < flds.Length;i++) addrec(i);
        }
    
        private void addrec(int i)
        {
            nameview.Items.Add(flds[i]);
            string fmact;
            try {
                // An item with fewer subitems than there are fields yields an empty value instead
                // of failing.
                fmact=from.SubItems[i].Text;
            } catch {
                fmact="";
            }
            ListViewItem fitm=fromview.Items.Add(fmact);
            string toact;
            try {
                toact=to.SubItems[i].Text;
            } catch {
                toact="";
            }
            ListViewItem ti=toview.Items.Add(toact);
            // Gray rows are settled automatically; saveinfo writes only those that take the other
            // value for an empty project field. Only rows where both sides are non-empty and
            // differ stay white, with a blank merged cell.
            if(fmact=="" || fmact==toact)
            {
                // For example, other "" with project "B", or both "B", give merged "B".
                account.Items.Add(toact);
                fitm.BackColor=ti.BackColor=Color.LightGray;
            }
            else if(toact=="")
            {
                // This branch is reached only with a non-empty other value, e.g. other "A" with
                // project "" gives merged "A".
                if(fmact!="") account.Items.Add(fmact);
                else account.Items.Add("");
                fitm.BackColor=ti.BackColor=Color.LightGray;
            }
            else account.Items.Add("");
        }

        private void btnsave_Click(object sender,EventArgs e)
        {
            saveinfo();
            Close();
        }

        private void btndelete_Click(object sender,EventArgs e)
        {
            for(int i=account.SelectedItems.Count-1;i >= 0;i--) account.SelectedItems[i].Text="";
            btnsave.Enabled=true;
        }

        private void btnclose_Click(object sender,EventArgs e)
        {
            Close();
        }

        private void mergeselform_FormClosing(object sender,FormClosingEventArgs e)
        {
            // btnsave starts enabled and saveinfo disables it, so the prompt appears unless the
            // current merge was saved already; btndelete enables it again.
            if(btnsave.Enabled && mainform.msgq("Update account?")==DialogResult.Yes) saveinfo();
        }

        private void saveinfo()
        {
            for(int i=0;i < account.Items.Count;i++)
            {
                // A gray row whose merged value still equals the project value needs no write.
                if(fromview.Items[i].BackColor==Color.LightGray && account.Items[i].Text==toview.Items[i].Text) continue;
                // Row 0 maps to field 0, row 1 to field 4 and row 5 to field 8.
                int fld=i==0 ? 0 : i+3;
                string repl;
                // A selected other or project cell wins over the merged text; otherwise the merged
                // cell is written as is, so a white row left blank sets that project field to
                // empty.
                if(fromview.Items[i].Selected) repl=fromview.Items[i].Text;
                else if(toview.Items[i].Selected) repl=toview.Items[i].Text;
                else
                {
                    to.SubItems[fld].Text=account.Items[i].Text;
                    continue;
                }
                to.SubItems[fld].Text=repl;
            }
            mainform.log.LogDebug(0,"Merge item by item for "+fromview.Items[0].Text);
            btnsave.Enabled=false;
            mrgform.HasChanges=true;
        }

        private void toview_Click(object sender,EventArgs e)
        {
            // Acts only when exactly one row is selected, copying its project value into the
            // merged cell of the same row.
            if(toview.SelectedItems.Count != 1) return;
            int i=toview.SelectedItems[0].Index;
            account.Items[i].Text=toview.Items[i].Text;
        }

        private void fromview_Click(object sender,EventArgs e)
        {
            // Same as toview_Click, but takes the other record's value.
            if(fromview.SelectedItems.Count != 1) return;
            int i=fromview.SelectedItems[0].Index;
            account.Items[i].Text=fromview.Items[i].Text;
        }
	}
}
