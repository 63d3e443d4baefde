/*
 * Edits the column widths of another ListView: the constructor lists each column's header text and
 * width in chview, a click on a row opens a text box over its size cell, and Enter stores the
 * typed value there when it parses as a 16-bit integer. OK applies the sizes to the source
 * ListView and writes them, comma-joined, to filename under mainform.datapath.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectMaster
{
    public class chdrform : Form
    {
        /// <summary>
        /// Set in chview_MouseDown, which WinForms raises before Click, so chview_Click reads the
        /// row under the pointer from idxs[0].
        /// </summary>
        int[] idxs=new int[2];

        public ListView uplv;
        public string filename;
        TextBox tb;
        Label btnclose;
        ColumnHeader columnHeader1;
        ColumnHeader columnHeader2;
        Label ok;
        public ListView chview;

        private System.ComponentModel.IContainer components = null;

        public chdrform(ListView lv,string fname)
        {
            InitializeComponent();
            uplv=lv;
            for(int i=0;i < lv.Columns.Count;i++)
            {
                ColumnHeader ch=lv.Columns[i];
                ListViewItem j=chview.Items.Add(ch.Text);
                if(ch.Width == 0) j.SubItems.Add("0");
                else j.SubItems.Add(ch.Width.ToString());
            }
            filename=fname;
        }

        private void ok_Click(object sender,EventArgs e)
        {
            string newwidths;
            string widths="";
            for(int i=0;i < uplv.Columns.Count;i++)
            {
                newwidths=chview.Items[i].SubItems[1].Text;
                try {
                    // Text that fails to convert leaves that column's width unchanged, yet it is
                    // still written to the file below.
                    uplv.Columns[i].Width=Convert.ToInt16(newwidths);
                } catch {
                }
                widths=widths+newwidths+",";
            }
            // Substring drops the trailing comma: widths 220, 0 and 80 give "220,0,80".
            mainform.savefile(mainform.datapath+"\\"+filename,widths.Substring(0,widths.Length-1));

            mainform.log.LogDebug(0,"Change contact form column header");
            uplv.Refresh();
            Close();
        }

        private void btnclose_Click(object sender,EventArgs e)
        {
            Close();
        }

        private void chview_MouseDown(object sender,MouseEventArgs e)
        {
            idxs=mainform.getidxs(chview,e);
        }

        private void chview_Click(object sender,EventArgs e)
        {
            try {
                ListViewItem itm=chview.Items[idxs[0]];
                // Disposing the previous box keeps one editor on the list at a time; any
                // exception, for instance when idxs[0] is not a valid row, is swallowed and the
                // click does nothing.
                if(tb != null) tb.Dispose();
                tb=mainform.mform.setnewtb(chview,itm.SubItems[1].Bounds.X+6,itm.SubItems[1].Bounds.Y);
                tb.Width=chview.Columns[1].Width;
                tb.Text=itm.SubItems[1].Text;
                tb.KeyDown += new KeyEventHandler(tb_KeyDown);
            } catch {
            }
        }

        private void tb_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e)
        {
            int key=e.KeyValue;
            // Only Enter (key value 13) commits. Non-numeric text or text outside -32768..32767
            // fails the conversion and the old size stays, and the box is removed either way.
            if(key != 13) return;
            try {
                int tst=Convert.ToInt16(tb.Text);
                chview.Items[idxs[0]].SubItems[1].Text=tb.Text;
            } catch {
            }
            tb.Dispose();
            tb=null;
        }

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
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(chdrform));
           this.chview = new System.Windows.Forms.ListView();
           this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
           this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
           this.btnclose = new System.Windows.Forms.Label();
           this.ok = new System.Windows.Forms.Label();
           this.SuspendLayout();
           // 
           // chview
           // 
           this.chview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
           this.chview.FullRowSelect = true;
           this.chview.GridLines = true;
           this.chview.Location = new System.Drawing.Point(7, 6);
           this.chview.Name = "chview";
           this.chview.Size = new System.Drawing.Size(309, 403);
           this.chview.TabIndex = 0;
           this.chview.UseCompatibleStateImageBehavior = false;
           this.chview.View = System.Windows.Forms.View.Details;
           this.chview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chview_MouseDown);
           this.chview.Click += new System.EventHandler(this.chview_Click);
           // 
           // columnHeader1
           // 
           this.columnHeader1.Text = "Contact Column Name";
           this.columnHeader1.Width = 220;
           // 
           // columnHeader2
           // 
           this.columnHeader2.Text = "Size";
           // 
           // btnclose
           // 
           this.btnclose.Image = ((System.Drawing.Image)(resources.GetObject("btnclose.Image")));
           this.btnclose.Location = new System.Drawing.Point(158, 418);
           this.btnclose.Name = "btnclose";
           this.btnclose.Size = new System.Drawing.Size(61, 41);
           this.btnclose.TabIndex = 11;
           this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
           // 
           // ok
           // 
           this.ok.Image = global::ProjectMaster.Properties.Resources.btnok;
           this.ok.Location = new System.Drawing.Point(96, 418);
           this.ok.Name = "ok";
           this.ok.Size = new System.Drawing.Size(43, 41);
           this.ok.TabIndex = 13;
           this.ok.Click += new System.EventHandler(this.ok_Click);
           // 
           // chdrform
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.BackColor = System.Drawing.Color.DarkGoldenrod;
           this.ClientSize = new System.Drawing.Size(322, 466);
           this.Controls.Add(this.ok);
           this.Controls.Add(this.btnclose);
           this.Controls.Add(this.chview);
           this.Name = "chdrform";
           this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
           this.Text = "Contact Field Selector";
           this.ResumeLayout(false);

        }
    }
}
