using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ProjectMaster
{
    /// <summary>
    /// Main window: the project list, the phases of the current project with their chart, and the
    /// menu that opens every other form. Its statics hold the paths, settings and helpers that the
    /// other forms share.
    /// </summary>
    public partial class mainform : Form
    {
        // forms opened from here; each form clears its slot when it closes
        public static mainform mform;
        public static reportform repform;
        public static logform lform;
        public static projectform pform;
        public static phaseform phform;
        public static noteform nform;
        public static bugform bform;
        public static csvheader chform;
        public static mergeform mrgform;
        public static projmgrform pmform;
        public static sysconfform scfform;
        public static helpform hform;
        public static SyncMaster eform;
        public static alarmform almform;
        public static Form cform;

        public static ActivityLog log;
        public static string exepath, datapath, projpath, xrefpath, csrcpath, mtmppath, tempdir, sysconf;
        public static string logpath, notepath, projproject;
        public static string version = "1.0";
        public static string login = Environment.UserName;
        public static string curproject = "";
        public static char curperm = 'o';
        public static bool rdonly = false;
        public static ArrayList projects = new ArrayList();
        public static string[] phases;
        public static string[] aliases;
        /// <summary>
        /// Pixels per day for the units Day, Week, Month, Quarter and Year.
        /// </summary>
        public static Int16[] dps = { 20, 4, 2, 1, 1 };
        public static Font nfont = new Font("Arial", 8, FontStyle.Bold);
        public static bool gnote = true;
        public static bool revtime = false;
        public static DateTime now = DateTime.Now;
        public static bool reqlptr = false;
        public static int uddays = 0;
        public static int selectnum = -1;
        public static bool skype = false, yahoo = false, skypedef = false;
        public static bool netenv = false, ssl = false;
        public static int smtpport = 25;
        public static string smtpsvr = "", password = "", mymaddr = "", mailsvr = "", faxsvr = "";

        public cplot gplot = new cplot();
        private int[] idxs = { -1, -1 };
        /// <summary>
        /// Phases whose reminder has been shown, as "project:phase", so each opens alarmform once.
        /// </summary>
        private ArrayList reminded = new ArrayList();

        public class ProjectInfo
        {
            public string name;
            public string path;
            public char permission;
        }
        public class mline
        {
            public int x;
            public Pen pen;
            public DateTime dt;
        }
        public class sched
        {
            public string whom;
            public string mtemp;
            public TimeSpan dt;
            public TimeSpan fts;
        }

        public mainform()
        {
            InitializeComponent();
            mform = this;
            for (int i = 0; i < 5; i++) ilstatus.Images.Add(Properties.Resources._null);
            exepath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            datapath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ProjectMaster";
            projpath = datapath + "\\project";
            xrefpath = datapath + "\\xref";
            csrcpath = datapath + "\\csv";
            mtmppath = datapath + "\\template";
            tempdir = datapath + "\\temp";
            sysconf = datapath + "\\_sysconf";
            logpath = datapath + "\\";
            foreach (string d in new string[] { projpath, xrefpath, csrcpath, mtmppath, tempdir })
                Directory.CreateDirectory(d);

            log = new ActivityLog();
            readconfig();
            log.loginit();
            log.LogInfo(0, "Start ProjectMaster " + version);
            setnewversion(version);
            titmimexport.Visible = netenv;
            aliases = getfields(datapath + "\\_aliases", false);

            gplot.Bind(true);
            getprojects(projname);
            string cur = getfile(datapath + "\\_current", false).Trim();
            if (cur != "" && projname.Items.Contains(cur))
                projname.SelectedItem = cur;
            almtimer.Enabled = true;
        }

        /// <summary>
        /// Reads the settings file in the order sysconfform.saveinfo writes it; a short or bad
        /// file keeps the defaults from the line where it fails.
        /// </summary>
        private void readconfig()
        {
            string[] f = getfields(sysconf, false);
            if (f == null) return;
            try
            {
                if (f[1] != "" && Directory.Exists(exepath + "\\" + f[1])) version = f[1];
                mymaddr = f[3];
                gnote = f[4] == "True";
                for (int i = 0; i < 5; i++) dps[i] = Convert.ToInt16(f[5 + i]);
                log.savelog = f[10] == "True";
                // The log needs a whole number of days to keep; another value keeps the default.
                if (Int16.TryParse(f[11], out short keep)) log.saveday = f[11];
                // Level lists show "All" at index 0, which is level 4.
                int lvl = Convert.ToInt16(f[12]);
                log.logLevel = lvl == 0 ? 4 : lvl;
                lvl = Convert.ToInt16(f[13]);
                log.vlevel = (lvl == 0 ? 4 : lvl).ToString()[0];
                log.loglpp = Convert.ToInt16(f[14]);
                mailsvr = f[15];
                smtpsvr = f[16];
                faxsvr = f[17];
                iphoneform.skypecall = skypedef = f[20][0] == 'T';
                ssl = f[21][0] == 'T';
                password = decrypt(f[22]);
                smtpport = Convert.ToInt16(f[23]);
                netenv = f[24][0] == 'T';
                uddays = Convert.ToInt16(f[2]);
            }
            catch { }
        }

        #region event_procedures
        private void projname_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (projname.SelectedItem != null) setproject(projname.SelectedItem.ToString());
        }

        private void projname_TextChanged(object sender, EventArgs e)
        {
            // A cleared name, as after deleting the current project, empties the main window.
            if (projname.Text != "") return;
            curproject = "";
            phases = null;
            phaseview.Items.Clear();
            graphview.Invalidate();
        }

        private void phaseview_MouseDown(object sender, MouseEventArgs e)
        {
            idxs = getidxs(phaseview, e);
        }

        private void phaseview_Click(object sender, EventArgs e)
        {
            // Column 1 (N) opens the notes of the phase, the same file the report opens.
            if (idxs[0] < 0 || idxs[1] != 1 || nform != null) return;
            string phase = phaseview.Items[idxs[0]].Text.TrimStart();
            nform = new noteform(notepath + "\\" + phase + ".txt");
            nform.ShowDialog();
            if (File.Exists(notepath + "\\" + phase + ".txt")) setnote(phaseview.Items[idxs[0]]);
        }

        private void graphview_Paint(object sender, PaintEventArgs e)
        {
            gplot.gpaint(e);
        }

        private void graphhdr_Paint(object sender, PaintEventArgs e)
        {
            gplot.ghpaint(e);
        }

        private void unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            dpx.Text = dps[unit.SelectedIndex].ToString();
            gplot.makegraph();
        }

        private void dpx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && unit.SelectedIndex >= 0) gplot.makegraph();
        }

        private void almtimer_Tick(object sender, EventArgs e)
        {
            chkalarm();
        }

        private void titmproject_Click(object sender, EventArgs e)
        {
            if (pform == null || pform.IsDisposed) (pform = new projectform(curproject)).Show(); else pform.BringToFront();
        }

        private void titmreport_Click(object sender, EventArgs e)
        {
            if (repform == null || repform.IsDisposed) (repform = new reportform()).Show(); else repform.BringToFront();
        }

        private void titmmerge_Click(object sender, EventArgs e)
        {
            if (mrgform == null || mrgform.IsDisposed) (mrgform = new mergeform()).Show(); else mrgform.BringToFront();
        }

        private void titmimexport_Click(object sender, EventArgs e)
        {
            if (pmform != null && !pmform.IsDisposed)
            {
                pmform.BringToFront();
                return;
            }
            (pmform = new projmgrform()).Show();
            // Saved imports and removed projects show in the project list once it closes.
            pmform.FormClosed += delegate
            {
                string cur = curproject;
                getprojects(projname);
                if (projname.Items.Contains(cur)) projname.SelectedItem = cur;
            };
        }

        private void titmsync_Click(object sender, EventArgs e)
        {
            if (eform == null || eform.IsDisposed) (eform = new SyncMaster()).Show(); else eform.BringToFront();
        }

        private void titmlog_Click(object sender, EventArgs e)
        {
            if (lform == null || lform.IsDisposed) (lform = new logform(this)).Show(); else lform.BringToFront();
        }

        private void titmsysconf_Click(object sender, EventArgs e)
        {
            if (scfform == null || scfform.IsDisposed) (scfform = new sysconfform()).Show(); else scfform.BringToFront();
        }

        private void titmhelp_Click(object sender, EventArgs e)
        {
            if (hform == null || hform.IsDisposed) (hform = new helpform()).Show(); else hform.BringToFront();
        }

        private void titmbug_Click(object sender, EventArgs e)
        {
            if (bform == null || bform.IsDisposed) (bform = new bugform()).Show(); else bform.BringToFront();
        }

        /// <summary>
        /// Exports the contacts of the current project (or the global ones) to a CSV file through
        /// a cross-reference mapping: csvheader in export mode, which previews the rows in csvform.
        /// </summary>
        private void titmexcontact_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = csrcpath;
            sfd.Filter = "CSV (*.csv)|*.csv";
            // csvform asks before it overwrites the file.
            sfd.OverwritePrompt = false;
            if (sfd.ShowDialog() != DialogResult.OK) return;
            ProjectInfo p = getproj(curproject);
            ListView lv = new ListView();
            setcontactinfo(lv, (p == null ? datapath : p.path) + "\\_contacts", null);
            chform = new csvheader(false, lv, sfd.FileName);
            chform.ShowDialog();
            chform = null;
        }

        private void titmexit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mainform_FormClosing(object sender, FormClosingEventArgs e)
        {
            almtimer.Enabled = false;
            log.LogInfo(0, "Exit ProjectMaster");
        }
        #endregion

        #region procedures
        /// <summary>
        /// Makes a project current: its paths, permission, phases and log, remembered in
        /// datapath\_current, then shows its phases and chart.
        /// </summary>
        private void setproject(string name)
        {
            ProjectInfo p = getproj(name);
            if (p == null) return;
            curproject = name;
            curperm = p.permission;
            logpath = p.path + "\\";
            notepath = p.path;
            projproject = p.path + "\\_project";
            phases = getfields(projproject, false);
            string[] a = getfields(p.path + "\\_aliases", false);
            if (a != null) aliases = a;
            log.loginit(this, name);
            savefile(datapath + "\\_current", name);
            log.LogInfo(0, "Open " + name + " project");
            makeproject();
            chkalarm();
        }

        /// <summary>
        /// Rebuilds phaseview from phases, sets the chart's date range from the phases and redraws
        /// the chart.
        /// </summary>
        public void makeproject()
        {
            string sd = "", ed = "";
            phaseview.Items.Clear();
            if (phases != null)
            {
                foreach (string line in phases)
                {
                    if (line.Length < 2) continue;
                    string[] r = line.Substring(2).Split(',');
                    if (r.Length < 14) continue;
                    ListViewItem item = addrecord(phaseview, line[0] - '0', r);
                    if (File.Exists(notepath + "\\" + r[0] + ".txt")) setnote(item);
                    if (r[11] != "" && (sd == "" || sd.CompareTo(r[11]) > 0)) sd = r[11];
                    if (r[12] != "" && ed.CompareTo(r[12]) < 0) ed = r[12];
                }
            }
            try
            {
                dtpstart.Value = DateTime.Parse(sd);
                dtpend.Value = DateTime.Parse(ed);
            }
            catch
            {
                dtpstart.Value = dtpend.Value = DateTime.Now;
            }
            gplot.dspgraph();
        }

        /// <summary>
        /// Adds one phase row: name (indented when the type is not a phase), N, M, start, end and
        /// days, with the status as its image.
        /// </summary>
        public ListViewItem addrecord(ListView lv, int status, string[] r)
        {
            ListViewItem item = lv.Items.Add(r[13] != "" && r[13][0] != 'P' ? "   " + r[0] : r[0]);
            item.ImageIndex = status;
            item.SubItems.Add("");
            item.SubItems.Add(r[2] != "" ? "M" : "");
            item.SubItems.Add(r[11]);
            item.SubItems.Add(r[12]);
            try
            {
                item.SubItems.Add((DateTime.Parse(r[12]) - DateTime.Parse(r[11])).Days.ToString());
            }
            catch
            {
                item.SubItems.Add("");
            }
            return item;
        }

        private void setnote(ListViewItem item)
        {
            item.UseItemStyleForSubItems = false;
            item.SubItems[1].Font = nfont;
            item.SubItems[1].BackColor = Color.Yellow;
            item.SubItems[1].ForeColor = Color.Lime;
            item.SubItems[1].Text = "N";
        }

        /// <summary>
        /// Opens the reminder once for each phase of the current project that is not complete and
        /// whose end date is within its Reminder days.
        /// </summary>
        private void chkalarm()
        {
            if (phases == null || almform != null) return;
            foreach (string line in phases)
            {
                string[] r = line.Length < 2 ? new string[0] : line.Substring(2).Split(',');
                if (r.Length < 14 || line[0] == '1') continue;
                int days, left;
                try
                {
                    days = Convert.ToInt16(r[4]);
                    left = (DateTime.Parse(r[12]) - DateTime.Today).Days;
                }
                catch { continue; }
                string whom = curproject + " " + r[0];
                if (left < 0 || left > days || reminded.Contains(whom)) continue;
                reminded.Add(whom);
                sched s = new sched();
                s.whom = whom;
                s.mtemp = "";
                s.dt = DateTime.Now.TimeOfDay;
                s.fts = TimeSpan.Zero;
                log.LogInfo(0, "Reminder for " + whom);
                (almform = new alarmform(s)).Show();
                return;
            }
        }

        /// <summary>
        /// Switches the running version; the help manual is then read from that version's folder.
        /// </summary>
        public void setnewversion(string v)
        {
            version = v;
            Text = "ProjectMaster [ " + version + " ]";
        }

        /// <summary>
        /// Puts a TextBox over the view at x, y for an in-place edit.
        /// </summary>
        public TextBox setnewtb(ListView lv, int x, int y)
        {
            TextBox tb = new TextBox();
            tb.Location = new Point(x, y);
            lv.Controls.Add(tb);
            tb.Focus();
            return tb;
        }
        #endregion

        #region projects
        public static ProjectInfo getproj(string name)
        {
            foreach (ProjectInfo p in projects)
                if (p.name == name) return p;
            return null;
        }

        /// <summary>
        /// Rebuilds projects from the folders under projpath ("local_" + folder) and the lines
        /// "name,path,permission" of datapath\_import, and lists their names in cb when given.
        /// </summary>
        public static void getprojects(ComboBox cb)
        {
            projects.Clear();
            DirectoryInfo[] dirs = new DirectoryInfo(projpath).GetDirectories();
            Array.Sort(dirs, (a, b) => String.Compare(a.Name, b.Name));
            foreach (DirectoryInfo d in dirs)
                addproject("local_" + d.Name, d.FullName);
            string[] imports = getfields(datapath + "\\_import", false);
            if (imports != null)
                foreach (string line in imports)
                {
                    string[] f = line.Split(',');
                    if (f.Length >= 2 && Directory.Exists(f[1])) addproject(f[0], f[1]);
                }
            if (cb == null) return;
            cb.Items.Clear();
            foreach (ProjectInfo p in projects) cb.Items.Add(p.name);
        }

        private static void addproject(string name, string path)
        {
            ProjectInfo p = new ProjectInfo();
            p.name = name;
            p.path = path;
            if ((p.permission = chkpermission(path)) != 'n') projects.Add(p);
        }

        /// <summary>
        /// The permission of login in dir\_permission: 'o' Owner, 'w' Read / Write, 'r' Read, and
        /// 'n' when there is none.
        /// </summary>
        public static char chkpermission(string dir)
        {
            switch (getpermission(dir))
            {
                case "Owner": return 'o';
                case "Read / Write": return 'w';
                case "Read": return 'r';
            }
            return 'n';
        }

        public static string getpermission(string dir)
        {
            string[] lines = getfields(dir + "\\_permission", false);
            if (lines != null)
                foreach (string line in lines)
                {
                    int i = line.IndexOf(',');
                    if (i > 0 && line.Substring(0, i) == login) return line.Substring(i + 1).Trim();
                }
            return "";
        }
        #endregion

        #region files
        public static string getfile(string path)
        {
            return getfile(path, true);
        }

        public static string getfile(string path, bool showerr)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch
            {
                if (showerr) msgefe(path);
                return "";
            }
        }

        public static string[] getfields(string path)
        {
            return getfields(path, true);
        }

        /// <summary>
        /// The lines of a file, blank lines inside kept (the settings file counts on their
        /// positions); null when the file is missing or empty.
        /// </summary>
        public static string[] getfields(string path, bool showerr)
        {
            string text = getfile(path, showerr).TrimEnd('\r', '\n');
            if (text == "") return null;
            return text.Replace("\r\n", "\n").Split('\n');
        }

        public static bool savefile(string path, string text)
        {
            try
            {
                File.WriteAllText(path, text);
                return true;
            }
            catch (Exception e)
            {
                msge("Cannot write " + path + "!\r\n" + e.Message);
                return false;
            }
        }
        #endregion

        #region lists
        /// <summary>
        /// The view as CSV text: a header row of the column texts, then one row per item, every
        /// field quoted; written to path too unless path is "".
        /// </summary>
        public static string putcsv(ListView lv, string path)
        {
            StringBuilder sb = new StringBuilder();
            string[] row = new string[lv.Columns.Count];
            for (int i = 0; i < row.Length; i++) row[i] = lv.Columns[i].Text;
            sb.Append(csvline(row));
            foreach (ListViewItem item in lv.Items)
            {
                for (int i = 0; i < row.Length; i++)
                    row[i] = i < item.SubItems.Count ? item.SubItems[i].Text : "";
                sb.Append(csvline(row));
            }
            if (path != "") savefile(path, sb.ToString());
            return sb.ToString();
        }

        private static string csvline(string[] row)
        {
            for (int i = 0; i < row.Length; i++)
                row[i] = "\"" + (row[i] ?? "").Replace("\"", "\"\"") + "\"";
            return String.Join(",", row) + "\r\n";
        }

        public static void selectall(ListView lv)
        {
            foreach (ListViewItem item in lv.Items) item.Selected = true;
        }

        public static bool delselection(ListView lv)
        {
            return delselection(lv, false);
        }

        /// <summary>
        /// Removes the selected rows, after asking when ask is set; true when any was removed.
        /// </summary>
        public static bool delselection(ListView lv, bool ask)
        {
            if (lv.SelectedItems.Count <= 0 || ask && msgqdel("selected items") != DialogResult.Yes)
                return false;
            for (int i = lv.SelectedItems.Count - 1; i >= 0; i--) lv.Items.Remove(lv.SelectedItems[i]);
            return true;
        }

        /// <summary>
        /// The row and column under the mouse, -1 for either when there is none.
        /// </summary>
        public static int[] getidxs(ListView lv, MouseEventArgs e)
        {
            int[] r = { -1, -1 };
            foreach (ListViewItem item in lv.Items)
                if (item.Bounds.Top <= e.Y && e.Y < item.Bounds.Bottom) r[0] = item.Index;
            int x = e.X;
            if (lv.Items.Count > 0) x -= lv.Items[0].Bounds.Left;
            for (int i = 0; i < lv.Columns.Count; i++)
            {
                if (x >= 0 && x < lv.Columns[i].Width) { r[1] = i; break; }
                x -= lv.Columns[i].Width;
            }
            return r;
        }

        /// <summary>
        /// Applies the column widths that chdrform saved in datapath\name.
        /// </summary>
        public static void setchdr(ListView lv, string name)
        {
            string[] w = getfile(datapath + "\\" + name, false).Split(',');
            for (int i = 0; i < w.Length && i < lv.Columns.Count; i++)
            {
                try { lv.Columns[i].Width = Convert.ToInt16(w[i]); } catch { }
            }
        }

        /// <summary>
        /// Fills a contacts view from a _contacts CSV file (header row skipped), every field of a
        /// contact in its row; the names go to names when given.
        /// </summary>
        public static void setcontactinfo(ListView lv, string file, ComboBox names)
        {
            string content = getfile(file, false);
            if (content == "") return;
            CsvStream cs = new CsvStream();
            cs.setstream(new StringReader(content));
            if (cs.GetNextRow() == null) return;
            string[] row;
            while ((row = cs.GetNextRow()) != null)
            {
                lv.Items.Add(new ListViewItem(row));
                if (names != null) names.Items.Add(row[0]);
            }
        }
        #endregion

        #region mail
        /// <summary>
        /// True when every address in addr (separated by ',' or ';') is a mail address; otherwise
        /// the invalid value message for field.
        /// </summary>
        public static bool validmail(string addr, string field)
        {
            string[] a = addr.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            bool ok = a.Length > 0;
            foreach (string s in a)
                if (!Regex.IsMatch(s.Trim(), @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$")) ok = false;
            if (!ok) msgeval(field);
            return ok;
        }

        /// <summary>
        /// The text of template in mtmppath with [project], [phase] and [days] put in.
        /// </summary>
        public static string fixmail(string template, string project, string phase, string days)
        {
            return getfile(mtmppath + "\\" + template).Replace("[project]", project).Replace("[phase]", phase).Replace("[days]", days);
        }

        /// <summary>
        /// Alias names in addrs stand for their addresses (lines "name:addresses" of aliases).
        /// </summary>
        private static string expalias(string addrs)
        {
            string r = "";
            foreach (string s in addrs.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string a = s.Trim();
                if (aliases != null)
                    foreach (string line in aliases)
                        if (line.StartsWith(a + ":")) a = line.Substring(a.Length + 1);
                r += (r == "" ? "" : ",") + a;
            }
            return r;
        }

        /// <summary>
        /// Mails the phase text from one address to the to and cc addresses (aliases expanded).
        /// </summary>
        public static bool sendpmmail(ListView lv, string phase, string from, string to, string cc, string text, string datafolder)
        {
            to = expalias(to);
            cc = expalias(cc);
            if (!validmail(from, "Mail From") || !validmail(to, "Mail To") || cc != "" && !validmail(cc, "Mail CC"))
                return false;
            if (datafolder != "") text += "\r\n\r\nData Folder: " + datafolder;
            try
            {
                sendmymail(lv, curproject + " - " + phase.Trim(), from, to, cc, "", text);
            }
            catch (Exception e)
            {
                msge("Failed to send " + phase.Trim() + " mail!\r\n" + e.Message);
                return false;
            }
            log.LogInfo(1, "Send " + phase.Trim() + " mail to " + to);
            return true;
        }

        /// <summary>
        /// Sends over SMTP with smtpsvr, smtpport and ssl, logged in as mymaddr when a password is
        /// set; attachments is a comma list of files. Errors are thrown to the caller.
        /// </summary>
        public static void sendmymail(Control owner, string subject, string from, string to, string cc, string attachments, string body)
        {
            using (MailMessage m = new MailMessage())
            {
                m.From = new MailAddress(from);
                foreach (string a in to.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)) m.To.Add(a.Trim());
                foreach (string a in cc.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)) m.CC.Add(a.Trim());
                m.Subject = subject;
                m.Body = body;
                foreach (string a in attachments.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    if (a.Trim() != "") m.Attachments.Add(new Attachment(a.Trim()));
                SmtpClient sc = new SmtpClient(smtpsvr, smtpport);
                sc.EnableSsl = ssl;
                if (password != "") sc.Credentials = new NetworkCredential(mymaddr, password);
                if (owner != null) owner.Cursor = Cursors.WaitCursor;
                try
                {
                    sc.Send(m);
                }
                finally
                {
                    if (owner != null) owner.Cursor = Cursors.Default;
                }
            }
        }

        private static byte[] pkey()
        {
            return new Rfc2898DeriveBytes(login + "ProjectMaster", Encoding.ASCII.GetBytes("pmsalt01"), 1000).GetBytes(32);
        }

        public static string encrypt(string s)
        {
            if (s == "") return "";
            using (Aes a = Aes.Create())
            {
                byte[] b = Encoding.UTF8.GetBytes(s);
                return Convert.ToBase64String(a.CreateEncryptor(pkey(), new byte[16]).TransformFinalBlock(b, 0, b.Length));
            }
        }

        public static string decrypt(string s)
        {
            try
            {
                using (Aes a = Aes.Create())
                {
                    byte[] b = Convert.FromBase64String(s);
                    return Encoding.UTF8.GetString(a.CreateDecryptor(pkey(), new byte[16]).TransformFinalBlock(b, 0, b.Length));
                }
            }
            catch
            {
                return "";
            }
        }

        public static void startprog(string path, string name)
        {
            try
            {
                System.Diagnostics.Process.Start(path);
                log.LogInfo(0, "Start " + name + " " + path);
            }
            catch (Exception e)
            {
                msge("Cannot start " + name + " [ " + path + " ]!\r\n" + e.Message);
            }
        }
        #endregion

        #region messages
        public static void msge(string msg)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void msgi(string msg)
        {
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void msgw(string msg)
        {
            MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult msgq(string msg)
        {
            return MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult msgq3(string msg)
        {
            return MessageBox.Show(msg, "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult msgqsbe(string name)
        {
            return msgq("Save " + name + " changes before exit?");
        }

        public static DialogResult msgqow(string name)
        {
            return msgq("Overwrite " + name + "?");
        }

        public static DialogResult msgqdel(string name)
        {
            return msgq("Do you really want to delete " + name + "?");
        }

        public static void msgeval(string field)
        {
            msge("Invalid " + field + " value!");
        }

        public static void msgefe(string file)
        {
            msge("Cannot read file " + file + "!");
        }

        public static void msgewe(string name)
        {
            msge("Failed to write " + name + "!");
        }

        public static void msgecreate(string name)
        {
            msge("Cannot create " + name + "!");
        }
        #endregion
    }
}
