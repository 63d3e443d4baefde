/*
 * Keeps up to three tab-separated text logs open, appends timestamped lines with a level to them,
 * and shows them page by page in a ListView. Slot 0 is under the data path, slot 1 is the project
 * log and slot 2 is the sub log. Each slot shares one FileStream between a StreamReader and a
 * StreamWriter, so every read path seeks first, and fixpos or WriteLog moves the position back to
 * the end. getptrs and getnpage record in logptrs the byte offset where each page of loglpp lines
 * starts, and getlog, searchlog and clearlog use it to jump to a page. filelock marks a slot busy,
 * and writes made while it is set are dropped. checklog moves entries older than saveday days out
 * of the live log, into monthly files when savelog is set.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using System.Net.Sockets;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;
using System.Management;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ProjectMaster
{
	public class ActivityLog
	{
		/// <summary>
		/// All per-slot arrays share these indices: 0 is the log under the data path, 1 the project
		/// log, 2 the sub log named after subname.
		/// </summary>
		public FileStream[] logfs = new FileStream[3];
		public StreamReader[] logsr = new StreamReader[3];
		public StreamWriter[] logsw = new StreamWriter[3];
		public string[] logfile = new string[3];
		public string curproject;
		public string ppath;
		public string cursub;
		/// <summary>
		/// Busy flag per slot, set while a read or rewrite moves the shared stream; WriteLog drops
		/// messages and searchlog and clearlog refuse while it is set.
		/// </summary>
		public bool[] filelock = new bool[3];
		/// <summary>
		/// Slot read by getlog, searchlog, clearlog and getptrs; openlog sets it to the slot it
		/// opened last.
		/// </summary>
		public int curidx;
		public bool savelog = false;
		public bool viewcurrent = true;
		/// <summary>
		/// Levels 4, 3 and 2 are written only when this is at least that number; level 1 errors are
		/// always written.
		/// </summary>
		public int logLevel = 3;
		/// <summary>
		/// When below '4' and below logLevel, getlog lists only lines whose first character is at
		/// most this.
		/// </summary>
		public char vlevel = '3';
		public int loglpp = 100;
		public int curpage = 0;
		private mainform mform;
		/// <summary>
		/// Pending target line for getlog, or -1 for none; getlog splits it into curpage and
		/// lineInPage.
		/// </summary>
		public int lineInPage = -1;
		public int lineNumber = -1;
		/// <summary>
		/// Byte offset where each page starts, boxed as long; entry 0 is always 0.
		/// </summary>
		public ArrayList logptrs = new ArrayList();
		public ListView LogListView;

		/// <summary>
		/// Days of entries checklog keeps in the live log; loginit parses it into logts.
		/// </summary>
		public string saveday = "10";
		public TimeSpan logts;
		public DateTime lastdt;
		/// <summary>
		/// Cleared by the first WriteLog call made off the UI thread, so only that call takes the
		/// re-entry path.
		/// </summary>
		private bool ft = true;
		/// <summary>
		/// Running byte offset while getnpage scans, counted as chars plus nllen, so it matches the
		/// file only for single-byte text.
		/// </summary>
		private long lptr = 0;
		private int nllen = Environment.NewLine.Length;
		public bool disable_ptr = false;
		public long lrpos;
		public long lwpos;

		private logeventtype t;
		public delegate void logeventtype(int idx, string sender, string msg);
		/// <summary>
		/// The accessors are synchronized on this instance; loginit(mainform, string) subscribes
		/// bglog, so raising the event writes the message with sender as the level.
		/// </summary>
		public event logeventtype logevent {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				t += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				t -= value;
			}
		}

		public void loginit()
		{
			// A saveday of "10" gives a 10-day TimeSpan; Convert.ToInt16 throws on text that is
			// not a number.
			logts = new TimeSpan(Convert.ToInt16(mainform.log.saveday), 0,0,0);
			logfile[0] = mainform.datapath + "\\_log";
			if (logfs[0] == null) openlog(0);
		}
		/// <summary>
		/// ppath changes only with the project, so a sub log opens in the project's folder. The sub
		/// log is opened before the project log, so when both change, curidx ends on slot 1. A
		/// project change with an empty subname closes and forgets the sub log.
		/// </summary>
		public void loginit(string projname, string subname)
		{
			if (projname != curproject) {
				ppath = mainform.logpath;
			}
			if (subname != "") {
				if (subname != cursub) {
					if (logfs[2] != null) logfs[2].Close();
					logfile[2] = ppath + "\\_log." + subname;
					openlog(2);
					cursub = subname;
				}
			}
			if (projname != "" && projname != curproject) {
				if (logfs[1] != null) logfs[1].Close();
				logfile[1] = ppath + "\\_log";
				openlog(1);
				curproject = projname;
				if (subname == "" && logfs[2] != null) {
					logfs[2].Close();
					logfs[2] = null;
					logfile[2] = "";
				}
			}
		}

		/// <summary>
		/// Keeps the form for thread checks, trims slot 1 through checklog, which reopens it, and
		/// routes logevent to bglog.
		/// </summary>
		public void loginit(mainform mnform, string projname)
		{
			mform = mnform;
			logfile[1] = mainform.logpath + "_log";
			curproject = projname;
			ppath = mainform.logpath;
			checklog(1);

			t += new logeventtype(bglog);
		}

		/// <summary>
		/// Finds the next line containing pat, wrapping once to the file start, shows its page and
		/// returns its index, or -1. A one-character pat matches only the first character, the
		/// level digit. With loglpp 100 and three pages, lidx 250 is on page 2, the last, so it
		/// resets to -1, and -1/100 is 0.
		/// </summary>
		public int searchlog(string pat, int lidx)
		{
			if (filelock[curidx]) {
				MessageBox.Show("log file is busy; please try later !", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return -1;
			}

			if (lidx / loglpp >= logptrs.Count - 1) lidx = -1;

			int sl = pat.Length;
			// Released by fixpos, which getlog calls after a hit, or which runs directly when
			// nothing matches.
			filelock[curidx] = true;
			try {
				logsr[curidx].DiscardBufferedData();
				logsr[curidx].BaseStream.Seek((long)logptrs[lidx / loglpp], SeekOrigin.Begin);
				string line;

				while (!logsr[curidx].EndOfStream) {
					// Both passes uppercase each line, so callers need to pass an uppercase
					// pattern for it to match.
					line = logsr[curidx].ReadLine().ToUpper();
					lidx++;
					if (sl == 1 && line != "" && line[0] == pat[0] ||
						sl > 1 && line.Contains(pat)) {
						curpage = lidx / loglpp;
						udcurpage(curpage + 1);
						getlog(mainform.lform.logview);
						return lidx;
					}
				}
				logsr[curidx].DiscardBufferedData();
				logsr[curidx].BaseStream.Seek(0, SeekOrigin.Begin);
				lidx = -1;
				while (!logsr[curidx].EndOfStream) {
					line = logsr[curidx].ReadLine().ToUpper();
					lidx++;
					if (sl == 1 && line != "" && line[0] == pat[0] ||
						sl > 1 && line.Contains(pat)) {
						curpage = lidx / loglpp;
						udcurpage(curpage + 1);
						getlog(mainform.lform.logview);
						return lidx;
					}
				}
			} catch { }
			fixpos();
			return -1;
		}

		private void fixpos()
		{
			logsr[curidx].DiscardBufferedData();
			// Moving to the end means later reads see only lines written after this point.
			if (viewcurrent) logsr[curidx].BaseStream.Seek(0, SeekOrigin.End);
			filelock[curidx] = false;
		}

		/// <summary>
		/// Rewrites the current log through a temp file. gotopos copies the head without lines of
		/// level lvl, and the rest follows with only empty lines dropped. The file is then
		/// replaced, reopened and its page offsets rebuilt. A num below 0 filters the whole file;
		/// otherwise the head ends at the current page start or at line num, whichever is later.
		/// </summary>
		public void clearlog(char lvl, int num)
		{
			if (filelock[curidx]) {
				MessageBox.Show("log file is busy; please try later !", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			string tmpfile = mainform.tempdir + "\\logtmp";
			filelock[curidx] = true;

			FileStream logfs = new FileStream(tmpfile,
				FileMode.OpenOrCreate, FileAccess.Write);

			logfs.SetLength(0);
			StreamWriter logsw = new StreamWriter(logfs);
			gotopos(logsw, lvl, num);
			try {
				// Without the .ts file, getptrs has no time to look for newer entries by.
				File.Delete(logfile[curidx] + ".ts");
			} catch { }
			string buf;
			while (!logsr[curidx].EndOfStream) {
				if ((buf = logsr[curidx].ReadLine()) == "") continue;
				logsw.WriteLine(buf);
			}
			// The slot's stream must be closed before its file can be deleted and replaced.
			this.logfs[curidx].Close();
			// Closing the writer flushes what it still holds into the temp file.
			logsw.Close();

			File.Delete(logfile[curidx]);
			File.Move(tmpfile, logfile[curidx]);
			openlog(curidx);
			// The pages are counted again for the rewritten file.
			bool dp = disable_ptr;
			// getptrs returns at once while disable_ptr is set, so it is lifted for this one call.
			disable_ptr = false;
			getptrs();
			disable_ptr = dp;
			getlog(mainform.lform.logview);
		}

		/// <summary>
		/// On a failed open it reports through msgefe and returns without changing curidx.
		/// </summary>
		private void openlog(int idx)
		{
			if (logfs[idx]!=null) logfs[idx].Close();
			try {
				logfs[idx] = File.Open(logfile[idx],
					FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			} catch {
				mainform.msgefe(logfile[idx]);
				return;
			}
			logsr[idx] = new StreamReader(logfs[idx]);
			logsw[idx] = new StreamWriter(logfs[idx]);
			logsw[idx].BaseStream.Seek(0, SeekOrigin.End);
			curidx = idx;
		}

		/// <summary>
		/// lineNumber ends as the count of lines copied.
		/// </summary>
		private void gotopos(StreamWriter sw, char lvl, int num)
		{
			long savelen;
			if (num < 0) savelen = logfs[curidx].Length;
			else savelen = (long)logptrs[curpage];
			int slcnt = 0;
			string line;
			long curlen = 0;

			logsr[curidx].DiscardBufferedData();
			logsr[curidx].BaseStream.Seek(0, SeekOrigin.Begin);
			// Copies lines whose level differs from lvl until savelen bytes or num lines are
			// passed. Level '0' jumps straight to savelen, the start of the current page, and
			// skips lines up to line num, so everything before it is dropped.
			while (!logsr[curidx].EndOfStream && (curlen < savelen || num > 0)) {
				num--;
				if (lvl == '0') {
					if (curlen < savelen) {
						logsr[curidx].DiscardBufferedData();
						logsr[curidx].BaseStream.Seek(curlen = savelen, SeekOrigin.Begin);
						num += 1 - curpage * loglpp;
						continue;
					} else {
						logsr[curidx].ReadLine();
						curlen = savelen + 2;
						continue;
					}
				}
				String buf = logsr[curidx].ReadLine();
				line = buf;
				if (buf != "" && line[0] != lvl) {
					slcnt++;
					sw.WriteLine(line);
				}
				// Counted the same way as the logptrs offsets so the two can be compared.
				curlen += line.Length + nllen;
			}
			lineNumber = slcnt;
		}

		/// <summary>
		/// Lines are taken as oldest first: the first line at or after the cutoff ends the scan,
		/// and it and every later non-empty line are kept. Earlier lines are archived only when
		/// savelog is set, and lines without a parseable second field are dropped.
		/// </summary>
		public void checklog(int idx)
		{
			StreamReader srd;
			string savename = mainform.tempdir + "\\logtmp";
			StreamWriter ssav = new StreamWriter(savename);
			StreamWriter wsav = null;
			string mon="", line;
			string[] val;
			DateTime tod = DateTime.Now - logts;

			try {
				srd = new StreamReader(logfile[idx]);
			} catch {
				ssav.Close(); 
				openlog(1);
				return; 
			}

			while (!srd.EndOfStream) {
				if ((line = srd.ReadLine()) == "") continue;
				String buf = line;
				val = buf.Split('\t');

				if (val.Length < 2) {continue;}
				DateTime dt;
				try {
					dt = DateTime.Parse(val[1]);
				} catch { continue; }
				if (dt >= tod) {	//no need to save
					if (wsav != null) wsav.Close();
					ssav.WriteLine(line);
					break;
				}
				if (savelog) {
					string curmon;
					// One archive file per month, named yyyy-MM under logpath and appended to; a
					// new month closes the previous file.
					if ((curmon = (String.Format("{0:yyyy-MM}", dt))) !=mon) {
						if (wsav != null) wsav.Close();
						FileStream logsav = new FileStream(mainform.logpath
							+ "\\" + curmon,
							FileMode.OpenOrCreate, FileAccess.Write);
						logsav.Seek(0, SeekOrigin.End);
						wsav = new StreamWriter(logsav);
						mon = curmon;
					}
					wsav.WriteLine(line);
				}
			}

			while (!srd.EndOfStream) {
				if ((line = srd.ReadLine()) == "") continue;
				ssav.WriteLine(line);
			}

			srd.Close();
			ssav.Close();
			if (wsav != null) wsav.Close();
			// If the replace fails the old log stays, and openlog reopens whichever file is there.
			try {
				File.Delete(logfile[idx]);
				File.Move(savename, logfile[idx]);
			} catch { }
			openlog(idx);
		}

		public void bglog(int idx, string sender, string msg)
		{
			WriteLog(idx, sender, msg);
		}

		public void getlog(System.Windows.Forms.ListView lv) 
		{
			getlog(lv, null);
		}
		/// <summary>
		/// Fills lv in one of three modes: lines containing pattern (case-sensitive), lines at or
		/// below vlevel, or one page from logptrs. The first two blank the page label; all three
		/// end with fixpos.
		/// </summary>
		public void getlog(System.Windows.Forms.ListView lv, string pattern)
		{
			try {
				mainform.lform.delnum = -1;
			} catch { }
			lv.Items.Clear();

			string line;
			char lev = logLevel.ToString()[0];
			if (pattern != null) {
				logsr[curidx].DiscardBufferedData();
				logsr[curidx].BaseStream.Seek(0, SeekOrigin.Begin);
				while (!logsr[curidx].EndOfStream) {
					line = logsr[curidx].ReadLine();
					if (line.Contains(pattern))
						addlog(lv, line);
				}
				pattern = "";
				udcurpage(-1);
			} else if (vlevel < '4' && vlevel < lev) {
				logsr[curidx].DiscardBufferedData();
				logsr[curidx].BaseStream.Seek(0, SeekOrigin.Begin);
				while (!logsr[curidx].EndOfStream) {
					line = logsr[curidx].ReadLine();
					if (line != "" && line[0] <= vlevel) {
						addlog(lv, line);
					}
				}
				udcurpage(-1);
			} else {

				// A page past the known offsets means lines were added; scanning from the last
				// page start extends logptrs, and the view moves to the last page.
				if (curpage >= logptrs.Count) {
					logsr[curidx].DiscardBufferedData();
					if (logptrs.Count == 0)
						logsr[curidx].BaseStream.Seek(0, SeekOrigin.Begin);
					else logsr[curidx].BaseStream.Seek(
						(long)logptrs[logptrs.Count - 1], SeekOrigin.Begin);

					curpage = logptrs.Count;
					getnpage(false, lv.Items.Count);
					if (mainform.lform == null) {
						filelock[curidx] = false;
						return; 
					}		// we are shutting down
					if (lineNumber > 0) curpage = lineNumber / loglpp;
					else {
						curpage = logptrs.Count - 1;
						int lvcnt = mainform.lform.logview.Items.Count;
						if (lvcnt>0) lvcnt--;
						lineNumber = curpage * loglpp + lvcnt;
					}
				}
				if (lineNumber >= 0) {
					curpage = lineNumber / loglpp;
					lineInPage = lineNumber % loglpp;
					lineNumber = -1;
				}

				logsr[curidx].DiscardBufferedData();

				// With no offsets curpage becomes -1, the lookup throws and reading starts at byte
				// 0.
				if (curpage >= logptrs.Count) curpage = logptrs.Count - 1;
				long backlen;
				try {
					backlen = (long)logptrs[curpage];
				} catch { backlen = 0; }
				// Starts two bytes early so the first ReadLine consumes the previous line's end.
				// The first line read is then skipped unless it begins with '\r'; page 0 starts
				// at its first line, which is kept.
				if (backlen > 2) backlen -= 2;
				logsr[curidx].BaseStream.Seek(backlen, SeekOrigin.Begin);

				int cnt = 0;
				while (!logsr[curidx].EndOfStream) {
					line = logsr[curidx].ReadLine();
					if (line == "" || backlen > 0 && line[0] != '\r') {
						backlen = -2;
						continue;
					}
					addlog(lv, line);

					if (++cnt >= loglpp) break;
				}
				udcurpage(curpage + 1);
				if (lineInPage > 0) {
					if (lineInPage > 10 && lineInPage < loglpp-10) {
						lineInPage -= 10;
						try {
							lv.EnsureVisible(lineInPage);
						} catch { }
					}
					lineNumber = -1;
				}
			}
			fixpos();
		}

		/// <summary>
		/// A negative n blanks the label, and a missing form is ignored; the busy flag is false
		/// afterwards whatever it was before.
		/// </summary>
		private void udcurpage(int n) {
			filelock[curidx] = true;
			try {
				if (n < 0) mainform.lform.curpage.Text = "";
				else mainform.lform.curpage.Text = n.ToString();
			} catch { }
			filelock[curidx] = false;
		}

		/// <summary>
		/// When the .ts file exists and no line is pending, its last write time lets getnpage aim
		/// the view at the first newer entry. A missing reader is created by checklog(1), which
		/// also trims slot 1.
		/// </summary>
		public void getptrs()
		{
			if (disable_ptr) return;
			string savename = logfile[curidx] + ".ts";
			bool chktime = false;
			if (File.Exists(savename)) {
				if (lineNumber < 0) {
					chktime = true;
					lastdt = new FileInfo(savename).LastWriteTime;
				}
			} else lastdt = new DateTime();

			if (logsr != null) {
				if (logsr[curidx] == null) {
					checklog(1);
				}  else {
					logsr[curidx].DiscardBufferedData();
					logsr[curidx].BaseStream.Seek(0, SeekOrigin.Begin);
				}
			}
			logptrs.Clear();
			logptrs.Add((long) 0);		//start of page 0
			lptr = 0;
			getnpage(chktime, 1);
		}
		private void getnpage()
		{
			getnpage(false, 1);
		}

		/// <summary>
		/// l counts the lines already on the current page. From getptrs with loglpp 100, l starts
		/// at 1, so the 100th line sees l = 100, the offset after it is added and l restarts at 1.
		/// </summary>
		private void getnpage(bool chktime, int l)
		{
			// 100000 is cut to the total line count below, so with no newer entry found the target
			// is the last line.
			if (chktime) { if (lineNumber < 0) lineNumber = 100000; }
			else lineNumber = 0;
			string buf;
			int lineidx = 0;
			try {
				while (!logsr[curidx].EndOfStream) {
					buf = logsr[curidx].ReadLine();
					lptr += buf.Length + nllen;

					if (chktime && l < loglpp && findentry(buf, lastdt)) {
						chktime = false;
						// The target is the page count times loglpp plus the position on the page;
						// a page's last line is not tested.
						lineNumber = lineidx * loglpp + l;
					}

					if (l >= loglpp) {
						logptrs.Add((long) lptr);
						lineidx++;
						l = 0;
					}
					l++;
				}
			} catch {}

			if (lineNumber >= 0) {
				int tnum = loglpp * lineidx + l;
				if (lineNumber > tnum) lineNumber = tnum;

				curpage = lineNumber / loglpp;
				if (lineNumber > 0) lineInPage = l;
				else lineInPage = 0;
			}
			try {
				// Shows how many pages are known.
				mainform.lform.lblcurpage.Text = logptrs.Count.ToString();
			} catch { }
		}

		/// <summary>
		/// True only when the second tab field parses as a time strictly later than dt; empty or
		/// malformed lines give false.
		/// </summary>
		private bool findentry(string line, DateTime dt)
		{
			if (line == "") return false;
			String buf = line;
			string[] val;
			val = buf.Split('\t');
			if (val.Length < 2) return false;
			DateTime tmstmp;
			try {
				tmstmp = DateTime.Parse(val[1]);
			} catch { return false; }
			if (tmstmp > dt) return true;
			return false;
		}

		public void LogDebug(int id, string msg)
		{
			if (logLevel >= 4) WriteLog(id, "4", msg);
		}

		public void LogInfo(int id, string msg)
		{
			if (logLevel >= 3) WriteLog(id, "3", msg);
		}

		/// <summary>
		/// For slot 1 the error is shown in a message box before it is written.
		/// </summary>
		public void LogError(int id, string msg)
		{
			if (id == 1)
				MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			WriteLog(id, "1", msg);
		}

		public void LogWarning(int id, string msg)
		{
			if (logLevel >= 2) WriteLog(id, "2", msg);
		}

		/// <summary>
		/// Writes and flushes one line as level, tab, yyyy-MM-dd HH:mm:ss, tab, message, the layout
		/// that checklog, findentry and addlog parse.
		/// </summary>
		public void WriteLog(int idx, string level, string msg)
		{
			if (filelock[idx]) return;
			filelock[idx] = true;
			try {
				// The re-entered call sees ft false and writes on the same thread; a null mform
				// throws here and the catch lets the write go ahead.
				if (mform.InvokeRequired && ft) {
					ft = false;
					filelock[idx] = false;
					bglog(idx, level, msg);
					return;
				}
			} catch { }
			DateTime dt = DateTime.Now;
			string dtf = string.Format("{0:yyyy-MM-dd HH:mm:ss}", dt);
			try {
				// The reader may have left the shared stream mid-file, so writes go to its end.
				logsw[idx].BaseStream.Seek(0, SeekOrigin.End);
				logsw[idx].WriteLine(level + "\t" + dtf + "\t" + msg);
				logsw[idx].Flush();
			} catch { }
			filelock[idx] = false;
		}

		public void addlog(ListView lv, string line)
		{
			if (line == "") return;
			String buf = line;
			string[] val;
			val = buf.Split('\t');
			// Lines with fewer than three tab fields are skipped; an unparseable time leaves the
			// time column empty.
			if (val.Count() < 3) return;
			string tm = "";
			try {
				tm = String.Format("{0:MM-dd HH:mm:ss}", DateTime.Parse(val[1]));
			} catch { }
			ListViewItem lsi = lv.Items.Add("");
			try {
				// Level '3' gives image 3; an empty level field throws and falls back to image 1.
				lsi.ImageIndex = val[0][0] - '0';
			} catch {
				lsi.ImageIndex = 1;
			}

			lsi.SubItems.Add(tm);
			lsi.SubItems.Add(val[2]);
		}

		public string ReadLogLine()
		{
			// Reads from wherever the shared stream stands, possibly the end after fixpos; at the
			// end ReadLine returns null.
			return logsr[curidx].ReadLine();
		}
	}
}
