/*
 * Draws a Gantt-style schedule: one bar per row of a phase ListView, laid out under a date header
 * whose scale (days, weeks, months, quarters or years) comes from the unit combo box. Bind must
 * run first; it assigns the panels, pickers and scroll bars from either the main form or the
 * report form. dspgraph then reads the date range and picks a unit, and makegraph sizes the panels
 * and invalidates them. The gpaint and ghpaint methods take the paint events: gpaint draws grid
 * lines and bars and records each grid line in mal through drawline, and ghpaint replays those
 * records as ticks and date labels in the header. The two scroll handlers keep the list, chart and
 * header aligned.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace ProjectMaster {
	
public class cplot {
	/// <summary>
	/// True when bound to the main form's controls; dspgraph also uses it to choose where "now"
	/// comes from.
	/// </summary>
	public bool main;
	public double DayPixels;
	/// <summary>
	/// Number of grid divisions. Integer division runs before the assignment, so with ndays 30 at
	/// unit 2 it is 35/7+1 = 6.
	/// </summary>
	private float gdiv;
	/// <summary>
	/// Chart width is ndays+5 days of DayPixels, plus one separator pixel per division.
	/// </summary>
	private float gwidth;
	private float gheight;

	private Panel graphview;
	private Panel graphhdr;
	private Panel graph;
	private Panel ghdr;
	private ListView phaseview;
	private ComboBox unit;
	private TextBox dpx;
	private DateTimePicker dtpstart;
	private DateTimePicker dtpend;
	private DateTime now;
	private HScrollBar hssync;
	private VScrollBar vssync;

	private int ndays;
	private int top;
	private int bottom;

	private DateTime sdtg, edtg;
	private TimeSpan tsg;

	private Brush gbrush=new SolidBrush(Color.Lime);
	private Brush rbrush=new SolidBrush(Color.Red);
	private Brush notebrush=new SolidBrush(Color.Black);
	private Brush warnbrush=new SolidBrush(Color.Red);
	private Font arial7 = new Font(new FontFamily("Arial"), 7, FontStyle.Regular);
	private Font arial = new Font(new FontFamily("Arial"), 9, FontStyle.Regular);
	/// <summary>
	/// Days per grid division, indexed by unit.SelectedIndex from 0 to 4; also the divisor setdrec
	/// uses to add separator pixels.
	/// </summary>
	private int[] dds = {1,1,7,30,90};
	/// <summary>
	/// Day letters starting on Monday, in the same order as the getwdi indices.
	/// </summary>
	private string[] weeks = {"M","T","W","T","F","S","S"};
	private Pen gpen=new Pen(Color.LightGray, 1);
	private Pen bpen=new Pen(Color.SteelBlue, 1);
	private Pen rpen=new Pen(Color.Red, 1);
	private Pen barpen=new Pen(Color.Lime, 1);
	private Pen blkpen=new Pen(Color.DarkGray, 1);
	/// <summary>
	/// mainform.mline records (x, pen, date) of the chart's vertical lines, written by gpaint and
	/// read by ghpaint.
	/// </summary>
	private ArrayList mal=new ArrayList();

public void Bind(bool m)
{
	// Assigns main and branches on it in one step. Only the main form path subscribes the scroll
	// handlers.
	if (main=m)
	{
		phaseview=mainform.mform.phaseview;
		graphview=mainform.mform.graphview;
		graphhdr=mainform.mform.graphhdr;
		graph=mainform.mform.graph;
		ghdr=mainform.mform.ghdr;
		dtpstart=mainform.mform.dtpstart;
		dtpend=mainform.mform.dtpend;
		unit=mainform.mform.unit;
		dpx=mainform.mform.dpx;
		vssync=mainform.mform.vssync;
		hssync=mainform.mform.hssync;
		vssync.Scroll+=new ScrollEventHandler(vssync_scroll);
		hssync.Scroll+=new ScrollEventHandler(hssync_scroll);
	}
	else
	{
		phaseview=mainform.repform.phaseview;
		graphview=mainform.repform.graphview;
		graph=mainform.repform.graph;
		graphhdr=mainform.repform.graphhdr;
		ghdr=mainform.repform.graphHeader;
		dtpstart=mainform.repform.dtpstart;
		dtpend=mainform.repform.dtpend;
		unit=mainform.repform.unit;
		dpx=mainform.repform.dpx;
		vssync=mainform.repform.vssync;
		hssync=mainform.repform.hssync;
	}
}
public void dspgraph() {
	sdtg=dtpstart.Value;
	edtg=dtpend.Value;
	if (main) {
		if (mainform.revtime == false)
			now=DateTime.Now;
		else now=mainform.now;
	}
	else now=mainform.repform.seldate.Value;

	// Pulls the start back to "now" so that the current date always falls inside the chart.
	if (sdtg > now) sdtg=now;
	// Inclusive span; an end on the same day as the start gives one day. A span of zero or less
	// leaves the chart as it was.
	tsg = edtg-sdtg + new TimeSpan(1,0,0,0);
	if (tsg <= new TimeSpan(0))
		return;
	ndays = (edtg-sdtg).Days;
	// With no unit chosen, one is picked from the span: 400 days is at least 300 but under 800, so
	// index 2. The day width is then taken from mainform.dps for that index.
	if (unit.Text=="") {
		if (tsg >= new TimeSpan(2000,0,0,0))
			unit.SelectedIndex=4;
		else if (tsg >= new TimeSpan(800,0,0,0))
			unit.SelectedIndex=3;
		else if (tsg >= new TimeSpan(300,0,0,0))
			unit.SelectedIndex=2;
		else if (tsg >= new TimeSpan(120,0,0,0))
			unit.SelectedIndex=1;
		else
			unit.SelectedIndex=0;
			
		dpx.Text=mainform.dps[unit.SelectedIndex].ToString();
		unit.Text=unit.Items[unit.SelectedIndex].ToString();
	}
	makegraph();
}
public void makegraph() {
	if (unit==null) return;
	try {
		// If dpx does not parse as a number, the unit's default width is used.
		DayPixels=Convert.ToDouble(dpx.Text);
	}
	catch {
		DayPixels=mainform.dps[unit.SelectedIndex];
	}
	gdiv=(ndays+5)/dds[unit.SelectedIndex]+1;
	gwidth=(int)((ndays+5)*DayPixels)+gdiv;
	gheight=phaseview.Items.Count * 25;
	// Up to 483 pixels of rows (about 19 rows) fit without vertical scrolling. A narrow chart
	// needs no horizontal bar and is padded to 500; a wide one shows the bar and keeps 483 above
	// it.
	if (gheight<=483) {
		if (gwidth<=780) {
			hssync.Visible=false;
			gheight=500;
		}
		else {
			hssync.Visible=true;
			gheight=483;
		}	
	}
	// A taller chart shows the panel's own vertical bar, so its width overflows that much sooner.
	else hssync.Visible=gwidth>780-SystemInformation.VerticalScrollBarWidth;
		
	vssync.Minimum=hssync.Minimum=0;
	hssync.Maximum=graphhdr.Width=graphview.Width=(int)gwidth;
	vssync.Maximum=graphview.Height=(int)gheight;
	vssync.LargeChange=400;
	hssync.LargeChange=700;
	// Stale line records are dropped here; the next gpaint refills them before the header uses
	// them.
	if (mal != null) mal.Clear();
	graphview.Invalidate();
	graphhdr.Invalidate();
}
public void ghpaint(PaintEventArgs e) {
	DateTime dt;
	Point pt = new Point(0,13);
	Point pd = new Point((int)gwidth,13);
	int i=0,j=0,k=0,x=0;
	
	// The start date sits at the top left, which is why markdate skips lines whose x is under 100.
	e.Graphics.DrawString(String.Format("{0:yyyy-MM-dd}",sdtg), arial7, Brushes.Black, 0, 0, StringFormat.GenericDefault);
	using (Brush lbrush=new SolidBrush(Color.LightGray))
	using (Brush wbrush=new SolidBrush(Color.White))
	using (Pen lgpen=new Pen(lbrush, 1)) {
	e.Graphics.DrawLine(blkpen, pt, pd);
	e.Graphics.DrawLine(blkpen, new Point(0,14), new Point(0,40));
	bottom=pt.Y=pd.Y=37;
	top=14;
	e.Graphics.DrawLine(gpen, pt, pd);
	pt.Y=32;
	DateTime curdate=sdtg;
	switch (unit.SelectedIndex) {
		case 0:
			pt.Y=top;
			int ddd=sdtg.Day;
			// One cell per day, each DayPixels plus one pixel wide. The final division gets a
			// separator line but no day number.
			for (i=0; i<gdiv; i++) {
				x=(int)(i*DayPixels+i);
				if (i<gdiv-1)
					e.Graphics.DrawString(curdate.Day.ToString(), arial7, Brushes.Black, x+3, top+5, StringFormat.GenericDefault);
				pd.X=(int)(x+DayPixels);
				pt.X=(int)(x+DayPixels);
				e.Graphics.DrawLine(gpen, pt, pd);
				curdate=curdate.AddDays(1);
			}
			break;
		case 1:
			j=getwdi(sdtg);
			k=0;
			for (int w=0; w<gdiv; w++) {
				// Draws letters from the start weekday through Saturday, then Sunday; k counts
				// days overall. After the first week every week starts on Monday (j=0).
				for (i=j; i<6; i++) {
					x=(int)(k*DayPixels)+k;
					e.Graphics.DrawString(weeks[i], arial7, Brushes.Black, x, top+6, StringFormat.GenericDefault);
					pd.X=pt.X=x;
					e.Graphics.DrawLine(lgpen, pt, pd);
					k++; 
				}
				j=0;
				x=(int)(k*DayPixels)+k;
				pd.X=pt.X=x;
				e.Graphics.DrawString("S", arial7, Brushes.Black, x, top+6, StringFormat.GenericDefault);
				e.Graphics.DrawLine(lgpen, pt, pd);
				k++;
			}
			break;
		case 2:
			int month=sdtg.Month;
			j=getwdi(sdtg);
			k=0;
			int xoff=0;
			// When the range starts mid-week, the first line marks the coming Monday, and every
			// later weekly line is offset by that amount.
			if (j>0) {
				k = 7-j;
				x=xoff=(int)(k*DayPixels);
				pd.X=pt.X=x;
				e.Graphics.DrawLine(gpen, pt, pd);
				i=1;
			}
			else i=0;
			
			for (; i<gdiv; i++) {
				x=(int)(i*(DayPixels*7+1)+xoff);
				pd.X=pt.X=x;
				e.Graphics.DrawLine(lgpen, pt, pd);
			}
			break;
		case 3:
			month=sdtg.Month;
			if (month==12) dt=new DateTime(sdtg.Year+1,1,1);
			else dt=new DateTime(sdtg.Year,month+1,1);
			i=0;
			// One line per month start, running to a month past the end date. i adds one pixel for
			// each line already drawn.
			for (; dt<=edtg.AddMonths(1); dt=dt.AddMonths(1)) {
				month=dt.Month;
				int dd=(dt-sdtg).Days+1;
				pd.X=pt.X=(int)(dd*DayPixels)+i;
				x=pt.X;
				i++;
				e.Graphics.DrawLine(gpen, pt, pd);
				e.Graphics.DrawString(month.ToString() , arial, Brushes.Black, x+10, top, StringFormat.GenericDefault);
			}
			break;
		case 4:
			month=sdtg.Month;
			dt=getqtd(sdtg);
			i=0;
			for (; dt<=edtg.AddMonths(3); dt=dt.AddMonths(3)) {
				string stq="";
				// dt is always a quarter's first month, so months 1, 4, 7 and 10 give Q1 to Q4.
				int q=dt.Month/3+1;
				stq="Q"+q;
				month=edtg.Month;
				int dd=(dt-sdtg).Days+1;
				pd.X=pt.X=(int)(dd*DayPixels)+i;
				x=pt.X;
				i++;
				e.Graphics.DrawLine(gpen, pt, pd);
				e.Graphics.DrawString(stq , arial, Brushes.Black, x+10, top, StringFormat.GenericDefault);
			}
			break;
	}
	}
	for (i=0; i<mal.Count; i++) {
		mainform.mline ml = (mainform.mline) mal[i];
		// Blue (bpen) lines mark month, quarter or year starts and get a dated label. Any other
		// line gets only a short tick.
		if (ml.pen == bpen)
			markdate(e.Graphics, ml.x, ml.dt);
		else
			e.Graphics.DrawLine(ml.pen, new Point(ml.x,14), new Point(ml.x,38));
	}
}
public void gpaint(PaintEventArgs e) {
	Rectangle rec;
	DateTime curdate;
	Point pt = new Point(0,13);
	Point pd = new Point((int)gwidth,13);
	int i=0, dd=0, j=0, k=0, rh=0, s=0;
	double sel=0d;
	mal.Clear();
	rec=new Rectangle(0,0,(int)gwidth,(int)gheight);
	e.Graphics.FillRectangle(Brushes.White, rec);
	try {
		// Each row is 25 pixels tall, so rh is the bottom of the last row.
		bottom=rh=phaseview.Items.Count * 25;
	}
	catch {
		return;
	}
	pt=new Point(0,rh);
	pd=new Point((int)gwidth,rh);
	e.Graphics.DrawLine(gpen, pt, pd);
	e.Graphics.DrawLine(blkpen, new Point(0,0), pt);
	k=0;
	pt.Y=0;
	pd.Y=rh;
	int gran=1;
	switch (unit.SelectedIndex) {
		case 0:
			sel=(double)DayPixels+1;
			break;
		case 1:
			gran=7;
			j=getwdi(sdtg);
			sel=((double)DayPixels +1)*7;
			// The first weekly line falls at the first Monday after sdtg, (7-j) day cells in; for
			// a Monday start that is a full week.
			s=(int)(DayPixels +1)*(7-j);
			pd.X=pt.X=s;
			drawline(e.Graphics, gpen, pt, pd, sdtg);
			k++;
			break;
		case 2:
			if (sdtg.Month==12) curdate=new DateTime(sdtg.Year+1,1,1);
			else curdate=new DateTime(sdtg.Year,sdtg.Month+1,1);
			for (; curdate<edtg.AddDays(30); curdate=curdate.AddMonths(1)) {
				dd=(curdate-sdtg).Days+1;
				// The added dd/7 (dd/30 and dd/90 below) approximates one separator pixel per grid
				// division passed.
				pd.X=pt.X=(int)(dd*DayPixels)+dd/7;
				drawline(e.Graphics, bpen, pt, pd, curdate);
				if (curdate.Day <= 7)
					drawline(e.Graphics, bpen, pt, pd, curdate);
			}
			break;
		case 3:
			curdate=getqtd(sdtg);
			for (; curdate<=edtg; curdate=curdate.AddMonths(3)) {
				dd=(curdate-sdtg).Days+1;
				pd.X=pt.X=(int)(dd*DayPixels)+dd/30;
				drawline(e.Graphics, bpen, pt, pd, curdate);
			}
			break;
		case 4:
			curdate=new DateTime(sdtg.Year+1,1,1);
			for (; curdate<=edtg; curdate=curdate.AddYears(1)) {
				dd=(curdate-sdtg).Days+1;
				pd.X=pt.X=(int)(dd*DayPixels)+dd/90;
				drawline(e.Graphics, bpen, pt, pd, curdate);
			}
			break;
	}
	// Day and week units draw their regular grid here, k continuing after any line drawn above.
	if (unit.SelectedIndex < 2) {
		int dday=ndays+7;
		int wday=7-j;
		for (; k < gdiv; k++) {
			pd.X=pt.X=(int)(s+k*sel);
			if (gran==1) {
				// In day view, the first of a month gets a blue dated line; every other day gets a
				// gray one.
				if (sdtg.AddDays(k).Day == 1)
					drawline(e.Graphics, bpen, pt, pd, sdtg.AddDays(k));
				else
					drawline(e.Graphics, gpen, pt, pd, sdtg);
			}
			else {
				// dd is the day offset of this week line. Lines stop once dd passes a week beyond
				// the range.
				dd=wday+k*7;
				if (dd > dday)
					break;
				drawline(e.Graphics, gpen, pt, pd, sdtg);
				curdate=sdtg.AddDays(dd);
				if (curdate.Day <= 7) {
					// If this Monday is within a month's first seven days, a blue line is drawn
					// back at the 1st: a Monday on the 3rd moves back two day cells.
					pd.X=pt.X=(int)(pd.X - (DayPixels +1)*(curdate.Day-1));
					drawline(e.Graphics, bpen, pt, pd, curdate.AddDays(-curdate.Day+1));
				}	
			}
		}
	}
	// i is still zero here. Start and end come from sub-items 3 and 4. If both fail to parse they
	// are equal, and setdrec draws nothing.
	for (; i<phaseview.Items.Count; i++) {
		ListViewItem item = phaseview.Items[i];
		DateTime ssdt, sedt;
		try {
			ssdt=DateTime.Parse(item.SubItems[3].Text);
		}
		catch {
			ssdt=sdtg;
		}
		try {
			sedt=DateTime.Parse(item.SubItems[4].Text);
		}
		catch {
			sedt=sdtg;
		}
		setdrec(e.Graphics, item.ImageIndex, ssdt, sedt,  i,  dds[unit.SelectedIndex]);
	}
}
/// <summary>
/// Every line drawn through here is also recorded so the header can show it.
/// </summary>
public void drawline(Graphics g, Pen pen, Point pt, Point pd, DateTime dt) {
	g.DrawLine(pen, pt, pd);
	mainform.mline ml = new mainform.mline();
	ml.x=pt.X;
	ml.pen=pen;
	ml.dt=dt;
	mal.Add(ml);
}
private void markdate(Graphics g, int x, DateTime dt) {
	if (x < 100) return;
	g.DrawLine(bpen, new Point(x,14), new Point(x,38));
	g.DrawString(String.Format("{0:yyyy-MM-dd}",dt), arial7, Brushes.Black, x-25, 0, StringFormat.GenericDefault);
}
/// <summary>
/// Monday is 0 and Sunday, the default, is 6.
/// </summary>
private int getwdi(DateTime dt) {
	switch (dt.DayOfWeek.ToString()) {
		case "Monday":
			return 0;
		case "Tuesday":
			return 1;
		case "Wednesday":
			return 2;
		case "Thursday":
			return 3;
		case "Friday":
			return 4;
		case "Saturday":
			return 5;
		default:
			return 6;
	}
}
/// <summary>
/// Gives the first day of the quarter after dt's own; February 10 gives April 1, and November gives
/// January 1 of the next year.
/// </summary>
private DateTime getqtd(DateTime dt) {
	if (dt.Month<=3) return new DateTime(dt.Year, 4, 1);
	if (dt.Month<=6) return new DateTime(dt.Year, 7, 1);
	if (dt.Month<=9) return new DateTime(dt.Year, 10, 1);
	return new DateTime(dt.Year+1, 1, 1);
}
/// <summary>
/// Outlines the phase in lime at row q, 8 to 16 pixels down its 25-pixel row. Green fills the
/// elapsed part up to now. Day notes and the red overdue box appear only when mainform.gnote is set
/// and stat is not 1.
/// </summary>
private void setdrec(Graphics e, int stat, DateTime sdtl, DateTime edtl, int q, int div) {
	int a;
	if (sdtl==edtl) return;
	int d = (sdtl-sdtg).Days;
	// With DayPixels 10 and div 7, a start 14 days after sdtg gives x = 140+2+1 = 143.
	int x = (int)(d*DayPixels)+d/div+1;
	// Inclusive length: a phase ending 6 days after it starts is 7 days, 70 pixels wide at 10 per
	// day.
	d = (edtl-sdtl).Days + 1;
	int y = (int)(d*DayPixels)+d/div-1;
	int h=y;
	Rectangle rec = new Rectangle(x,a=25*q+8,y,8);
	e.DrawRectangle(barpen, rec);
	// A phase that has not started gets y=0, so nothing is filled. A finished phase without notes
	// keeps the full width fill.
	if (sdtl < now) {
		if (edtl > now) {
			d=(now-sdtl).Days;
			y=(int)(d*DayPixels)+d/div;
			if (mainform.gnote == true && stat != 1) {
				d=(edtl-now).Days + 1;
				e.DrawString(d+" Days Remaining", arial7, notebrush, new Point(x+h+20,a));
			}
		}
		else if (mainform.gnote == true && stat != 1){
			// For a finished phase d is zero or negative; its magnitude is the overdue day count,
			// and it also drives the red overdue box below.
			d=(edtl-now).Days;
			if (d==0) {
				e.DrawString("Due Today", arial7, warnbrush, new Point(x+h+20,a));
				// Due today: the fill stops one day short of the end.
				y-=(int)DayPixels;
			}
			else {
				e.DrawString(
					Math.Abs(d)+" Days Past Due", 
					arial7, 
					warnbrush, 
					new Point((int)(x+h+20-d*DayPixels-d/div),a)
				);
			}
		}
	}
	else y=0;
	if (y >= 0)
		e.FillRectangle(gbrush, x, 25*q+8, y, 8);
	if (d<0) 
		e.DrawRectangle(rpen, x+h, a, (int)(Math.Abs(d)*DayPixels - d/div), 8);
}
/// <summary>
/// Hooked only when Bind runs for the main form.
/// </summary>
private void vssync_scroll(object sender, ScrollEventArgs e) {
	if (e.NewValue == e.OldValue)
		return;
	// Vertical scroll moves in whole rows of 25 pixels, so the list's top item and the chart stay
	// aligned; it stops at the last row.
	int n=phaseview.Items.Count, x=Math.Min(e.NewValue/25, n-1);
	if (x < 0) return;
	phaseview.TopItem=phaseview.Items[x];
	// The chart's rows stand beside the list's rows where the list really is (it stops short at
	// its last page); once the list shows its last row, that row's bar (pixels 8 to 16 of the
	// row) shows whole above hssync, which overlaps the chart's foot by one more pixel. The
	// panel's VerticalScroll.LargeChange is the height it shows above its own horizontal bar.
	int y=graph.PointToScreen(Point.Empty).Y-phaseview.PointToScreen(phaseview.Items[0].Bounds.Location).Y;
	if (phaseview.Items[n-1].Bounds.Bottom <= phaseview.ClientSize.Height) y=Math.Max(y, n*25-7-graph.VerticalScroll.LargeChange);
	// AutoScrollPosition reads back as negative offsets, so Math.Abs keeps the current horizontal
	// position when setting it.
	graph.AutoScrollPosition=new Point(Math.Abs(graph.AutoScrollPosition.X),y);
}
private void hssync_scroll(object sender, ScrollEventArgs e) {
	if (e.ScrollOrientation==ScrollOrientation.VerticalScroll || e.NewValue == e.OldValue)
		return;
	// The header and chart take the same horizontal offset so the date columns stay over the bars;
	// it stops at the chart's width less the panel's, which both reach even beside their own
	// vertical bars (the last pixels lie under vssync).
	Point pt = new Point(Math.Max(0,Math.Min(e.NewValue,graphview.Width-graph.Width)),0);
	ghdr.AutoScrollPosition=pt;
	pt.Y=Math.Abs(graph.AutoScrollPosition.Y);
	graph.AutoScrollPosition=pt;
}
}
}
