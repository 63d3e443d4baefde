using System.Drawing;
namespace ProjectMaster
{
    partial class csvheader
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csvheader));
            this.localview = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.imsrc = new System.Windows.Forms.Label();
            this.imhview = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnok = new System.Windows.Forms.Button();
            this.btnldelete = new System.Windows.Forms.Label();
            this.xrefname = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnsave = new System.Windows.Forms.Label();
            this.ofdxref = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // localview
            // 
            this.localview.AllowDrop = true;
            this.localview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4});
            this.localview.FullRowSelect = true;
            this.localview.GridLines = true;
            this.localview.Location = new System.Drawing.Point(49, 78);
            this.localview.Name = "localview";
            this.localview.Size = new System.Drawing.Size(350, 360);
            this.localview.TabIndex = 0;
            this.localview.UseCompatibleStateImageBehavior = false;
            this.localview.View = System.Windows.Forms.View.Details;
            this.localview.DragDrop += new System.Windows.Forms.DragEventHandler(this.localview_DragDrop);
            this.localview.DragEnter += new System.Windows.Forms.DragEventHandler(this.localview_DragEnter);
            this.localview.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.localview_ItemDrag);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "!ProjectMaster Headers";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Import Headers";
            this.columnHeader3.Width = 160;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(137, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = " Header Cross Reference Table";
            // 
            // imsrc
            // 
            this.imsrc.AutoSize = true;
            this.imsrc.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.imsrc.Location = new System.Drawing.Point(494, 55);
            this.imsrc.Name = "imsrc";
            this.imsrc.Size = new System.Drawing.Size(95, 12);
            this.imsrc.TabIndex = 5;
            this.imsrc.Text = "Import Headers:";
            // 
            // imhview
            // 
            this.imhview.AllowDrop = true;
            this.imhview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader2});
            this.imhview.FullRowSelect = true;
            this.imhview.GridLines = true;
            this.imhview.Location = new System.Drawing.Point(426, 78);
            this.imhview.Name = "imhview";
            this.imhview.Size = new System.Drawing.Size(253, 360);
            this.imhview.TabIndex = 4;
            this.imhview.UseCompatibleStateImageBehavior = false;
            this.imhview.View = System.Windows.Forms.View.Details;
            this.imhview.DragDrop += new System.Windows.Forms.DragEventHandler(this.imhview_DragDrop);
            this.imhview.DragEnter += new System.Windows.Forms.DragEventHandler(this.imhview_DragEnter);
            this.imhview.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.imhview_ItemDrag);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Import Headers";
            this.columnHeader5.Width = 120;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 0;
            // 
            // btnok
            // 
            this.btnok.BackColor = System.Drawing.Color.OliveDrab;
            this.btnok.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnok.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnok.Location = new System.Drawing.Point(325, 457);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 33);
            this.btnok.TabIndex = 61;
            this.btnok.Text = "OK";
            this.btnok.UseVisualStyleBackColor = false;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btnldelete
            // 
            this.btnldelete.Image = ((System.Drawing.Image)(resources.GetObject("btnldelete.Image")));
            this.btnldelete.Location = new System.Drawing.Point(558, 15);
            this.btnldelete.Name = "btnldelete";
            this.btnldelete.Size = new System.Drawing.Size(27, 25);
            this.btnldelete.TabIndex = 87;
            this.btnldelete.Click += new System.EventHandler(this.btnldelete_Click);
            // 
            // xrefname
            // 
            this.xrefname.FormattingEnabled = true;
            this.xrefname.Location = new System.Drawing.Point(322, 17);
            this.xrefname.Name = "xrefname";
            this.xrefname.Size = new System.Drawing.Size(131, 21);
            this.xrefname.Sorted = true;
            this.xrefname.TabIndex = 86;
            this.xrefname.SelectedIndexChanged += new System.EventHandler(this.xrefname_TextChanged);
            this.xrefname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xrefname_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(178, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 12);
            this.label2.TabIndex = 85;
            this.label2.Text = "Cross Reference Name:";
            // 
            // label12
            // 
            this.label12.Image = global::ProjectMaster.Properties.Resources.opendir32;
            this.label12.Location = new System.Drawing.Point(469, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 38);
            this.label12.TabIndex = 88;
            this.label12.Click += new System.EventHandler(this.label12_Click);
            // 
            // btnsave
            // 
            this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
            this.btnsave.Location = new System.Drawing.Point(517, 8);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(33, 41);
            this.btnsave.TabIndex = 89;
            this.btnsave.Click += new System.EventHandler(this.save_Click);
            // 
            // csvheader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Goldenrod;
            this.ClientSize = new System.Drawing.Size(728, 509);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnldelete);
            this.Controls.Add(this.xrefname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.imsrc);
            this.Controls.Add(this.imhview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.localview);
            this.Name = "csvheader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contact Header Cross-Reference ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.csvheader_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.ListView localview;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label imsrc;
        public System.Windows.Forms.ListView imhview;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Label btnldelete;
        private System.Windows.Forms.ComboBox xrefname;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.Label btnsave;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.OpenFileDialog ofdxref;
    }
}
