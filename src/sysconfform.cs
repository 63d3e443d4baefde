/*
 * Shows and edits the program's system settings in a tabbed dialog, reading and writing them as a
 * line-per-field text file at mainform.sysconf. The constructor fills the controls from that file,
 * or from setdefault when the file is missing or short. Only after filling does it hook the change
 * handlers, so loading does not count as an edit. Each change handler appends a label to mod and
 * enables the save button. saveinfo then checks the input, writes the file and calls applyconfig,
 * which pushes the values into mainform's shared static state and the log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ProjectMaster {
    public class sysconfform : Form {
        public static string version;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        public ComboBox runversion;
        private ComboBox udday;
        private Label label6;
        private Label label7;
        private Label label5;
        private Label label9;
        private TabPage tabPage3;
        public ComboBox loglpp;
        public ComboBox vlevel;
        private Label label13;
        private CheckBox savelog;
        public TextBox saveday;
        private Label label12;
        private Label label14;
        public ComboBox clevel;
        private Label label15;
        private Label label11;
        private Label btnclose;
        private TabPage tabPage4;
        private CheckBox gnote;
        private TextBox yearpx;
        private Label label20;
        private TextBox quarterpx;
        private Label label16;
        private TextBox monthpx;
        private Label label18;
        private TextBox weekpx;
        private Label label8;
        private Label label17;
        private TextBox daypx;
        private Label label3;
        private TextBox mailsvr;
        private Label label4;
        private Label btnsave;
        private TextBox faxsvr;
        private Label label10;
        private Label btnmailsvr;
        private Label btnfax;
        private OpenFileDialog ofdfax;
        private OpenFileDialog ofdmail;
        private Label label22;
        private Label yahoo;
        private Label skype;
        private Label ipdefault;
        private TabPage tabPage6;
        private TextBox smtpsvr;
        private Label label1;
        private TextBox smtpport;
        private Label label23;
        private TextBox mymaddr;
        private Label label2;
        private TextBox password;
        private Label label24;
        private CheckBox ssl;
        private CheckBox netenv;
        /// <summary>
        /// Comma-terminated list of edited field labels, appended by every change handler. saveinfo
        /// trims the last comma for the log message.
        /// </summary>
        public string mod = "";
        private IContainer components = null;

        public sysconfform() {
            string[] subdirs;
            string[] fields;
            int i;

            InitializeComponent();

            // The running-version choices are the names of the subdirectories of the program
            // folder. LastIndexOfAny takes the part after the last slash of either kind, so
            // "C:\app\v2" gives "v2".
            subdirs=Directory.GetDirectories(mainform.exepath);
            for(i=0;i<subdirs.Length;i++) {
                string dirpath;
                dirpath=subdirs[i];
                runversion.Items.Add(dirpath.Substring(dirpath.LastIndexOfAny(new char[] { '\\', '/' })+1));
            }
            runversion.Text=mainform.version;

            // Field index n is line n+1 of the file written by saveinfo: 0 is the saving version,
            // 1 the run version, 18 and 19 are blank. That is why reading starts at index 2.
            fields=mainform.getfields(mainform.sysconf,false);
            if (fields!=null) {
                // A file with too few lines, or a level index out of range, throws inside this
                // block. The controls assigned before the failure keep their loaded values, and
                // setdefault then overwrites only the ones it sets.
                try {
                    udday.Text=fields[2];
                    mymaddr.Text=fields[3];
                    gnote.Checked=(fields[4]=="True"?true:false);
                    daypx.Text=fields[5];
                    weekpx.Text=fields[6];
                    monthpx.Text=fields[7];
                    quarterpx.Text=fields[8];
                    yearpx.Text=fields[9];
                    savelog.Checked=(fields[10]=="True"?true:false);
                    saveday.Text=fields[11];
                    clevel.SelectedIndex=Convert.ToInt16(fields[12]);
                    vlevel.SelectedIndex=Convert.ToInt16(fields[13]);
                    loglpp.Text=fields[14];
                    mailsvr.Text=fields[15];
                    smtpsvr.Text=fields[16];
                    faxsvr.Text=fields[17];
                    // saveinfo stores skypedef as "True" or "False", so only the first letter is
                    // tested.
                    if (fields[20][0]=='T') ipdefault.Text="Skype";
                    else ipdefault.Text="Yahoo";
                    // ssl is set before smtpport because checking it runs ssl_CheckedChanged,
                    // which rewrites the port to 587 or 25. Loading the saved port afterwards
                    // keeps it.
                    ssl.Checked=(fields[21][0]=='T'?true:false);
                    password.Text=mainform.decrypt(fields[22]);
                    smtpport.Text=fields[23];
                    netenv.Checked=(fields[24][0]=='T'?true:false);
                }
                catch { setdefault(); }
            }
            else setdefault();

            Text="System Configuration [ "+mainform.version+" ]";
            if (!mainform.skype) skype.Enabled=false;
            if (!mainform.yahoo) yahoo.Enabled=false;
            // Handlers wired in InitializeComponent (ssl, password, netenv, faxsvr) already fired
            // while loading. Clearing mod and the save button here discards those.
            btnsave.Enabled=false;
            mod="";
            mailsvr.TextChanged+=new EventHandler(mailsvr_TextChanged);
            smtpsvr.TextChanged+=new EventHandler(smtpsvr_TextChanged);
            mymaddr.TextChanged+=new EventHandler(mymaddr_TextChanged);
            gnote.CheckedChanged+=new EventHandler(gnote_CheckedChanged);
            yearpx.TextChanged+=new EventHandler(yearpx_TextChanged);
            quarterpx.TextChanged+=new EventHandler(quarterpx_TextChanged);
            monthpx.TextChanged+=new EventHandler(monthpx_TextChanged);
            weekpx.TextChanged+=new EventHandler(weekpx_TextChanged);
            daypx.TextChanged+=new EventHandler(daypx_TextChanged);
            udday.TextChanged+=new EventHandler(udday_TextChanged);
            loglpp.TextChanged+=new EventHandler(loglpp_TextChanged);
            vlevel.TextChanged+=new EventHandler(vlevel_TextChanged);
            savelog.CheckedChanged+=new EventHandler(savelog_CheckedChanged);
            saveday.TextChanged+=new EventHandler(saveday_TextChanged);
            clevel.TextChanged+=new EventHandler(clevel_TextChanged);
            faxsvr.TextChanged+=new EventHandler(faxsvr_TextChanged);
            runversion.TextChanged+=new EventHandler(runversion_TextChanged);
            udday.SelectedIndexChanged+=new EventHandler(udday_SelectedIndexChanged);
            udday.KeyPress+=new KeyPressEventHandler(udday_KeyPress);
            saveday.KeyPress+=new KeyPressEventHandler(saveday_KeyPress);
            loglpp.KeyPress+=new KeyPressEventHandler(loglpp_KeyPress);
            savelog.CheckedChanged+=new EventHandler(cbsavelog_CheckedChanged);
        }

        /// <summary>
        /// Closes only when saveinfo got to its end and disabled the button. A failed check leaves
        /// the button enabled, so the form stays open for correction.
        /// </summary>
        private void btnsave_Click(object sender,EventArgs e) {
            saveinfo();
            if (!btnsave.Enabled) Close();
        }

        /// <summary>
        /// Checks run in order: mail address, the five scales plus the port as Int16, lines per
        /// page, then the mail program path. Any failure shows a message and returns before
        /// anything is written.
        /// </summary>
        private void saveinfo() {
            string str="";

            if (!mainform.validmail(mymaddr.Text,"Mail Address")) return;
            Int16[] px=new Int16[5];
            try {
                // Each value must fit Int16 (-32768..32767); "40000" throws and shows the message.
                // The scales go into dps only once every value has passed.
                px[0]=Convert.ToInt16(daypx.Text);
                px[1]=Convert.ToInt16(weekpx.Text);
                px[2]=Convert.ToInt16(monthpx.Text);
                px[3]=Convert.ToInt16(quarterpx.Text);
                px[4]=Convert.ToInt16(yearpx.Text);
                Convert.ToInt16(smtpport.Text);
            }
            catch {
                mainform.msgeval("Px / Unit or Smtp Port");
                return;
            }
            try {
                Convert.ToInt16(loglpp.Text);
            }
            catch {
                mainform.msgeval("Lines / Page");
                return;
            }
            // The mail program may be empty, any text containing "http:", or a path to an existing
            // file.
            if (mailsvr.Text!="" && mailsvr.Text.IndexOf("http:")<0 && !File.Exists(mailsvr.Text)) {
                mainform.msge("Invalid mail server path!");
                return;
            }
            // The checked scales replace mainform.dps before the text is built, and the file lines
            // are then read back from dps.
            px.CopyTo(mainform.dps,0);

            try {
                // Produces 25 lines. Booleans become "True" or "False" and level indices their
                // digits, which is the form the constructor parses back.
                str+=mainform.version+Environment.NewLine;
                str+=runversion.Text+Environment.NewLine;
                str+=udday.Text+Environment.NewLine;
                str+=mymaddr.Text+Environment.NewLine;
                str+=gnote.Checked.ToString()+Environment.NewLine;
                str+=mainform.dps[0].ToString()+Environment.NewLine;
                str+=mainform.dps[1].ToString()+Environment.NewLine;
                str+=mainform.dps[2].ToString()+Environment.NewLine;
                str+=mainform.dps[3].ToString()+Environment.NewLine;
                str+=mainform.dps[4].ToString()+Environment.NewLine;
                str+=savelog.Checked+Environment.NewLine;
                str+=saveday.Text+Environment.NewLine;
                str+=clevel.SelectedIndex+Environment.NewLine;
                str+=vlevel.SelectedIndex+Environment.NewLine;
                str+=loglpp.Text+Environment.NewLine;
                str+=mailsvr.Text+Environment.NewLine;
                str+=smtpsvr.Text+Environment.NewLine;
                str+=faxsvr.Text+Environment.NewLine;
                // Two empty lines keep fields 18 and 19 free, so the later fields stay at the
                // indices the constructor reads.
                str+=Environment.NewLine;
                str+=Environment.NewLine;
                str+=mainform.skypedef+Environment.NewLine;
                str+=ssl.Checked+Environment.NewLine;
                str+=mainform.encrypt(password.Text)+Environment.NewLine;
                str+=smtpport.Text+Environment.NewLine;
                str+=netenv.Checked;
            }
            catch {
                MessageBox.Show("Failed to save System Configuration!");
                return;
            }
            mainform.savefile(mainform.sysconf,str);
            applyconfig();
            // For example, mod "Day Px,Week Px," is logged as "Modify Day Px,Week Px fields in
            // System Config!".
            mainform.log.LogInfo(0,"Modify "+(mod.Length>0?mod.Substring(0,mod.Length-1):"")+" fields in System Config!");
            btnsave.Enabled=false;
        }

        private void btnclose_Click(object sender,EventArgs e) {
            Close();
        }

        private void sysconfform_FormClosed(object sender,FormClosedEventArgs e) {

            // Closing with unsaved edits asks first. The mainform.scfform reference is cleared in
            // either case.
            if (btnsave.Enabled&&mainform.msgqsbe("")==DialogResult.Yes) saveinfo();
            mainform.scfform=null;
        }

        /// <summary>
        /// Applies the log-saving choice at once, before any save.
        /// </summary>
        private void cbsavelog_CheckedChanged(object sender,EventArgs e) {
            if (savelog.Checked) mainform.log.savelog=true;
            else mainform.log.savelog=false;
        }

        private void udday_SelectedIndexChanged(object sender,EventArgs e) {
            setudday();
        }

        /// <summary>
        /// Changes mainform.uddays as soon as a value is picked or Enter is pressed. Non-numeric
        /// text shows a message and leaves the previous value.
        /// </summary>
        private void setudday() {
            try {
                mainform.uddays=Convert.ToInt16(udday.Text);
            }
            catch { MessageBox.Show("Invalid input!\r\nInteger only!"); }
        }

        private void udday_KeyPress(object sender,KeyPressEventArgs e) {
            if (e.KeyChar=='\r') setudday();
        }

        private void applyconfig() {
            // An empty run version is ignored. Only a different, non-empty name is logged and
            // handed to setnewversion.
            if (mainform.version!=runversion.Text&&runversion.Text!="") {
                mainform.log.LogInfo(2,"Changing running version from "+mainform.version+" to "+runversion.Text+" !");
                mainform.mform.setnewversion(runversion.Text);
            }
            runversion.Text=mainform.version;
            mainform.mymaddr=mymaddr.Text;
            mainform.smtpsvr=smtpsvr.Text;
            mainform.gnote=gnote.Checked;
            try {
                mainform.uddays=Convert.ToInt16(udday.Text);
            }
            catch { mainform.uddays=0; }

            mainform.log.savelog=savelog.Checked;
            // Index 0 ("All") is level 4, as in the log form.
            mainform.log.logLevel=clevel.SelectedIndex==0?4:clevel.SelectedIndex;
            // The view level is kept as one character, e.g. index 2 gives '2' and index 0 gives
            // '4'.
            mainform.log.vlevel=(vlevel.SelectedIndex==0?4:vlevel.SelectedIndex).ToString()[0];
            mainform.log.saveday=saveday.Text;
            // saveinfo has checked that loglpp is a number.
            mainform.log.loglpp=Convert.ToInt16(loglpp.Text);

            mainform.mailsvr=mailsvr.Text;
            mainform.smtpsvr=smtpsvr.Text;

            mainform.faxsvr=faxsvr.Text;

            // ipdefault holds "Skype" or "Yahoo", set by the constructor, setdefault or the two
            // icon clicks. Its first letter decides the default phone.
            int sdn=(ipdefault.Text[0]=='S'?1:0);
            iphoneform.skypecall=(sdn!=0);
            mainform.skypedef=(sdn!=0);

            mainform.ssl=ssl.Checked;
            mainform.password=password.Text;
            // saveinfo has already checked that the port fits Int16.
            mainform.smtpport=Convert.ToInt16(smtpport.Text);
            // One assignment both stores netenv in mainform and shows or hides the main window's
            // titmimexport item.
            mainform.mform.titmimexport.Visible=mainform.netenv=netenv.Checked;
            // The main window's chart takes the new px / day at once.
            if (mainform.mform.unit.SelectedIndex>=0) {
                // dps is indexed by the main window's unit selection, so index 0 shows the day
                // scale and index 4 the year scale.
                mainform.mform.dpx.Text=mainform.dps[mainform.mform.unit.SelectedIndex].ToString();
                mainform.mform.gplot.makegraph();
            }
        }

        private void loglpp_KeyPress(object sender,KeyPressEventArgs e) {
            // Checked only on Enter. Non-numeric text is replaced by "100".
            if (e.KeyChar=='\r') {
                try {
                    Convert.ToInt16(loglpp.Text);
                }
                catch {
                    MessageBox.Show("Invalid input!\r\nInteger only!");
                    loglpp.Text="100";
                }
            }
        }

        private void saveday_KeyPress(object sender,KeyPressEventArgs e) {
            if (e.KeyChar=='\r') {
                try {
                    Convert.ToInt16(saveday.Text);
                }
                catch {
                    // On bad input the box returns to the log's current saveday value.
                    MessageBox.Show("Invalid input!\r\nInteger only!");
                    saveday.Text=mainform.log.saveday;
                }
            }
        }

        /// <summary>
        /// Used when the file cannot be read. The scales show the current values of mainform.dps,
        /// the program paths are blanked and the phone follows skypedef.
        /// </summary>
        private void setdefault() {
            gnote.Checked=true;
            daypx.Text=mainform.dps[0].ToString();
            weekpx.Text=mainform.dps[1].ToString();
            monthpx.Text=mainform.dps[2].ToString();
            quarterpx.Text=mainform.dps[3].ToString();
            yearpx.Text=mainform.dps[4].ToString();

            faxsvr.Text=mailsvr.Text=smtpsvr.Text="";

            ipdefault.Text=(mainform.skypedef?"Skype":"Yahoo");
        }

        private void runversion_TextChanged(object sender,System.EventArgs e) {
            // Fires once per text change, so typing "30" adds the label twice. The log message
            // shows every repeat.
            mod+="Running Version,";
            btnsave.Enabled=true;
        }

        private void udday_TextChanged(object sender,EventArgs e) {
            mod+="Update Days,";
            btnsave.Enabled=true;
        }

        private void clevel_TextChanged(object sender,System.EventArgs e) {
            mod+="Log Collect Level,";
            btnsave.Enabled=true;
        }

        private void vlevel_TextChanged(object sender,EventArgs e) {
            mod+="Log View Level,";
            btnsave.Enabled=true;
        }

        private void loglpp_TextChanged(object sender,EventArgs e) {
            mod+="Log Line Per Page,";
            btnsave.Enabled=true;
        }

        private void saveday_TextChanged(object sender,EventArgs e) {
            mod+="Log Save Day,";
            btnsave.Enabled=true;
        }

        private void mymaddr_TextChanged(object sender,EventArgs e) {
            mod+="Mail Address,";
            btnsave.Enabled=true;
        }

        private void daypx_TextChanged(object sender,EventArgs e) {
            mod+="Day Px,";
            btnsave.Enabled=true;
        }

        private void weekpx_TextChanged(object sender,EventArgs e) {
            mod+="Week Px,";
            btnsave.Enabled=true;
        }

        private void monthpx_TextChanged(object sender,EventArgs e) {
            mod+="Month Px,";
            btnsave.Enabled=true;
        }

        private void quarterpx_TextChanged(object sender,EventArgs e) {
            mod+="Quarter Px,";
            btnsave.Enabled=true;
        }

        private void yearpx_TextChanged(object sender,EventArgs e) {
            mod+="Year Px,";
            btnsave.Enabled=true;
        }

        private void savelog_CheckedChanged(object sender,EventArgs e) {
            mod+="Log Save,";
            btnsave.Enabled=true;
        }

        private void faxsvr_TextChanged(object sender,EventArgs e) {
            mod+="FAX Program,";
            btnsave.Enabled=true;
        }

        private void smtpsvr_TextChanged(object sender,EventArgs e) {
            mod+="Smtp Server,";
            btnsave.Enabled=true;
        }

        private void mailsvr_TextChanged(object sender,EventArgs e) {
            mod+="Mail Server,";
            btnsave.Enabled=true;
        }

        private void gnote_CheckedChanged(object sender,EventArgs e) {
            mod+="Remind Text,";
            btnsave.Enabled=true;
        }

        private void projectsvrpath_TextChanged(object sender,EventArgs e) {
            mod+="Server Project Path,";
            btnsave.Enabled=true;
        }

        private void btnfax_Click(object sender,EventArgs e) {
            ofdfax.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            if (ofdfax.ShowDialog()==DialogResult.OK) faxsvr.Text=ofdfax.FileName;
        }

        private void btnmailsvr_Click(object sender,EventArgs e) {
            ofdmail.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            if (ofdmail.ShowDialog()==DialogResult.OK) mailsvr.Text=ofdmail.FileName;
        }

        private void skype_Click(object sender,EventArgs e) {
            if (!mainform.skype) {
                mainform.skypedef=true;
                btnsave.Enabled=true;
            }
            // The label text set here is what applyconfig reads on save to set skypedef and
            // iphoneform.skypecall.
            ipdefault.Text="Skype";
        }

        private void yahoo_Click(object sender,EventArgs e) {
            if (mainform.skype) {
                mainform.skypedef=false;
                btnsave.Enabled=true;
            }
            ipdefault.Text="Yahoo";
        }

        private void password_TextChanged(object sender,EventArgs e) {
            mod+="Password,";
            btnsave.Enabled=true;
        }

        private void ssl_CheckedChanged(object sender,EventArgs e) {
            // Checking SSL sets the port to 587 and clearing it sets 25. This replaces any port
            // typed earlier.
            if (ssl.Checked) smtpport.Text="587";
            else smtpport.Text="25";

            mod+="SSL,";
            btnsave.Enabled=true;
        }

        private void netenv_CheckedChanged(object sender,EventArgs e) {
            if (netenv.Checked) mod+="Enable Net,";
            else mod+="Disable Net,";
            btnsave.Enabled=true;
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing&&components!=null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the five tabs and their controls. The handlers for netenv, ssl, password, faxsvr,
        /// the icons and the two buttons are wired here, so they are active while the constructor
        /// loads the settings.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources=new ComponentResourceManager(typeof(sysconfform));
            tabControl1=new TabControl();
            tabPage1=new TabPage();
            netenv=new CheckBox();
            ipdefault=new Label();
            yahoo=new Label();
            skype=new Label();
            label22=new Label();
            btnmailsvr=new Label();
            btnfax=new Label();
            faxsvr=new TextBox();
            label10=new Label();
            mailsvr=new TextBox();
            label4=new Label();
            tabPage6=new TabPage();
            password=new TextBox();
            label24=new Label();
            ssl=new CheckBox();
            smtpport=new TextBox();
            label23=new Label();
            mymaddr=new TextBox();
            label2=new Label();
            smtpsvr=new TextBox();
            label1=new Label();
            tabPage4=new TabPage();
            gnote=new CheckBox();
            yearpx=new TextBox();
            label20=new Label();
            quarterpx=new TextBox();
            label16=new Label();
            monthpx=new TextBox();
            label18=new Label();
            weekpx=new TextBox();
            label8=new Label();
            label17=new Label();
            daypx=new TextBox();
            label3=new Label();
            tabPage2=new TabPage();
            runversion=new ComboBox();
            udday=new ComboBox();
            label6=new Label();
            label7=new Label();
            label5=new Label();
            label9=new Label();
            tabPage3=new TabPage();
            loglpp=new ComboBox();
            vlevel=new ComboBox();
            label13=new Label();
            savelog=new CheckBox();
            saveday=new TextBox();
            label12=new Label();
            label14=new Label();
            clevel=new ComboBox();
            label15=new Label();
            label11=new Label();
            ofdfax=new OpenFileDialog();
            ofdmail=new OpenFileDialog();
            btnsave=new Label();
            btnclose=new Label();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage6.SuspendLayout();
            tabPage4.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            SuspendLayout();
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage6);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Location=new Point(43,28);
            tabControl1.Name="tabControl1";
            tabControl1.SelectedIndex=0;
            tabControl1.Size=new Size(459,270);
            tabControl1.TabIndex=100;
            tabPage1.Controls.Add(netenv);
            tabPage1.Controls.Add(ipdefault);
            tabPage1.Controls.Add(yahoo);
            tabPage1.Controls.Add(skype);
            tabPage1.Controls.Add(label22);
            tabPage1.Controls.Add(btnmailsvr);
            tabPage1.Controls.Add(btnfax);
            tabPage1.Controls.Add(faxsvr);
            tabPage1.Controls.Add(label10);
            tabPage1.Controls.Add(mailsvr);
            tabPage1.Controls.Add(label4);
            tabPage1.Location=new Point(4,22);
            tabPage1.Name="tabPage1";
            tabPage1.Padding=new Padding(3);
            tabPage1.Size=new Size(451,244);
            tabPage1.TabIndex=0;
            tabPage1.Text="General";
            tabPage1.UseVisualStyleBackColor=true;
            netenv.AutoSize=true;
            netenv.Font=new Font("PMingLiU",9,FontStyle.Bold,GraphicsUnit.Point,136);
            netenv.Location=new Point(52,174);
            netenv.Name="netenv";
            netenv.Size=new Size(147,16);
            netenv.TabIndex=98;
            netenv.Text="Network Environment";
            netenv.UseVisualStyleBackColor=true;
            netenv.CheckedChanged+=new EventHandler(netenv_CheckedChanged);
            ipdefault.AutoSize=true;
            ipdefault.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            ipdefault.Location=new Point(175,130);
            ipdefault.Name="ipdefault";
            ipdefault.Size=new Size(0,13);
            ipdefault.TabIndex=97;
            yahoo.Image=(Image)resources.GetObject("yahoo.Image");
            yahoo.Location=new Point(362,119);
            yahoo.Name="yahoo";
            yahoo.Size=new Size(37,37);
            yahoo.TabIndex=96;
            yahoo.Click+=new EventHandler(yahoo_Click);
            skype.Image=(Image)resources.GetObject("skype.Image");
            skype.Location=new Point(304,118);
            skype.Name="skype";
            skype.Size=new Size(35,43);
            skype.TabIndex=95;
            skype.Click+=new EventHandler(skype_Click);
            label22.AutoSize=true;
            label22.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label22.Location=new Point(49,130);
            label22.Name="label22";
            label22.Size=new Size(108,13);
            label22.TabIndex=94;
            label22.Text="Default IP Phone:";
            btnmailsvr.Image=Properties.Resources.opendir32;
            btnmailsvr.Location=new Point(363,70);
            btnmailsvr.Name="btnmailsvr";
            btnmailsvr.Size=new Size(40,38);
            btnmailsvr.TabIndex=93;
            btnmailsvr.Click+=new EventHandler(btnmailsvr_Click);
            btnfax.Image=Properties.Resources.opendir32;
            btnfax.Location=new Point(363,27);
            btnfax.Name="btnfax";
            btnfax.Size=new Size(40,38);
            btnfax.TabIndex=92;
            btnfax.Click+=new EventHandler(btnfax_Click);
            faxsvr.Location=new Point(178,39);
            faxsvr.Name="faxsvr";
            faxsvr.Size=new Size(179,20);
            faxsvr.TabIndex=91;
            faxsvr.TextChanged+=new EventHandler(faxsvr_TextChanged);
            label10.AutoSize=true;
            label10.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label10.Location=new Point(48,42);
            label10.Name="label10";
            label10.Size=new Size(80,13);
            label10.TabIndex=90;
            label10.Text="FAX Progam:";
            mailsvr.Location=new Point(178,81);
            mailsvr.Name="mailsvr";
            mailsvr.Size=new Size(179,20);
            mailsvr.TabIndex=89;
            label4.AutoSize=true;
            label4.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label4.Location=new Point(48,85);
            label4.Name="label4";
            label4.Size=new Size(131,13);
            label4.TabIndex=88;
            label4.Text="Receive Mail Progam:";
            tabPage6.Controls.Add(password);
            tabPage6.Controls.Add(label24);
            tabPage6.Controls.Add(ssl);
            tabPage6.Controls.Add(smtpport);
            tabPage6.Controls.Add(label23);
            tabPage6.Controls.Add(mymaddr);
            tabPage6.Controls.Add(label2);
            tabPage6.Controls.Add(smtpsvr);
            tabPage6.Controls.Add(label1);
            tabPage6.Location=new Point(4,22);
            tabPage6.Name="tabPage6";
            tabPage6.Size=new Size(451,244);
            tabPage6.TabIndex=5;
            tabPage6.Text="Smtp";
            tabPage6.UseVisualStyleBackColor=true;
            password.Location=new Point(158,127);
            password.Name="password";
            password.PasswordChar='*';
            password.Size=new Size(222,20);
            password.TabIndex=103;
            password.TextChanged+=new EventHandler(password_TextChanged);
            label24.AutoSize=true;
            label24.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label24.Location=new Point(68,129);
            label24.Name="label24";
            label24.Size=new Size(65,13);
            label24.TabIndex=102;
            label24.Text="Password:";
            ssl.AutoSize=true;
            ssl.Font=new Font("PMingLiU",9,FontStyle.Bold,GraphicsUnit.Point,136);
            ssl.Location=new Point(71,168);
            ssl.Name="ssl";
            ssl.Size=new Size(88,16);
            ssl.TabIndex=101;
            ssl.Text="Enable SSL";
            ssl.UseVisualStyleBackColor=true;
            ssl.CheckedChanged+=new EventHandler(ssl_CheckedChanged);
            smtpport.Location=new Point(322,166);
            smtpport.Name="smtpport";
            smtpport.Size=new Size(51,20);
            smtpport.TabIndex=93;
            smtpport.Text="25";
            label23.AutoSize=true;
            label23.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label23.Location=new Point(239,171);
            label23.Name="label23";
            label23.Size=new Size(66,13);
            label23.TabIndex=92;
            label23.Text="Smtp Port:";
            mymaddr.Location=new Point(158,86);
            mymaddr.Name="mymaddr";
            mymaddr.Size=new Size(222,20);
            mymaddr.TabIndex=91;
            mymaddr.TextChanged+=new EventHandler(mymaddr_TextChanged);
            label2.AutoSize=true;
            label2.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label2.Location=new Point(68,88);
            label2.Name="label2";
            label2.Size=new Size(83,13);
            label2.TabIndex=90;
            label2.Text="Mail Address:";
            smtpsvr.Location=new Point(158,46);
            smtpsvr.Name="smtpsvr";
            smtpsvr.Size=new Size(222,20);
            smtpsvr.TabIndex=89;
            label1.AutoSize=true;
            label1.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label1.Location=new Point(68,50);
            label1.Name="label1";
            label1.Size=new Size(80,13);
            label1.TabIndex=88;
            label1.Text="Smtp Server:";
            tabPage4.Controls.Add(gnote);
            tabPage4.Controls.Add(yearpx);
            tabPage4.Controls.Add(label20);
            tabPage4.Controls.Add(quarterpx);
            tabPage4.Controls.Add(label16);
            tabPage4.Controls.Add(monthpx);
            tabPage4.Controls.Add(label18);
            tabPage4.Controls.Add(weekpx);
            tabPage4.Controls.Add(label8);
            tabPage4.Controls.Add(label17);
            tabPage4.Controls.Add(daypx);
            tabPage4.Controls.Add(label3);
            tabPage4.Location=new Point(4,22);
            tabPage4.Name="tabPage4";
            tabPage4.Size=new Size(451,244);
            tabPage4.TabIndex=3;
            tabPage4.Text="Graph";
            tabPage4.UseVisualStyleBackColor=true;
            gnote.AutoSize=true;
            gnote.Font=new Font("PMingLiU",9,FontStyle.Bold,GraphicsUnit.Point,136);
            gnote.Location=new Point(76,39);
            gnote.Name="gnote";
            gnote.Size=new Size(194,16);
            gnote.TabIndex=113;
            gnote.Text="Show Text Reminder in Graph";
            gnote.UseVisualStyleBackColor=true;
            yearpx.Location=new Point(166,178);
            yearpx.Name="yearpx";
            yearpx.Size=new Size(43,20);
            yearpx.TabIndex=112;
            label20.AutoSize=true;
            label20.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label20.Location=new Point(104,180);
            label20.Name="label20";
            label20.Size=new Size(37,13);
            label20.TabIndex=111;
            label20.Text="Year:";
            quarterpx.Location=new Point(344,134);
            quarterpx.Name="quarterpx";
            quarterpx.Size=new Size(43,20);
            quarterpx.TabIndex=110;
            label16.AutoSize=true;
            label16.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label16.Location=new Point(282,137);
            label16.Name="label16";
            label16.Size=new Size(53,13);
            label16.TabIndex=109;
            label16.Text="Quarter:";
            monthpx.Location=new Point(166,137);
            monthpx.Name="monthpx";
            monthpx.Size=new Size(43,20);
            monthpx.TabIndex=108;
            label18.AutoSize=true;
            label18.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label18.Location=new Point(104,139);
            label18.Name="label18";
            label18.Size=new Size(46,13);
            label18.TabIndex=107;
            label18.Text="Month:";
            weekpx.Location=new Point(344,93);
            weekpx.Name="weekpx";
            weekpx.Size=new Size(43,20);
            weekpx.TabIndex=106;
            label8.AutoSize=true;
            label8.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label8.Location=new Point(282,95);
            label8.Name="label8";
            label8.Size=new Size(44,13);
            label8.TabIndex=105;
            label8.Text="Week:";
            label17.AutoSize=true;
            label17.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label17.Location=new Point(68,73);
            label17.Name="label17";
            label17.Size=new Size(139,13);
            label17.TabIndex=104;
            label17.Text="Pixel per Unit in Graph:";
            daypx.Location=new Point(166,95);
            daypx.Name="daypx";
            daypx.Size=new Size(43,20);
            daypx.TabIndex=103;
            label3.AutoSize=true;
            label3.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label3.Location=new Point(104,98);
            label3.Name="label3";
            label3.Size=new Size(33,13);
            label3.TabIndex=102;
            label3.Text="Day:";
            tabPage2.Controls.Add(runversion);
            tabPage2.Controls.Add(udday);
            tabPage2.Controls.Add(label6);
            tabPage2.Controls.Add(label7);
            tabPage2.Controls.Add(label5);
            tabPage2.Controls.Add(label9);
            tabPage2.Location=new Point(4,22);
            tabPage2.Name="tabPage2";
            tabPage2.Padding=new Padding(3);
            tabPage2.Size=new Size(451,244);
            tabPage2.TabIndex=1;
            tabPage2.Text="Version";
            tabPage2.UseVisualStyleBackColor=true;
            runversion.FormattingEnabled=true;
            runversion.Location=new Point(179,50);
            runversion.Name="runversion";
            runversion.Size=new Size(101,21);
            runversion.TabIndex=83;
            udday.FormattingEnabled=true;
            udday.Items.AddRange(new object[] { "","1","3","7","30" });
            udday.Location=new Point(178,102);
            udday.Name="udday";
            udday.Size=new Size(102,21);
            udday.TabIndex=80;
            label6.AutoSize=true;
            label6.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label6.Location=new Point(292,106);
            label6.Name="label6";
            label6.Size=new Size(35,13);
            label6.TabIndex=79;
            label6.Text="Days";
            label7.AutoSize=true;
            label7.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label7.Location=new Point(136,52);
            label7.Name="label7";
            label7.Size=new Size(34,13);
            label7.TabIndex=79;
            label7.Text="Run ";
            label5.AutoSize=true;
            label5.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label5.Location=new Point(42,104);
            label5.Name="label5";
            label5.Size=new Size(128,13);
            label5.TabIndex=79;
            label5.Text="Check Update Every:";
            label9.AutoSize=true;
            label9.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label9.Location=new Point(291,54);
            label9.Name="label9";
            label9.Size=new Size(49,13);
            label9.TabIndex=82;
            label9.Text="Version";
            tabPage3.Controls.Add(loglpp);
            tabPage3.Controls.Add(vlevel);
            tabPage3.Controls.Add(label13);
            tabPage3.Controls.Add(savelog);
            tabPage3.Controls.Add(saveday);
            tabPage3.Controls.Add(label12);
            tabPage3.Controls.Add(label14);
            tabPage3.Controls.Add(clevel);
            tabPage3.Controls.Add(label15);
            tabPage3.Controls.Add(label11);
            tabPage3.Location=new Point(4,22);
            tabPage3.Name="tabPage3";
            tabPage3.Size=new Size(451,244);
            tabPage3.TabIndex=2;
            tabPage3.Text="Log";
            tabPage3.UseVisualStyleBackColor=true;
            loglpp.FormattingEnabled=true;
            loglpp.Items.AddRange(new object[] { "100","200","300","400","500","1000" });
            loglpp.Location=new Point(207,107);
            loglpp.Name="loglpp";
            loglpp.Size=new Size(52,21);
            loglpp.TabIndex=95;
            loglpp.Text="200";
            vlevel.FormattingEnabled=true;
            vlevel.Items.AddRange(new object[] { "All","Error","Warning","Infomation" });
            vlevel.Location=new Point(207,67);
            vlevel.Name="vlevel";
            vlevel.Size=new Size(121,21);
            vlevel.TabIndex=87;
            vlevel.Text="All";
            label13.AutoSize=true;
            label13.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label13.Location=new Point(116,109);
            label13.Name="label13";
            label13.Size=new Size(84,13);
            label13.TabIndex=94;
            label13.Text="Lines / Page:";
            savelog.AutoSize=true;
            savelog.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            savelog.Location=new Point(139,189);
            savelog.Name="savelog";
            savelog.Size=new Size(104,17);
            savelog.TabIndex=77;
            savelog.Text="Save Log File";
            savelog.UseVisualStyleBackColor=true;
            saveday.Location=new Point(175,146);
            saveday.Name="saveday";
            saveday.Size=new Size(30,20);
            saveday.TabIndex=93;
            saveday.Text="3";
            label12.AutoSize=true;
            label12.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label12.Location=new Point(127,70);
            label12.Name="label12";
            label12.Size=new Size(73,13);
            label12.TabIndex=88;
            label12.Text="View Level:";
            label14.AutoSize=true;
            label14.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label14.Location=new Point(211,150);
            label14.Name="label14";
            label14.Size=new Size(86,13);
            label14.TabIndex=92;
            label14.Text="days message";
            clevel.FormattingEnabled=true;
            clevel.Items.AddRange(new object[] { "All","Error","Warning","Infomation" });
            clevel.Location=new Point(207,28);
            clevel.Name="clevel";
            clevel.Size=new Size(121,21);
            clevel.TabIndex=89;
            clevel.Text="Infomation";
            label15.AutoSize=true;
            label15.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label15.Location=new Point(136,150);
            label15.Name="label15";
            label15.Size=new Size(36,13);
            label15.TabIndex=91;
            label15.Text="Keep";
            label11.AutoSize=true;
            label11.Font=new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,0);
            label11.Location=new Point(116,30);
            label11.Name="label11";
            label11.Size=new Size(85,13);
            label11.TabIndex=90;
            label11.Text="Collect Level:";
            btnsave.Image=(Image)resources.GetObject("btnsave.Image");
            btnsave.Location=new Point(187,317);
            btnsave.Name="btnsave";
            btnsave.Size=new Size(76,41);
            btnsave.TabIndex=101;
            btnsave.Click+=new EventHandler(btnsave_Click);
            btnclose.Image=Properties.Resources.btnclose;
            btnclose.Location=new Point(297,322);
            btnclose.Name="btnclose";
            btnclose.Size=new Size(63,34);
            btnclose.TabIndex=99;
            btnclose.Click+=new EventHandler(btnclose_Click);
            AutoScaleDimensions=new SizeF(6f,13f);
            AutoScaleMode=AutoScaleMode.Font;
            BackColor=Color.Azure;
            ClientSize=new Size(548,385);
            Controls.Add(btnsave);
            Controls.Add(tabControl1);
            Controls.Add(btnclose);
            Icon=(Icon)resources.GetObject("$this.Icon");
            Name="sysconfform";
            StartPosition=FormStartPosition.CenterScreen;
            Text="System Comfiguration";
            FormClosed+=new FormClosedEventHandler(sysconfform_FormClosed);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage6.ResumeLayout(false);
            tabPage6.PerformLayout();
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            ResumeLayout(false);
        }
    }
}
