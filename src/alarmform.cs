/*
 * Shows an always-on-top alarm window for a schedule entry and keeps sounding until the user
 * presses Stop. The constructor either loops the entry's media file through a Windows Media Player
 * instance shared by every alarm window, or starts a worker thread that beeps a built-in tune. A
 * one-second timer raises alarmevent, which is marshalled to the UI thread to refresh the clock
 * and status text. Closing the form stops the timer, the player and the beep thread, and clears
 * mainform.almform.
 */
namespace ProjectMaster {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Timers;
	using WMPLib;
	
	public class alarmform : System.Windows.Forms.Form {
		private System.Windows.Forms.TextBox curtime;
		private System.Windows.Forms.TextBox totaltime;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Label status;
		private System.Windows.Forms.TextBox msg;

		[DllImport("kernel32.dll")]
		private static extern int Beep(
			int dwFreq, // sound frequency
			int dwDuration // sound duration
		);

		/// <summary>
		/// Each value is a note frequency in hertz for Beep; the tune below uses these same numbers
		/// directly.
		/// </summary>
		public enum Music {
			Do = 523,
			Re = 587,
			Mi = 659,
			Fa = 698,
			So = 784,
			La = 880,
			Ti = 988,
			Do2 = 1046
		};

		public delegate void alarmupdatetype();
		public event alarmupdatetype alarmevent;

		System.TimeSpan tickts = new System.TimeSpan(0, 0, 1);
		/// <summary>
		/// Static, so one player is created on first use and reused by later alarm windows.
		/// </summary>
		static WindowsMediaPlayer wmp;
		System.Timers.Timer udtimer;
		private int counter = 0;

		System.DateTime now = System.DateTime.Now;
		System.DateTime ttime;
		System.Threading.Thread beepproc;

		volatile bool closed = false;
		/// <summary>
		/// Volatile fields are read by the timer and beep threads as well as the UI thread.
		/// </summary>
		volatile mainform.sched cursched;

		/// <summary>
		/// Parallel to durs: entry i is played at mtune[i] Hz for durs[i] ms, so both arrays must
		/// keep the same length (42 each).
		/// </summary>
		int[] mtune ={523, 523, 784, 784, 880, 880, 784,
					698, 698, 659, 659, 587, 587, 523,
					784, 784, 698, 698, 659, 659, 587,
					784, 784, 698, 698, 659, 659, 587,
					523, 523, 784, 784, 880, 880, 784,
					698, 698, 659, 659, 587, 587, 523};

		int[] durs = {300, 300, 300, 300, 300, 300, 600,
				300, 300, 300, 300, 300, 300, 600,
				300, 300, 300, 300, 300, 300, 600,
				300, 300, 300, 300, 300, 300, 600,
				300, 300, 300, 300, 300, 300, 600,
				300, 300, 300, 300, 300, 300, 600};

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public alarmform(mainform.sched s) {
			string fn;

			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			fn = s.mtemp;
			udtimer = new System.Timers.Timer();
			cursched = s;
			msg.Text = s.whom.ToString();

			// An empty media path selects the default beep tune instead of the player.
			if (fn != "") {
				if (wmp == null)
					wmp = new WindowsMediaPlayerClass();
				wmp.URL = fn;
				// Loop mode keeps the file repeating until the form closes the player.
				wmp.settings.setMode("loop", true);
				try {
					wmp.controls.play();
				} catch (Exception ex) {
					mainform.msge(ex.Message + "Need Wav format!");
				}
			}
			else {
				beepproc = new Thread(playdefault);
				status.Text = "Playing Default Beep...";
				beepproc.Start();
			}

			// Handlers are wired before the timer starts, so the first tick already has a target.
			alarmevent += new alarmupdatetype(alarmupdate);
			ttime = new System.DateTime(1990, 1, 1, 0, 0, 0);
			udtimer.Elapsed += new ElapsedEventHandler(schedelapsed);
			udtimer.Interval = tickts.TotalMilliseconds;
			udtimer.Enabled = true;
			// Fills the fields at once instead of leaving them blank until the first one-second
			// tick.
			alarmupdate();
		}
		private void alarmupdate() {
			System.DateTime dt = System.DateTime.Now;

			curtime.Text = String.Format("{0:HH:mm:ss}", dt);
			// Shows time since the schedule's dt, offset by its fts value.
			totaltime.Text = String.Format("{0:HH:mm:ss}", 
							dt - cursched.dt + cursched.fts);
			if (wmp != null)
				status.Text = wmp.status.ToString() + " ...";
		}
		/// <summary>
		/// The timer fires on a worker thread, so the update is marshalled to the UI thread; a
		/// failed Invoke, such as a tick that comes as the window closes, is ignored.
		/// </summary>
		private void schedelapsed(Object source, ElapsedEventArgs e) {
			if (counter >= 0) {
				counter++;
				try {
					this.Invoke(alarmevent, null);
				} catch {;}
			}
		}
		private void ok_Click(object sender, System.EventArgs e) {
			Close();
		}
		private void alarmform_FormClosed(object sender, FormClosedEventArgs e) {
			udtimer.Dispose();
			if (wmp != null) wmp.close();
			if (beepproc != null) {
				// The flag is set before Abort so the beep loop's condition also ends it.
				closed = true;
				beepproc.Abort();
			}
			// Clears the main form's reference so it can open a new alarm window.
			mainform.almform = null;
		}

