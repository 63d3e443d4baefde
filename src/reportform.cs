/*
 * Shows project phases in a list filtered by a chosen type and date, next to a scrollable chart
 * panel and its header panel. Clicking the go label binds the chart once, then rebuilds the list
 * from each project's "_project" record file. The earliest start and latest end of the listed
 * projects go into the hidden start and end pickers before the chart is redrawn. Two standalone
 * scroll bars move the list and the chart panels together so rows line up, and the header follows
 * sideways. Activating a row's note cell opens the note editor and marks the row.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
namespace ProjectMaster
{
	public class reportform : Form
	{
		noteform nform;
		/// <summary>
		/// Set on mouse-down by mainform.getidxs; ItemActivate reads [0] as the row index and [1]
		/// as the column.
		/// </summary>
		int[] idxs = new int[2];
		/// <summary>
		/// Earliest start and latest end over all listed projects, compared as strings, so they
		/// order rightly only in a sortable form such as yyyy-MM-dd.
		/// </summary>
		string gsd,ged;
		Label btnprint;
		private Label label5;
		public DateTimePicker seldate;
		Label btnrefresh;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader6;
		private ColumnHeader columnHeader2;
		private Label label4;
		private Label label2;
		public ListView phaseview;
		private ColumnHeader columnHeader7;
		private ImageList ilstatus;
		Label close;
		private Label label1;
		public ComboBox seltype;
		Label btngo;
		public Panel graph = new Panel();
		public Panel graphHeader = new Panel();
		cplot repplot = new cplot();
		/// <summary>
		/// Stays true until the first go click, and both paint handlers draw nothing until then, so
		/// the chart is never painted before Bind.
		/// </summary>
		bool first = true;
		public DateTimePicker dtpend;
		public DateTimePicker dtpstart;
		public TextBox dpx;
		public ComboBox unit;
		public HScrollBar hssync;
		public VScrollBar vssync;
		public Panel graphhdr;
		public Panel graphview;
		Panel panel1;
		private IContainer components = null;

		public reportform()
		{
			InitializeComponent();
			setgraphic();
		}
		#region event_procedures
		void btngo_Click(object sender, EventArgs e)
		{
			// Setting unit.SelectedIndex fires unit_SelectedIndexChanged, which fills dpx and
			// builds the graph before refresh draws it.
			if (first) { 
				first = false; 
				repplot.Bind(false);
				unit.SelectedIndex = 0;
			}
			refresh();
		}
		void refresh()
		{
			setprojects();
			repplot.dspgraph();
		}
		void refresh_Click(object sender, EventArgs e)
		{
			refresh();
		}
		void close_Click(object sender, EventArgs e)
		{
			Close();
		}
		void setprojects()
		{
			phaseview.Items.Clear();
			// Cleared so each refresh recomputes the overall range; empty means no project is
			// listed yet.
			gsd = ged = "";
			for (int i = 0; i < mainform.projects.Count; i++) {
				try {
					// The index becomes its first digit, so "Past Due" at index 5 gives '5'; "All"
					// gives '0' and no selection gives '-', and neither matches a filter. A
					// failing project is skipped without stopping the rest.
					getproject((mainform.ProjectInfo)mainform.projects[i], seltype.SelectedIndex.ToString()[0]);
				}
				catch { }
			}
			try {
				// With nothing listed gsd is empty, Parse throws, and both pickers fall back to
				// now.
				dtpstart.Value = DateTime.Parse(gsd);
				dtpend.Value = DateTime.Parse(ged);
			}
			catch {
				dtpstart.Value = dtpend.Value = DateTime.Now;
			}
		}
		void getproject(mainform.ProjectInfo p, char type)
		{
			string s_date = "";
			string e_date = "";
			int pidx = 0;
			// Each record starts with its phase digit and a separator, then comma fields; fields
			// 11 and 12 serve as start and end dates.
			string[] r_db = mainform.getfields(p.path + "\\_project");
			if (r_db == null) return;
			// Shadows the field; records whether this project's header row was added.
			bool first = false;
			for (int i = 0; i < r_db.Length; i++) {
				int phase = r_db[i][0] - '0';
				string[] r = r_db[i].Substring(2).Split(',');
				if (r[11] == "" || r[12] == "") continue;
				// The project range widens before filtering, so it spans every dated phase, shown
				// or not.
				if (s_date == "" || s_date.CompareTo(r[11]) > 0) s_date = r[11];
				if (e_date == "" || e_date.CompareTo(r[12]) < 0) e_date = r[12];
				if (type >= '1' && type <= '3') {
					if (r_db[i][0] != type) continue;
				}
				else switch (type) {
					// '4' ends on the selected date, '5' is not phase 1 and ends before it, '6'
					// spans it inclusively, '7' starts on or after it.
					case '4':
					if (r[12].CompareTo(seldate.Text) != 0) continue;
						break;
					case '5':
					if (phase == 1 || r[12].CompareTo(seldate.Text) >= 0) continue;
						break;
					case '6':
					if (r[11].CompareTo(seldate.Text) > 0 || r[12].CompareTo(seldate.Text) < 0) continue;
						break;
					case '7':
					if (r[11].CompareTo(seldate.Text) < 0) continue;
						break;
				}
				// The header row is added only before the first matching phase, so a project with
				// no match gets no row.
				if (!first) {
					ListViewItem l0 = phaseview.Items.Add(p.name + " Project");
					pidx = l0.Index;
					first = true;
				}
				mainform.mform.addrecord(phaseview, phase, r);
			}
			if (first) {
				ListViewItem l1 = phaseview.Items[pidx];
				l1.SubItems.Add("");
				l1.SubItems.Add("");
				l1.SubItems.Add(s_date);
				l1.SubItems.Add(e_date);
				// Whole days from start to end, so a start and end ten days apart show 10; the
				// light cyan colour is how findproj finds header rows.
				l1.SubItems.Add((DateTime.Parse(e_date) - DateTime.Parse(s_date)).Days.ToString());
				l1.BackColor = Color.LightCyan;
				if (gsd == "" || gsd.CompareTo(s_date) > 0) gsd = s_date;
				if (ged == "" || ged.CompareTo(e_date) < 0) ged = e_date;
			}
		}
		void phaseview_ItemActivate(object sender, EventArgs e)
		{
			string notefile;
			ListViewItem l0 = phaseview.Items[idxs[0]];
			if ((notefile = l0.Text) == "") return;
			mainform.ProjectInfo p = findproj(idxs[0]);
			int col = idxs[1];
			switch (col) {
				case 1:
					// Column 1 is the N column; the note file is named after the row text with
					// leading spaces trimmed.
					notefile = p.path + "\\" + notefile.TrimStart() + ".txt";
					if (!File.Exists(notefile)) return;
					try {
						nform = new noteform(notefile);
						nform.ShowDialog();
						nform.Dispose();
						// The cell is marked only when the file exists after the dialog and was
						// not marked before.
						if (File.Exists(notefile) && l0.SubItems[col].Text == "") {
							l0.UseItemStyleForSubItems = false;
							l0.SubItems[col].Font = mainform.nfont;
							l0.SubItems[col].BackColor = Color.Yellow;
							l0.SubItems[col].ForeColor = Color.Lime;
							l0.SubItems[col].Text = "N";
							phaseview.Refresh();
						}
					}
					catch (Exception es) {
						MessageBox.Show(es.Message + " [ " + notefile + " ]");
					}
					// The note is logged when it was written within the last minute.
					if (File.GetLastWriteTime(notefile) > DateTime.Now - new TimeSpan(0,1,0)) {
						mainform.log.LogInfo(0, "Modified " + notefile + " note in " + p.name + " Project");
					}
					break;
			}
			phaseview.Refresh();
		}
		void phaseview_MouseDown(object sender, MouseEventArgs e)
		{
			idxs = mainform.getidxs(phaseview, e);
		}
		void graphhdr_Paint(object sender, PaintEventArgs e)
		{
			if (!first) repplot.ghpaint(e);
		}
		void graphview_Paint(object sender, PaintEventArgs e)
		{
			if (!first) repplot.gpaint(e);
		}
		void dpx_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return) return;
			try {
				repplot.DayPixels = Convert.ToDouble(dpx.Text);
			}
			catch {
				mainform.msge("Input should be numbers!");
			}
			repplot.makegraph();
		}
		void vssync_scroll(object sender, ScrollEventArgs e)
		{
			if (e.NewValue == e.OldValue) return;
			int idx, y, n = phaseview.Items.Count;
			// Each list row is taken as 25 pixels, so scroll value 250 shows item 10 at the top;
			// the chart's rows stand beside the list's rows where the list stops at its last page,
			// and then the last row's bar (pixels 8 to 16 of the row) shows whole above hssync
			// (LargeChange is the height the chart panel shows above its own horizontal bar).
			if ((idx = Math.Min(e.NewValue / 25, n - 1)) < 0) return;
			phaseview.TopItem = phaseview.Items[idx];
			// How far the list's first row sits above the chart panel's top, which is how far the
			// list has scrolled.
			y = graph.PointToScreen(Point.Empty).Y - phaseview.PointToScreen(phaseview.Items[0].Bounds.Location).Y;
			if (phaseview.Items[n - 1].Bounds.Bottom <= phaseview.ClientSize.Height) y = Math.Max(y, n * 25 - 7 - graph.VerticalScroll.LargeChange);
			graph.AutoScrollPosition = new Point(Math.Abs(graph.AutoScrollPosition.X), y);
		}
		void hssync_scroll(object sender, ScrollEventArgs e)
		{
			if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.VerticalScroll || e.NewValue == e.OldValue) return;
			// Both stop at the chart's width less the panel's, which header and chart reach even
			// beside their own vertical bars (the last pixels lie under vssync).
			var pt = new Point(Math.Max(0, Math.Min(e.NewValue, graphview.Width - graph.Width)), 0);
			graphHeader.AutoScrollPosition = pt;
			// Keeps the chart's vertical position; AutoScrollPosition reads back negative, hence
			// Math.Abs.
			pt.Y = Math.Abs(graph.AutoScrollPosition.Y);
			graph.AutoScrollPosition = pt;
		}
		void btnprint_Click(object sender, EventArgs e)
		{
			print p = new print();
			p.PrintableListView();

			p.Title = mainform.curproject + " Project Schedule";
			p.stitle = "Period: " + dtpstart.Value.ToString("yyyy-MM-dd").Replace("-", "/") + " - " + dtpend.Value.ToString("yyyy-MM-dd").Replace("-", "/");
			p.FitToPage = false;
			p.mainlv = phaseview;
			p.mainpanel = graphview;
			p.titlepanel = graphhdr;
			fprint f = new fprint(p);
			f.ShowDialog();
			f.Dispose();
		}
		void unit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// mainform.dps is indexed by unit, so it needs an entry for each of the five units.
			dpx.Text = mainform.dps[unit.SelectedIndex].ToString();
			repplot.makegraph();
		}
		#endregion

		#region procedures
		mainform.ProjectInfo findproj(int pidx)
		{
			// Walks up to the nearest header row and strips the eight-character " Project" suffix
			// that getproject appended; returns null if none is above.
			for (int i = pidx; i >= 0; i--) {
				if (phaseview.Items[i].BackColor == Color.LightCyan) {
					string name = phaseview.Items[i].Text;
					mainform.ProjectInfo p = mainform.getproj(name.Substring(0, name.Length - 8));
					return p;
				}
			}
			return null;
		}
		void setgraphic()
		{
			this.Controls.Add(graph);
			graph.Controls.Add(graphview);
			// The chart starts 25 pixels below the list's top, under its column header, so chart
			// rows face list rows.
			graph.SetBounds(443, phaseview.Location.Y + 25, 780, phaseview.Size.Height - 25);
			graph.BorderStyle = BorderStyle.None;
			graph.AutoScroll = true;
			this.Controls.Add(graphHeader);
			graphHeader.Controls.Add(graphhdr);
			graphHeader.SetBounds(443, phaseview.Location.Y - 13, 780, 83);
			graphHeader.BorderStyle = BorderStyle.None;
			graphHeader.AutoScroll = true;
			// Puts the scroll bars above both panels in z-order so the panels don't cover them.
			this.Controls.SetChildIndex(vssync, 0);
			this.Controls.SetChildIndex(hssync, 1);
			this.Controls.SetChildIndex(graph, 2);
			this.Controls.SetChildIndex(graphHeader, 3);

			vssync.Scroll += new ScrollEventHandler(vssync_scroll);
			hssync.Scroll += new ScrollEventHandler(hssync_scroll);
		}
		#endregion

		private void reportform_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Clears mainform's reference so a later request builds a new report form.
			mainform.repform = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The "M" column has width 0 and stays hidden; seltype's item order fixes the type digits
		/// used by getproject.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(reportform));
			this.btnprint = new Label();
			this.hssync = new HScrollBar();
			this.vssync = new VScrollBar();
			this.label5 = new Label();
			this.dpx = new TextBox();
			this.seldate = new DateTimePicker();
			this.btnrefresh = new Label();
			this.columnHeader4 = new ColumnHeader();
			this.columnHeader5 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader6 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.unit = new ComboBox();
			this.label4 = new Label();
			this.label2 = new Label();
			this.phaseview = new ListView();
			this.columnHeader7 = new ColumnHeader();
			this.ilstatus = new ImageList(this.components);
			this.close = new Label();
			this.label1 = new Label();
			this.seltype = new ComboBox();
			this.btngo = new Label();
			this.dtpend = new DateTimePicker();
			this.dtpstart = new DateTimePicker();
			this.graphhdr = new Panel();
			this.graphview = new Panel();
			this.panel1 = new Panel();
			this.graphhdr.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnprint
			// 
			this.btnprint.Image = ProjectMaster.Properties.Resources.btnprint;
			this.btnprint.Location = new Point(567, 623);
			this.btnprint.Name = "btnprint";
			this.btnprint.Size = new Size(77, 41);
			this.btnprint.TabIndex = 91;
			this.btnprint.Click += new EventHandler(this.btnprint_Click);
			// 
			// hssync
			// 
			this.hssync.LargeChange = 101;
			this.hssync.Location = new Point(443, 590);
			this.hssync.Name = "hssync";
			this.hssync.Size = new Size(764, 17);
			this.hssync.SmallChange = 10;
			this.hssync.TabIndex = 90;
			// 
			// vssync
			// 
			this.vssync.LargeChange = 101;
			this.vssync.Location = new Point(1207, 64);
			this.vssync.Name = "vssync";
			this.vssync.Size = new Size(15, 543);
			this.vssync.TabIndex = 88;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.label5.Location = new Point(767, 21);
			this.label5.Name = "label5";
			this.label5.Size = new Size(53, 12);
			this.label5.TabIndex = 87;
			this.label5.Text = "px / Day";
			// 
			// dpx
			// 
			this.dpx.Location = new Point(704, 15);
			this.dpx.Name = "dpx";
			this.dpx.Size = new Size(53, 20);
			this.dpx.TabIndex = 86;
			this.dpx.KeyDown += new KeyEventHandler(this.dpx_KeyDown);
			// 
			// seldate
			// 
			this.seldate.CustomFormat = "yyyy-MM-dd";
			this.seldate.Format = DateTimePickerFormat.Custom;
			this.seldate.Location = new Point(92, 15);
			this.seldate.Name = "seldate";
			this.seldate.Size = new Size(126, 20);
			this.seldate.TabIndex = 84;
			// 
			// btnrefresh
			// 
			this.btnrefresh.Image = ProjectMaster.Properties.Resources.btnrefresh1;
			this.btnrefresh.Location = new Point(471, 623);
			this.btnrefresh.Name = "btnrefresh";
			this.btnrefresh.Size = new Size(77, 41);
			this.btnrefresh.TabIndex = 81;
			this.btnrefresh.Click += new EventHandler(this.refresh_Click);
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "M";
			this.columnHeader4.Width = 0;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Start";
			this.columnHeader5.Width = 80;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "N";
			this.columnHeader3.TextAlign = HorizontalAlignment.Center;
			this.columnHeader3.Width = 20;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "End";
			this.columnHeader6.Width = 80;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Project / Phase";
			this.columnHeader2.TextAlign = HorizontalAlignment.Center;
			this.columnHeader2.Width = 220;
			// 
			// unit
			// 
			this.unit.FormattingEnabled = true;
			this.unit.Items.AddRange(new object[] {
				"Day",
				"Week",
				"Month",
				"Quarter",
				"Year"});
			this.unit.Location = new Point(598, 16);
			this.unit.Name = "unit";
			this.unit.Size = new Size(85, 21);
			this.unit.TabIndex = 79;
			this.unit.SelectedIndexChanged += new EventHandler(this.unit_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.label4.Location = new Point(562, 21);
			this.label4.Name = "label4";
			this.label4.Size = new Size(33, 12);
			this.label4.TabIndex = 78;
			this.label4.Text = "Unit:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.label2.Location = new Point(18, 20);
			this.label2.Name = "label2";
			this.label2.Size = new Size(71, 12);
			this.label2.TabIndex = 75;
			this.label2.Text = "Select Date:";
			// 
			// phaseview
			// 
			this.phaseview.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6,
				this.columnHeader7});
			this.phaseview.ForeColor = Color.Black;
			this.phaseview.FullRowSelect = true;
			this.phaseview.GridLines = true;
			this.phaseview.Location = new Point(0, 76);
			this.phaseview.Name = "phaseview";
			this.phaseview.Size = new Size(470, 531);
			this.phaseview.SmallImageList = this.ilstatus;
			this.phaseview.TabIndex = 77;
			this.phaseview.UseCompatibleStateImageBehavior = false;
			this.phaseview.View = View.Details;
			this.phaseview.ItemActivate += new EventHandler(this.phaseview_ItemActivate);
			this.phaseview.MouseDown += new MouseEventHandler(this.phaseview_MouseDown);
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Days";
			this.columnHeader7.Width = 40;
			// 
			// ilstatus
			// 
			this.ilstatus.ImageStream = (ImageListStreamer)resources.GetObject("ilstatus.ImageStream");
			this.ilstatus.TransparentColor = Color.Transparent;
			this.ilstatus.Images.SetKeyName(0, "null20.png");
			this.ilstatus.Images.SetKeyName(1, "complete2.png");
			this.ilstatus.Images.SetKeyName(2, "yellow24.png");
			this.ilstatus.Images.SetKeyName(3, "red24.png");
			this.ilstatus.Images.SetKeyName(4, "note.png");
			// 
			// close
			// 
			this.close.Image = (Image)resources.GetObject("close.Image");
			this.close.Location = new Point(664, 623);
			this.close.Name = "close";
			this.close.Size = new Size(77, 41);
			this.close.TabIndex = 80;
			this.close.Click += new EventHandler(this.close_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("PMingLiU", 9F, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.label1.Location = new Point(267, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(74, 12);
			this.label1.TabIndex = 74;
			this.label1.Text = "Select Type:";
			// 
			// seltype
			// 
			this.seltype.FormattingEnabled = true;
			this.seltype.Items.AddRange(new object[] {
				"All",
				"Completed",
				"Yellow Attention",
				"Red Attention",
				"Due",
				"Past Due",
				"In-Progress",
				"Will Start"});
			this.seltype.Location = new Point(348, 16);
			this.seltype.Name = "seltype";
			this.seltype.Size = new Size(126, 21);
			this.seltype.TabIndex = 73;
			// 
			// btngo
			// 
			this.btngo.Image = (Image)resources.GetObject("btngo.Image");
			this.btngo.Location = new Point(846, 5);
			this.btngo.Name = "btngo";
			this.btngo.Size = new Size(77, 41);
			this.btngo.TabIndex = 94;
			this.btngo.Click += new EventHandler(this.btngo_Click);
			// 
			// dtpend
			// 
			this.dtpend.CustomFormat = "yyyy-MM-dd";
			this.dtpend.Format = DateTimePickerFormat.Custom;
			this.dtpend.Location = new Point(1084, 12);
			this.dtpend.Name = "dtpend";
			this.dtpend.Size = new Size(126, 20);
			this.dtpend.TabIndex = 98;
			this.dtpend.Visible = false;
			// 
			// dtpstart
			// 
			this.dtpstart.CustomFormat = "yyyy-MM-dd";
			this.dtpstart.Format = DateTimePickerFormat.Custom;
			this.dtpstart.Location = new Point(932, 12);
			this.dtpstart.Name = "dtpstart";
			this.dtpstart.Size = new Size(126, 20);
			this.dtpstart.TabIndex = 97;
			this.dtpstart.Visible = false;
			// 
			// graphhdr
			// 
			this.graphhdr.AutoSize = true;
			this.graphhdr.Controls.Add(this.graphview);
			this.graphhdr.Location = new Point(0, 0);
			this.graphhdr.Name = "graphhdr";
			this.graphhdr.Size = new Size(783, 679);
			this.graphhdr.TabIndex = 99;
			this.graphhdr.Paint += new PaintEventHandler(this.graphhdr_Paint);
			// 
			// graphview
			// 
			this.graphview.Location = new Point(0, 0);
			this.graphview.Name = "graphview";
			this.graphview.Size = new Size(780, 501);
			this.graphview.TabIndex = 71;
			this.graphview.Paint += new PaintEventHandler(this.graphview_Paint);
			// 
			// panel1
			// 
			this.panel1.BackColor = SystemColors.ControlLightLight;
			this.panel1.Controls.Add(this.unit);
			this.panel1.Controls.Add(this.seltype);
			this.panel1.Controls.Add(this.dtpend);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.dtpstart);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.btngo);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.seldate);
			this.panel1.Controls.Add(this.dpx);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(1222, 54);
			this.panel1.TabIndex = 100;
			// 
			// reportform
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Azure;
			this.ClientSize = new Size(1222, 676);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.graphhdr);
			this.Controls.Add(this.btnprint);
			this.Controls.Add(this.hssync);
			this.Controls.Add(this.vssync);
			this.Controls.Add(this.btnrefresh);
			this.Controls.Add(this.phaseview);
			this.Controls.Add(this.close);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "reportform";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "view Projects Status";
			this.FormClosing += new FormClosingEventHandler(this.reportform_FormClosing);
			this.graphhdr.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
