/*
 * Gives the user a form to pick a SyncMaster profile and exchanges request and answer files with
 * an external SyncMaster program. The constructor fills the profile list from the profile folder
 * under syncpath and watches the external\done folder. Define starts SyncExec when no process
 * named SyncMaster runs, then writes an empty new.project request. Start remembers the profile and
 * writes an empty <profile>.project request. extcreated handles the .project answers that appear
 * in the done folder and deletes them.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ProjectMaster
{
	public class SyncMaster : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox profile;
		private System.Windows.Forms.Label label8;
		private System.IO.FileSystemWatcher syncwatch;
		private System.Windows.Forms.Button btndefine;
		private System.Windows.Forms.Button btnstart;
		private System.Windows.Forms.Button btnclose;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		/// <summary>
		/// syncdone ends in a backslash, so paths built from it contain a doubled separator.
		/// </summary>
		private string appdata, syncpath, syncdone, profname;

		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private System.ComponentModel.IContainer components = null;

		public SyncMaster()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			appdata	= Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
						"\\SyncMaster";
			syncpath = mainform.getfile(appdata + "\\SyncData");
			syncdone = syncpath + "\\external\\done\\";
			try
			{
				string dir = syncpath + "\\profile";
				DirectoryInfo di = new DirectoryInfo(dir);
				// Entries are bare file names with extensions, shown sorted because Sorted is
				// true.
				foreach(FileInfo file in di.GetFiles())
					profile.Items.Add(file.Name);
				// Watching needs the answer folder, so it starts only when SyncMaster is set up.
				syncwatch.Path = syncdone.Replace('\\', Path.DirectorySeparatorChar);
				syncwatch.Created += new FileSystemEventHandler(extcreated);
				syncwatch.EnableRaisingEvents = true;
			}
			catch
			{
				// Any failure while listing or watching disables Define and Start and leaves only
				// Close working.
				mainform.msge("Cannot find SyncMaster information!");
				btndefine.Enabled = btnstart.Enabled = false;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = 
						new System.ComponentModel.ComponentResourceManager(typeof(SyncMaster));
			this.label4 = new System.Windows.Forms.Label();
			this.profile = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.btndefine = new System.Windows.Forms.Button();
			this.btnstart = new System.Windows.Forms.Button();
			this.btnclose = new System.Windows.Forms.Button();
			this.syncwatch = new System.IO.FileSystemWatcher();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.syncwatch)).BeginInit();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(75, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 13);
			this.label4.TabIndex = 66;
			this.label4.Text = "Profile:";
			// 
			// profile
			// 
			this.profile.BackColor = System.Drawing.Color.LightYellow;
			this.profile.FormattingEnabled = true;
			this.profile.Location = new System.Drawing.Point(125, 42);
			this.profile.Name = "profile";
			this.profile.Size = new System.Drawing.Size(141, 21);
			this.profile.Sorted = true;
			this.profile.TabIndex = 65;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Image = global::ProjectMaster.Properties.Resources.syncmasterx;
			this.label8.Location = new System.Drawing.Point(8, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 25);
			this.label8.TabIndex = 83;
			// 
			// btndefine
			// 
			this.btndefine.BackColor = System.Drawing.Color.LightYellow;
			this.btndefine.Location = new System.Drawing.Point(42, 92);
			this.btndefine.Name = "btndefine";
			this.btndefine.Size = new System.Drawing.Size(75, 25);
			this.btndefine.TabIndex = 84;
			this.btndefine.Text = "Define";
			this.btndefine.UseVisualStyleBackColor = false;
			this.btndefine.Click += new System.EventHandler(this.btndefine_Click);
			// 
			// btnstart
			// 
			this.btnstart.BackColor = System.Drawing.Color.LightYellow;
			this.btnstart.Location = new System.Drawing.Point(139, 92);
			this.btnstart.Name = "btnstart";
			this.btnstart.Size = new System.Drawing.Size(75, 25);
			this.btnstart.TabIndex = 85;
			this.btnstart.Text = "Start";
			this.btnstart.UseVisualStyleBackColor = false;
			this.btnstart.Click += new System.EventHandler(this.btnstart_Click);
			// 
			// btnclose
			// 
			this.btnclose.BackColor = System.Drawing.Color.LightYellow;
			this.btnclose.Location = new System.Drawing.Point(239, 92);
			this.btnclose.Name = "btnclose";
			this.btnclose.Size = new System.Drawing.Size(75, 25);
			this.btnclose.TabIndex = 86;
			this.btnclose.Text = "Close";
			this.btnclose.UseVisualStyleBackColor = false;
			this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
			// 
			// syncwatch
			// 
			this.syncwatch.EnableRaisingEvents = true;
			this.syncwatch.SynchronizingObject = this;
			// 
			// SyncMaster
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Goldenrod;
			this.ClientSize = new System.Drawing.Size(350, 141);
			this.ControlBox = false;
			this.Controls.Add(this.btnclose);
			this.Controls.Add(this.btnstart);
			this.Controls.Add(this.btndefine);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.profile);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SyncMaster";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.syncwatch)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void btndefine_Click(object sender, EventArgs e)
		{
			bool run = false;

			foreach(System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
			{
				// Only an exact, case-sensitive name match counts as running.
				if(p.ProcessName.CompareTo("SyncMaster") == 0) 
				{
					run = true;
					break;
				}
			}
			if (!run)
			{
				try
				{
					string s = mainform.getfile(appdata + "\\SyncExec");
					System.Diagnostics.Process.Start(mainform.getfile(appdata + "\\SyncExec"));
				}
				catch
				{
					mainform.msge("Failed to start SyncMaster!");
				}
			}
			string prfiln = syncpath + "\\external\\new.project";
			try
			{
				// A failed delete is ignored so that savefile below still writes the request.
				File.Delete(prfiln);
			}
			catch{}
			mainform.savefile(prfiln, "");
			mainform.log.LogInfo(0, "Define !SyncMaster " + profile.Text + " profile");
		}

		private void btnstart_Click(object sender, EventArgs e)
		{
			// With an empty box nothing is written, and profname keeps its earlier value.
			if (profile.Text == "") return;
			profname = profile.Text;
			mainform.savefile(syncpath  + "\\external\\" + profile.Text + ".project", "");
			mainform.log.LogInfo(0, "Start !SyncMaster " + profname + " transfer");
		}

		private void btnclose_Click(object sender, EventArgs e)
		{
			// Clears mainform's eform reference before the form closes.
			mainform.eform = null;
			Close();
		}

		/// <summary>
		/// Runs on the form's thread because SynchronizingObject is this form, and it scans the
		/// whole folder, so a single event can handle several answers.
		/// </summary>
		private void extcreated(object sender, FileSystemEventArgs e)
		{
			DirectoryInfo di	= new DirectoryInfo(syncdone);
			foreach(FileInfo file in di.GetFiles())
			{
				// Skips names without ".project" and names that begin with it, such as ".project"
				// itself.
				if(file.Name.IndexOf(".project") <= 0) continue;
				if(file.Name == "new.project")
				{
					profile.Text = mainform.getfile(syncdone + "\\" + file.Name);
				}
				else
				{
					try
					{
						// Uses profname from the last Start, and any error from the message is
						// swallowed.
						mainform.msgi(profname + " Profile Transfer is scheduled!");
					}
					catch{}
				}
				File.Delete(syncdone + "\\" + file.Name); 
				this.BringToFront();
			}
		}
	}
}
