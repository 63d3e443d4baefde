/*
 * Shows rows ready for export and writes them as CSV text to the path set at construction. Every
 * close runs FormClosing, which offers to save while the Save button (btnmerge) is enabled and
 * rows exist; a completed write disables that button, so no prompt follows.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ProjectMaster
{
    public partial class csvform : Form
    {
        static public DataTable csvinfo = new DataTable();
        /// <summary>
        /// Static, so every instance shares it and the latest constructor's path wins.
        /// </summary>
        static public string fpath;

        public csvform(string path)
        {
            InitializeComponent();
            btnmerge.Enabled = true;
            fpath = path;
        }

        /// /////////////////////////////////////////////////////////////////////////////////////////
        // Click events
        /// /////////////////////////////////////////////////////////////////////////////////////////
        private void merge_Click(object sender, EventArgs e)
        {
            saveinfo();
            Close();
        }

        private void exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void csvform_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (btnmerge.Enabled && csvview.Items.Count > 0 && mainform.msgqsbe("CSV") == DialogResult.Yes)
                saveinfo();
        }
        private void saveinfo()
        {
            // The name after the last backslash labels the overwrite prompt; a path with none
            // gives -1 + 1 = 0, so the whole path is shown.
            if (!System.IO.File.Exists(fpath)
                || mainform.msgqow(fpath.Substring(fpath.LastIndexOf("\\")+1)) == DialogResult.Yes)
            {
                String strtr = mainform.putcsv(csvview, "");
                mainform.savefile(fpath, strtr);
                mainform.log.LogInfo(0, "Export Contacts to " + fpath);
                btnmerge.Enabled = false;
            }
        }
    }
}
