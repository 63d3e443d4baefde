/*
 * Collects print options from the user into the supplied print object, then prints or previews
 * with them. getparam copies the title, rotation, fit-to-page and merge settings and, when not
 * fitting to the page, parses the ratio field as a percent. Print runs only when the parameters
 * are valid; Preview closes the form in either case.
 */
namespace ProjectMaster {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	public class fprint : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox title;
		private System.Windows.Forms.CheckBox fitpage;
		private System.Windows.Forms.CheckBox rotate;
		private System.Windows.Forms.Button btnpreview;
		private System.Windows.Forms.Button btnprint;
		private System.Windows.Forms.Button close;
		private System.Windows.Forms.CheckBox merge;
		private System.Windows.Forms.TextBox ratio;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private print printer;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.title = new System.Windows.Forms.TextBox();
			this.fitpage = new System.Windows.Forms.CheckBox();
			this.rotate = new System.Windows.Forms.CheckBox();
			this.btnpreview = new System.Windows.Forms.Button();
			this.btnprint = new System.Windows.Forms.Button();
			this.close = new System.Windows.Forms.Button();
			this.merge = new System.Windows.Forms.CheckBox();
			this.ratio = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("PMingLiU", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte) (136)));
			this.label1.Location = new System.Drawing.Point(29, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "Print Title:";
			// 
			// title
			// 
			this.title.BackColor = System.Drawing.Color.Goldenrod;
			this.title.Location = new System.Drawing.Point(99, 25);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(249, 20);
			this.title.TabIndex = 1;
			// 
			// fitpage
			// 
			this.fitpage.AutoSize = true;
			this.fitpage.Location = new System.Drawing.Point(99, 106);
			this.fitpage.Name = "fitpage";
			this.fitpage.Size = new System.Drawing.Size(77, 17);
			this.fitpage.TabIndex = 2;
			this.fitpage.Text = "Fit to Page";
			this.fitpage.UseVisualStyleBackColor = true;
			// 
			// rotate
			// 
			this.rotate.AutoSize = true;
			this.rotate.Location = new System.Drawing.Point(99, 72);
			this.rotate.Name = "rotate";
			this.rotate.Size = new System.Drawing.Size(111, 17);
			this.rotate.TabIndex = 19;
			this.rotate.Text = "Rotate 90 Degree";
			this.rotate.UseVisualStyleBackColor = true;
			// 
			// btnpreview
			// 
			this.btnpreview.BackColor = System.Drawing.Color.Goldenrod;
			this.btnpreview.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnpreview.Location = new System.Drawing.Point(51, 174);
			this.btnpreview.Name = "btnpreview";
			this.btnpreview.Size = new System.Drawing.Size(75, 25);
			this.btnpreview.TabIndex = 20;
			this.btnpreview.Text = "Preview";
			this.btnpreview.UseVisualStyleBackColor = false;
			this.btnpreview.Click += new System.EventHandler(this.btnpreview_Click);
			// 
			// btnprint
			// 
			this.btnprint.BackColor = System.Drawing.Color.Goldenrod;
			this.btnprint.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnprint.Location = new System.Drawing.Point(152, 174);
			this.btnprint.Name = "btnprint";
			this.btnprint.Size = new System.Drawing.Size(75, 25);
			this.btnprint.TabIndex = 21;
			this.btnprint.Text = "Print";
			this.btnprint.UseVisualStyleBackColor = false;
			this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
			// 
			// close
			// 
			this.close.BackColor = System.Drawing.Color.Goldenrod;
			this.close.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.close.Location = new System.Drawing.Point(253, 174);
			this.close.Name = "close";
			this.close.Size = new System.Drawing.Size(75, 25);
			this.close.TabIndex = 22;
			this.close.Text = "Close";
			this.close.UseVisualStyleBackColor = false;
			this.close.Click += new System.EventHandler(this.close_Click);
			// 
			// merge
			// 
			this.merge.AutoSize = true;
			this.merge.Location = new System.Drawing.Point(99, 140);
			this.merge.Name = "merge";
			this.merge.Size = new System.Drawing.Size(128, 17);
			this.merge.TabIndex = 23;
			this.merge.Text = "Merge Graph and List";
			this.merge.UseVisualStyleBackColor = true;
			// 
			// ratio
			// 
			this.ratio.BackColor = System.Drawing.Color.Goldenrod;
			this.ratio.Location = new System.Drawing.Point(99, 49);
			this.ratio.Name = "ratio";
			this.ratio.Size = new System.Drawing.Size(45, 20);
			this.ratio.TabIndex = 25;
			this.ratio.Text = "100";
			this.ratio.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label2.Location = new System.Drawing.Point(55, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 12);
			this.label2.TabIndex = 24;
			this.label2.Text = "Ratio:";
			this.label2.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.label3.Location = new System.Drawing.Point(150, 55);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(114, 12);
			this.label3.TabIndex = 26;
			this.label3.Text = "%  [  value = 20 - 200 ]";
			this.label3.Visible = false;
			// 
			// fprint
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.YellowGreen;
			this.ClientSize = new System.Drawing.Size(378, 230);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ratio);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.merge);
			this.Controls.Add(this.close);
			this.Controls.Add(this.btnprint);
			this.Controls.Add(this.btnpreview);
			this.Controls.Add(this.rotate);
			this.Controls.Add(this.fitpage);
			this.Controls.Add(this.title);
			this.Controls.Add(this.label1);
			this.Name = "fprint";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public fprint(print p) {
			InitializeComponent();
			printer = p;
			// The title box starts with the print object's current title.
			title.Text = p.Title;
		}
		private System.ComponentModel.IContainer components = null;

		private void btnprint_Click(object sender, System.EventArgs e) {
			if (getparam()) {
				printer.Print();
				mainform.log.LogDebug(0, "Print " + title.Text);
				Close();
			}
		}

		private void btnpreview_Click(object sender, System.EventArgs e) {
			if (getparam())
				printer.PrintPreview();
			// Close runs whether or not getparam succeeded.
			Close();
		}

		private void close_Click(object sender, System.EventArgs e) {
			Close();
		}

		private bool getparam() {
			if (rotate.Checked) printer.angle = true;
			else printer.angle = false;
			printer.Title = title.Text;
			printer.FitToPage = fitpage.Checked;
			printer.ppage = merge.Checked;
			// The ratio field is hidden and starts at "100", giving 1.0 unless it is changed.
			if (!printer.FitToPage) {
				try {
					// The percent becomes a factor, e.g. "150" gives 1.5; the allowed range 20 to
					// 200 maps to 0.2 to 2.0.
					double p = Convert.ToDouble(ratio.Text) / 100;
					bool cmp;
					if (p < 0.2 || p > 2.0) cmp = true;
					else cmp = false;
					// The parsed value is stored before the range check, so an out-of-range ratio
					// is still written to printer.
					printer.pratio = p;
					if (cmp) {
						mainform.msgeval("Ratio");
						return false;
					}
				} catch {
					mainform.msgeval("Ratio");
					return false;
				}
			}
			return true;
		}
	}
}
