/*
 * Loads one file under mainform.mtmppath into a text box and enables Save on any edit. It writes
 * the text back with mainform.savefile, and logs and disables Save only when that call returns
 * true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectMaster
{
    /// <summary>
    /// Shows one mail template of the template folder and saves it when edited.
    /// </summary>
    public class templateform : Form
    {
        private string tpath;
        public TextBox tview;
        public Button btnsave;
        private Button close;

        public templateform(string template)
        {
            InitializeComponent();
            tpath = mainform.mtmppath + "\\" + template;
            Text = "Mail Template [ " + template + " ]";
            tview.Text = mainform.getfile(tpath);
            // Loading the text fires TextChanged, which enables Save, so Save is turned off again
            // afterwards.
            btnsave.Enabled = false;
        }

        private void tview_TextChanged(object sender, EventArgs e)
        {
            btnsave.Enabled = true;
        }

        private void save_Click(object sender, EventArgs e)
        {
            if (mainform.savefile(tpath, tview.Text))
            {
                mainform.log.LogInfo(0, "Modify " + tpath + " mail template");
                // Save stays enabled after a failed write so the user can try again.
                btnsave.Enabled = false;
            }
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.tview = new TextBox();
            this.btnsave = new Button();
            this.close = new Button();
            this.SuspendLayout();
            this.tview.AcceptsReturn = true;
            this.tview.Location = new Point(9, 9);
            this.tview.Multiline = true;
            this.tview.Name = "tview";
            this.tview.ScrollBars = ScrollBars.Vertical;
            this.tview.Size = new Size(500, 300);
            this.tview.TextChanged += new EventHandler(this.tview_TextChanged);
            this.btnsave.Location = new Point(330, 318);
            this.btnsave.Size = new Size(75, 28);
            this.btnsave.Text = "Save";
            this.btnsave.Click += new EventHandler(this.save_Click);
            this.close.Location = new Point(420, 318);
            this.close.Size = new Size(75, 28);
            this.close.Text = "Close";
            this.close.Click += new EventHandler(this.close_Click);
            this.BackColor = Color.Goldenrod;
            this.ClientSize = new Size(518, 356);
            this.Controls.Add(this.close);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.tview);
            this.Name = "templateform";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
