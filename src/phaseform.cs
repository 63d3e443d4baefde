/*
 * Edits one row of the main project list as a phase or milestone. The constructors set pidx (the
 * row), newli (insert a new row) and additem (copy settings from an earlier phase) and then call
 * loadform, which reads those flags. Field change handlers add a label to mod and enable saving;
 * saverec validates the fields and writes them back into the row. Closing the form with unsaved
 * changes asks whether to save first. Columns used throughout: 0 name, 1–5 mail settings, 10 data
 * folder, 11 and 12 start and end dates, 13 type.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ProjectMaster
{
    public partial class phaseform : Form
    {
        private void phaseform_Load(object sender, EventArgs e)
        {
        }
        void loadform()
        {
            // Uses the cached alias list and reads the _aliases file only when that cache is null.
            string[] a=mainform.aliases;
            if (a == null && (a = mainform.getfields(mainform.datapath + "\\_aliases")) == null )
                mainform.msgw("You may need to define mail aliases!");
            else
            {
                foreach (string alias in a)
                {
                    try
                    {
                        // Only the text before the first ':' goes into the To and CC lists. An
                        // entry with no ':' makes IndexOf return -1, so Substring throws and the
                        // catch skips that entry.
                        string s = alias.Substring(0, alias.IndexOf(':'));
                        mailto.Items.Add(s);
                        mailcc.Items.Add(s);
                    }
                    catch { }
                }
            }
            DirectoryInfo dinfo = new DirectoryInfo(mainform.mtmppath);
            FileInfo[] Files = dinfo.GetFiles();
            // Every file name in the template folder becomes a template choice.
            foreach (FileInfo file in Files) template.Items.Add(file.Name);
            if (template.Items.Count <= 0) mainform.msgw("You may need to define mail templates if you want to setup automatic reminder!");

            ListViewItem item = null;
            if (additem)
            {
                int i;
                // Searches upward from the row above pidx, or from the last row when pidx is
                // negative. For example, pidx 5 checks rows 4, 3 and so on down to 0, and stops at
                // the first row whose type starts with 'P'. If none is found, item stays null and
                // only the dates are set.
                if (pidx < 0) i = mainform.pform.projectview.Items.Count - 1; else i = pidx - 1;
                for (; i >= 0; i--)
                {
                    if (mainform.pform.projectview.Items[i].SubItems[13].Text[0] == 'P')
                    {
                        item = mainform.pform.projectview.Items[i];
                        break;
                    }
                }
                // Both dates default to today here; the block below replaces them with the found
                // phase's end date.
                sdate.Value = edate.Value = DateTime.Now;
            }
            else
            {
                item = mainform.pform.projectview.Items[pidx];
                phase.Text = item.SubItems[0].Text.TrimStart();
                type.Text = item.SubItems[13].Text;
            }
            if (item != null)
            {
                mailfrom.Text = item.SubItems[1].Text;
                mailto.Text = item.SubItems[2].Text;
                mailcc.Text = item.SubItems[3].Text;
                reminddays.Text = item.SubItems[4].Text;
                template.Text = item.SubItems[5].Text;
                dfolder.Text = item.SubItems[10].Text;
                if (additem)
                {
                    // A new item starts and ends on the day the preceding phase ends, or today if
                    // that column does not parse.
                    try { sdate.Value = edate.Value = DateTime.Parse(item.SubItems[12].Text); }
                    catch { sdate.Value = edate.Value = DateTime.Now; }
                }
                else
                {
                    try { sdate.Value = DateTime.Parse(item.SubItems[11].Text); }
                    catch { sdate.Value = DateTime.Now; }
                    try { edate.Value = DateTime.Parse(item.SubItems[12].Text); }
                    catch { edate.Value = DateTime.Now; }
                    // Days counts the first day as day one, as typing a count into days does, so
                    // loading it leaves the end date where it was.
                    try { days.Text = ((edate.Value - sdate.Value).Days + 1).ToString(); }
                    catch { days.Text = ""; }
                }
                // Setting the fields above fires their change handlers, which fill mod and enable
                // saving. The reset below makes a freshly loaded form count as unchanged.
                type.Text = item.SubItems[13].Text;
            }
            mod = "";
            btnsave.Enabled = false;
        }

        private void btnclear_Click(object sender, EventArgs e)
        {
            // The field handlers fire here and enable saving again, so the disable on the
            // following lines has to come after them.
            phase.Text = mailfrom.Text = mailto.Text = mailcc.Text = template.Text = reminddays.Text = "";
            sdate.Value = edate.Value = DateTime.Now;
            type.Text = "Phase";
            btnsave.Enabled = false;
        }

        private void refresh_Click(object sender, EventArgs e)
        {
            // Only repaints; disabling save also stops the closing prompt.
            this.Refresh();
            btnsave.Enabled = false;
        }

        private void save_Click(object sender, EventArgs e) { if (saverec()) Close(); }

        private void close_Click(object sender, EventArgs e) { Close(); }

        bool saverec()
        {
            // Disabled first so that Close after a successful save does not trigger the
            // unsaved-changes prompt in FormClosing.
            btnsave.Enabled = false;
            if (phase.Text == "")
            {
                mainform.msgeval("Phase Name");
                return false;
            }
            else if (edate.Value < sdate.Value)
            {
                mainform.msgeval("Start/end Date");
                return false;
            }
            ListViewItem item;
            string s = "", method="";
            // Any type not starting with 'P' gets a three-space indent before its name; loadform
            // and the notes rename strip it with TrimStart.
            if (type.Text[0] != 'P') s = "   ";
            if (newli)
            {
                // A negative pidx appends the new row at the end of the list.
                if (pidx < 0) pidx = mainform.pform.projectview.Items.Count;
                item = new ListViewItem();
                item.Text = s + phase.Text;
                item.SubItems.Add(mailfrom.Text);
                item.SubItems.Add(mailto.Text);
                item.SubItems.Add(mailcc.Text);
                item.SubItems.Add(reminddays.Text);
                item.SubItems.Add(template.Text);
                // Four blank subitems fill columns 6 to 9, so the data folder, dates and type land
                // at 10 to 13 as loadform expects.
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add(dfolder.Text);
                // Uses the picker's yyyy-MM-dd text, or formats the value the same way if the text
                // is empty.
                item.SubItems.Add(sdate.Text == "" ? String.Format("{0:yyyy-MM-dd}",sdate.Value) : sdate.Text);
                item.SubItems.Add(edate.Text == "" ? String.Format("{0:yyyy-MM-dd}", edate.Value) : edate.Text);
                item.SubItems.Add(type.Text);
                mainform.pform.projectview.Items.Insert(pidx, item);
                method = "Add ";
            }
            else
            {
                item = mainform.pform.projectview.Items[pidx];
                // Notes are stored in "<phase>.txt" in the folder of the project being edited (the
                // file the report opens), so renaming the phase moves that file.
                string pd = mainform.projpath + "\\" + mainform.pform.projname.Text;
                string nf = pd + "\\" + item.SubItems[0].Text.TrimStart() + ".txt";
                try
                {
                    // The notes file moves only when the name actually changed and the old file
                    // exists. A failed move is reported, but the row is still updated.
                    if (item.SubItems[0].Text.TrimStart() != phase.Text && File.Exists(nf))
                        File.Move(nf, pd + "\\" + phase.Text + ".txt");
                }
                catch (Exception ep)
                {
                    mainform.msge("Cannot move " + nf + " notes!\r\n" + ep.Message);
                }
                if (s == "") item.SubItems[0].Text = phase.Text;
                else item.SubItems[0].Text = s + phase.Text;
                item.SubItems[1].Text = mailfrom.Text;
                item.SubItems[2].Text = mailto.Text;
                item.SubItems[3].Text = mailcc.Text;
                item.SubItems[4].Text = reminddays.Text;
                item.SubItems[5].Text = template.Text;
                item.SubItems[10].Text = dfolder.Text;
                item.SubItems[11].Text = sdate.Text == "" ? String.Format("{0:yyyy-MM-dd}", sdate.Value) : sdate.Text;
                item.SubItems[12].Text = edate.Text == "" ? String.Format("{0:yyyy-MM-dd}", edate.Value) : edate.Text;
                item.SubItems[13].Text = type.Text;
                method = "Modify ";
            }
            // mod holds comma-terminated labels, so the last character is dropped. For example,
            // "Mail To,Reminder," is logged as "Mail To,Reminder".
            mainform.log.LogDebug(1, method +mod.Substring(0,mod.Length-1)+" Fields for " + phase.Text + " " + type.Text);
            // Marks the project list as changed, so the main project form has something to save.
            mainform.pform.btnsave.Enabled = true;
            return true;
        }

        private void dbrowser_Click(object sender, EventArgs e)
        {
            // Browsing starts at the project root path. Any non-empty selection then replaces the
            // data folder.
            dbrowser.SelectedPath = mainform.projpath;
            dbrowser.ShowDialog();
            if (dbrowser.SelectedPath != "") dfolder.Text = dbrowser.SelectedPath;
        }

        private void phaseform_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (btnsave.Enabled && mainform.msgqsbe("") == DialogResult.Yes) saverec();
        }

        private void phase_TextChanged(object sender, EventArgs e)
        {
            mod += "Phase Name,";
            btnsave.Enabled = true;
        }

        /// <summary>
        /// Days counts inclusively, so 1 keeps the end date on the start date, and 3 sets it two
        /// days after. Empty text is ignored. Text that does not convert to a 16-bit integer shows
        /// an error and leaves the end date alone.
        /// </summary>
        private void days_TextChanged(object sender, EventArgs e)
        {
            if (days.Text == "") return;
            int day;
            try
            {
                day =Convert.ToInt16(days.Text)-1;
            }
            catch
            {
                mainform.msge("Integer field only!");
                return;
            }
            TimeSpan ts = new TimeSpan(day, 0, 0, 0);
            DateTime end;
            try
            {
                end = sdate.Value + ts;
            }
            catch
            {
                // If adding the span to the start date fails, the span is added to today instead.
                end = DateTime.Now + ts;
            }
            edate.Text = String.Format("{0:yyyy-MM-dd}", end);
            mod += "Period,";
        }

        private void mailfrom_TextChanged(object sender, EventArgs e) { mod += "Mail From,"; btnsave.Enabled = true; }

        private void mailto_TextChanged(object sender, EventArgs e) { mod += "Mail To,"; btnsave.Enabled = true; }

        private void mailcc_TextChanged(object sender, EventArgs e) { mod += "Mail CC,"; btnsave.Enabled = true; }

        private void template_TextChanged(object sender, EventArgs e) { mod += "Mail Template,"; btnsave.Enabled = true; }

        private void reminddays_TextChanged(object sender, EventArgs e) { mod += "Reminder,"; btnsave.Enabled = true; }

        private void loginurl_TextChanged(object sender, EventArgs e) { mod += "Login URL,"; btnsave.Enabled = true; }

        private void mailaddr_TextChanged(object sender, EventArgs e) { mod += "Mail Address,"; btnsave.Enabled = true; }

        private void password_TextChanged(object sender, EventArgs e) { mod += "Password,"; btnsave.Enabled = true; }

        private void mfolder_TextChanged(object sender, EventArgs e) { mod += "Mail Folder,"; btnsave.Enabled = true; }

        private void dfolder_TextChanged(object sender, EventArgs e) { mod += "Data Folder,"; btnsave.Enabled = true; }

        private void edate_ValueChanged(object sender, EventArgs e) { mod += "End Date,"; btnsave.Enabled = true; }

        /// <summary>
        /// Moving the start date past the end date drags the end date along with it, so the end
        /// date is never earlier than the start date.
        /// </summary>
        private void sdate_ValueChanged(object sender, EventArgs e) { if (sdate.Value > edate.Value) edate.Value = sdate.Value; mod += "Start Date,"; btnsave.Enabled = true; }

        private void type_TextChanged(object sender, EventArgs e) { mod += "Type,"; btnsave.Enabled = true; }

    }
}
