/*
 * Shows a borderless, topmost splash window with a spinning pie progress and a centred caption.
 * ShowSplashScreen blocks its thread in a message loop. Other threads can call the public methods,
 * because each one re-posts itself to the form's thread with BeginInvoke. A close request is
 * refused unless CloseSplashScreen has set the flag first.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Velnera.Utils;
using System;
using System.Windows.Forms;

namespace SpTools
{
	public class frmSplash : Office2007Form
	{
		private delegate void SplashShowCloseDelegate();

		private delegate void StringParameterDelegate(string Text);

		private delegate void StringParameterWithStatusDelegate(string Text, TypeOfMessage tom);

		private System.ComponentModel.IContainer components;

		private CircularProgress circularProgress1;

		private Label label2;

		/// <summary>
		/// Set only by CloseSplashScreen; while false, SplashForm_FormClosing cancels every close
		/// request.
		/// </summary>
		private bool CloseSplashScreenFlag;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.circularProgress1 = new CircularProgress();
			this.label2 = new Label();
			base.SuspendLayout();
			this.circularProgress1.BackColor = System.Drawing.Color.Transparent;
			this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.circularProgress1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.circularProgress1.Font = new System.Drawing.Font("微软雅黑", 6.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 134);
			this.circularProgress1.Location = new System.Drawing.Point(0, 0);
			this.circularProgress1.Name = "circularProgress1";
			this.circularProgress1.PieBorderLight = System.Drawing.Color.DarkSeaGreen;
			this.circularProgress1.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Pie;
			this.circularProgress1.ProgressColor = System.Drawing.Color.Orange;
			this.circularProgress1.ProgressText = "电小二加载中";
			this.circularProgress1.ProgressTextColor = System.Drawing.Color.Black;
			this.circularProgress1.ProgressTextFormat = "{0}";
			this.circularProgress1.Size = new System.Drawing.Size(226, 226);
			this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.circularProgress1.TabIndex = 1;
			this.circularProgress1.UseWaitCursor = true;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 134);
			this.label2.Location = new System.Drawing.Point(48, 105);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(130, 17);
			this.label2.TabIndex = 4;
			this.label2.Text = "电小二玩命加载中";
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.ClientSize = new System.Drawing.Size(226, 226);
			base.ControlBox = false;
			base.Controls.Add(this.label2);
			base.Controls.Add(this.circularProgress1);
			base.Enabled = false;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmSplash";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmSplash";
			base.TopMost = true;
			base.TransparencyKey = this.BackColor;
			base.FormClosing += new FormClosingEventHandler(this.SplashForm_FormClosing);
			base.Load += new System.EventHandler(this.frmSplash_Load);
			base.Shown += new System.EventHandler(this.frmSplash_Shown);
			base.ResumeLayout(false);
		}

		public frmSplash()
		{
			this.InitializeComponent();
			this.circularProgress1.AnimationSpeed = 30;
			this.circularProgress1.IsRunning = true;
			this.circularProgress1.BackColor = System.Drawing.Color.Transparent;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Text = "     ";
			base.ShowInTaskbar = false;
			this.BackColor = System.Drawing.Color.Gray;
			// The gray back colour is the transparency key, so the background shows through and
			// only the progress and caption appear.
			base.TransparencyKey = this.BackColor;
			// Centres the caption: a 130-wide label on a 226-wide form gives Left = (226 - 130) /
			// 2 = 48.
			this.label2.Left = (base.Width - this.label2.Width) / 2;
		}

		public void ShowSplashScreen()
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new frmSplash.SplashShowCloseDelegate(this.ShowSplashScreen));
				return;
			}
			base.Show();
			// Application.Run starts a message loop on the calling thread and does not return
			// until the form closes.
			System.Windows.Forms.Application.Run(this);
		}

		public void CloseSplashScreen()
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new frmSplash.SplashShowCloseDelegate(this.CloseSplashScreen));
				return;
			}
			this.CloseSplashScreenFlag = true;
			// The form is disabled, and Mono ignores a close request to a disabled form.
			base.Enabled = true;
			base.Close();
		}

		/// <summary>
		/// Shows Text in the caption, centred; from another thread it is queued to the form's own
		/// thread.
		/// </summary>
		public void UpdateStatusText(string Text)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new frmSplash.StringParameterDelegate(this.UpdateStatusText), new object[]
				{
					Text
				});
				return;
			}
			this.label2.Text = Text;
			// AutoSize changes the label's width with the new text, so it is centred again.
			this.label2.Left = (base.Width - this.label2.Width) / 2;
		}

		/// <summary>
		/// Shows Text in the caption, coloured by its type of message.
		/// </summary>
		public void UpdateStatusTextWithStatus(string Text, TypeOfMessage tom)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new frmSplash.StringParameterWithStatusDelegate(this.UpdateStatusTextWithStatus), new object[]
				{
					Text,
					tom
				});
				return;
			}
			// Error gives red, Warning gives dark orange, and any other type gives green.
			this.label2.ForeColor = tom == TypeOfMessage.Error ? System.Drawing.Color.Red : tom == TypeOfMessage.Warning ? System.Drawing.Color.DarkOrange : System.Drawing.Color.Green;
			// This already runs on the form's thread, so UpdateStatusText sets the text directly.
			this.UpdateStatusText(Text);
		}

		private void SplashForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!this.CloseSplashScreenFlag)
			{
				e.Cancel = true;
			}
		}

		private void frmSplash_Load(object sender, EventArgs e)
		{
			base.Visible = false;
			if (GlobalDefines.IsUseDoubleBuffer)
			{
				// Double-buffered painting is switched on only when the global setting asks for
				// it.
				this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
				base.UpdateStyles();
			}
		}

		private void frmSplash_Shown(object sender, EventArgs e)
		{
			base.Visible = true;
		}
	}
}
