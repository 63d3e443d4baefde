/*
 * Edits one note in a multiline box seeded from sal, with the window title taken from sal[0] and
 * the text from sal[1]; the result goes back only through nform.ssubitem.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectMaster
{
    /// <summary>
    /// Edits the text of one note. Ctrl-D finishes: the text goes back through the noteform's
    /// ssubitem, which stays empty when the form is closed otherwise.
    /// </summary>
    public class noteitemform : Form
    {
        private noteform nform;
        private Label label1;
        public TextBox note;

        public noteitemform(noteform nf, string[] sal)
        {
            InitializeComponent();
            nform = nf;
            nform.ssubitem.Text = "";
            Text = sal[0] + " Note";
            note.Text = sal[1];
            // Puts the caret after the last character so typing continues the note.
            note.SelectionStart = note.Text.Length;
        }

        private void note_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.D)
            {
                // Keeps the D keystroke from being typed into the note before its text is copied.
                e.SuppressKeyPress = true;
                nform.ssubitem.Text = note.Text;
                Close();
            }
        }

        private void InitializeComponent()
        {
            this.note = new TextBox();
            this.label1 = new Label();
            this.SuspendLayout();
            this.note.AcceptsReturn = true;
            this.note.Location = new Point(9, 9);
            this.note.Multiline = true;
            this.note.Name = "note";
            this.note.ScrollBars = ScrollBars.Vertical;
            this.note.Size = new Size(500, 200);
            this.note.KeyDown += new KeyEventHandler(this.note_KeyDown);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 216);
            this.label1.Text = "* Cntl-D to finish edit";
            this.BackColor = Color.Goldenrod;
            this.ClientSize = new Size(518, 236);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.note);
            this.Name = "noteitemform";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
