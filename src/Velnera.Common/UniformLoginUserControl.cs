using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velnera.Common
{
	/// <summary>
	/// The login view: the application's image, name and version, the account fields, the 登录 button,
	/// a message line and the 取消 link, which cancels the dialog it sits in.
	/// </summary>
	public class UniformLoginUserControl : UserControl
	{
		public PictureBox pictureBoxApp;

		public Label labelApp;

		public TextBox textBoxTenant;

		public TextBox textBoxUserName;

		public TextBox textBoxPassword;

		public Button buttonLogin;

		public Label labelMessage;

		public LinkLabel linkLabelCancel;

		public UniformLoginUserControl()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pictureBoxApp = new PictureBox();
			this.labelApp = new Label();
			this.textBoxTenant = new TextBox();
			this.textBoxUserName = new TextBox();
			this.textBoxPassword = new TextBox();
			this.buttonLogin = new Button();
			this.labelMessage = new Label();
			this.linkLabelCancel = new LinkLabel();
			base.SuspendLayout();
			this.pictureBoxApp.Location = new Point(20, 16);
			this.pictureBoxApp.Size = new Size(48, 48);
			this.pictureBoxApp.SizeMode = PictureBoxSizeMode.Zoom;
			this.labelApp.Location = new Point(80, 30);
			this.labelApp.Size = new Size(260, 20);
			this.AddField("租户：", this.textBoxTenant, 80);
			this.AddField("用户名：", this.textBoxUserName, 112);
			this.AddField("密码：", this.textBoxPassword, 144);
			this.textBoxPassword.UseSystemPasswordChar = true;
			this.buttonLogin.Location = new Point(100, 180);
			this.buttonLogin.Size = new Size(90, 28);
			this.buttonLogin.Text = "登录";
			this.linkLabelCancel.Location = new Point(210, 186);
			this.linkLabelCancel.Size = new Size(60, 20);
			this.linkLabelCancel.Text = "取消";
			this.linkLabelCancel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelCancel_LinkClicked);
			this.labelMessage.ForeColor = Color.Red;
			this.labelMessage.Location = new Point(20, 218);
			this.labelMessage.Size = new Size(320, 20);
			base.Controls.AddRange(new Control[] { this.pictureBoxApp, this.labelApp, this.buttonLogin, this.linkLabelCancel, this.labelMessage });
			base.Size = new Size(360, 250);
			base.ResumeLayout(false);
		}

		private void AddField(string caption, TextBox textBox, int top)
		{
			base.Controls.Add(new Label { Text = caption, Location = new Point(20, top + 3), Size = new Size(70, 20) });
			textBox.Location = new Point(100, top);
			textBox.Size = new Size(220, 23);
			base.Controls.Add(textBox);
		}

		private void linkLabelCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Form form = base.FindForm();
			if (form != null)
			{
				form.DialogResult = DialogResult.Cancel;
			}
		}
	}
}
