namespace ProjectMaster
{
    partial class csvform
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
            this.btnsave = new System.Windows.Forms.Button();
            this.btnmerge = new System.Windows.Forms.Button();
            this.csvview = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // btnsave
            // 
            this.btnsave.BackColor = System.Drawing.Color.OliveDrab;
            this.btnsave.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnsave.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnsave.Location = new System.Drawing.Point(400, 436);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(75, 33);
            this.btnsave.TabIndex = 60;
            this.btnsave.Text = "Close";
            this.btnsave.UseVisualStyleBackColor = false;
            this.btnsave.Click += new System.EventHandler(this.exit_Click);
            // 
            // btnmerge
            // 
            this.btnmerge.BackColor = System.Drawing.Color.OliveDrab;
            this.btnmerge.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnmerge.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnmerge.Location = new System.Drawing.Point(278, 436);
            this.btnmerge.Name = "btnmerge";
            this.btnmerge.Size = new System.Drawing.Size(75, 33);
            this.btnmerge.TabIndex = 61;
            this.btnmerge.Text = "Save";
            this.btnmerge.UseVisualStyleBackColor = false;
            this.btnmerge.Click += new System.EventHandler(this.merge_Click);
            // 
            // csvview
            // 
            this.csvview.Location = new System.Drawing.Point(7, 7);
            this.csvview.Name = "csvview";
            this.csvview.Size = new System.Drawing.Size(730, 412);
            this.csvview.TabIndex = 62;
            this.csvview.UseCompatibleStateImageBehavior = false;
            this.csvview.View = System.Windows.Forms.View.Details;
            // 
            // csvform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Goldenrod;
            this.ClientSize = new System.Drawing.Size(744, 486);
            this.Controls.Add(this.csvview);
            this.Controls.Add(this.btnmerge);
            this.Controls.Add(this.btnsave);
            this.Name = "csvform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Contacts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.csvform_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btnmerge;
        public System.Windows.Forms.ListView csvview;
    }
}
