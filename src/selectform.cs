/*
 * Shows a three-button choice. The constructor sets the captions and resets mainform.selectnum to
 * -1. Each button stores its index, 0, 1 or 2, there and closes the form, so a caller reads
 * mainform.selectnum once the form shuts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectMaster
{
    public class selectform : Form
    {
        private Button button1;
        private Button button2;
        private Button button3;
        private IContainer components = null;

        /// <summary>
        /// Caption order matches the stored indexes: btext maps to 0 and btext3 to 2.
        /// </summary>
        public selectform(string btext,string btext2, string btext3)
        {
            InitializeComponent();
            button1.Text = btext;button2.Text = btext2;button3.Text = btext3;
            // Closing without a button (Alt+F4) leaves no choice.
            mainform.selectnum = -1;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // selectnum is set by these buttons; the control box is hidden, but Alt+F4 still
            // closes the form with the -1 set on opening.
            mainform.selectnum = 0;
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            mainform.selectnum = 1;
            this.Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            mainform.selectnum = 2;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control box is hidden, and tab order runs from button3 to button1.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = Color.OliveDrab;
            this.button1.ForeColor = SystemColors.ButtonHighlight;
            this.button1.Location = new Point(48, 39);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 29);
            this.button1.TabIndex = 2;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = Color.OliveDrab;
            this.button2.ForeColor = SystemColors.ButtonHighlight;
            this.button2.Location = new Point(154, 39);
            this.button2.Name = "button2";
            this.button2.Size = new Size(90, 29);
            this.button2.TabIndex = 1;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.BackColor = Color.OliveDrab;
            this.button3.ForeColor = SystemColors.ButtonHighlight;
            this.button3.Location = new Point(260, 39);
            this.button3.Name = "button3";
            this.button3.Size = new Size(90, 29);
            this.button3.TabIndex = 0;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // selectform
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DarkGoldenrod;
            this.ClientSize = new Size(393, 109);
            this.ControlBox = false;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "selectform";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