		private void playdefault() {
			int i = 0, len = mtune.Length;

			// Cycles through the tune, wrapping i to 0 at the end; each Beep call blocks for its
			// duration.
			while (!closed) {
				if (i >= len) i = 0;
				Beep(mtune[i], durs[i]);
				i++;
			}
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.curtime = new System.Windows.Forms.TextBox();
			this.totaltime = new System.Windows.Forms.TextBox();
			this.ok = new System.Windows.Forms.Button();
			this.status = new System.Windows.Forms.Label();
			this.msg = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// curtime
			// 
			this.curtime.BackColor = System.Drawing.Color.OliveDrab;
			this.curtime.Font = new System.Drawing.Font("PMingLiU", 26.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte)(136)));
			this.curtime.ForeColor = System.Drawing.SystemColors.Window;
			this.curtime.Location = new System.Drawing.Point(24, 104);
			this.curtime.Name = "curtime";
			this.curtime.Size = new System.Drawing.Size(128, 49);
			this.curtime.TabIndex = 2;
			this.curtime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// totaltime
			// 
			this.totaltime.BackColor = System.Drawing.Color.OliveDrab;
			this.totaltime.Font = new System.Drawing.Font("PMingLiU", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte)(136)));
			this.totaltime.ForeColor = System.Drawing.SystemColors.Window;
			this.totaltime.Location = new System.Drawing.Point(183, 104);
			this.totaltime.Name = "totaltime";
			this.totaltime.Size = new System.Drawing.Size(68, 27);
			this.totaltime.TabIndex = 1;
			this.totaltime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.Color.OliveDrab;
			this.ok.Font = new System.Drawing.Font("PMingLiU", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte)(136)));
			this.ok.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ok.Location = new System.Drawing.Point(195, 140);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(46, 33);
			this.ok.TabIndex = 0;
			this.ok.Text = "Stop";
			this.ok.UseVisualStyleBackColor = false;
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// status
			// 
			this.status.AutoSize = true;
			this.status.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.status.Location = new System.Drawing.Point(27, 22);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(0, 13);
			this.status.TabIndex = 3;
			// 
			// msg
			// 
			this.msg.BackColor = System.Drawing.Color.OliveDrab;
			this.msg.Font = new System.Drawing.Font("PMingLiU", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte)(136)));
			this.msg.ForeColor = System.Drawing.SystemColors.Window;
			this.msg.Location = new System.Drawing.Point(24, 52);
			this.msg.Name = "msg";
			this.msg.Size = new System.Drawing.Size(227, 27);
			this.msg.TabIndex = 4;
			this.msg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// alarmform
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Goldenrod;
			this.ClientSize = new System.Drawing.Size(274, 189);
			this.ControlBox = false;
			this.Controls.Add(this.msg);
			this.Controls.Add(this.status);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.totaltime);
			this.Controls.Add(this.curtime);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Location = new System.Drawing.Point(1000, 800);
			this.Name = "alarmform";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.alarmform_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
