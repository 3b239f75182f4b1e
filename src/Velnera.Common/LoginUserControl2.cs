using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;

namespace Velnera.Common
{
	/// <summary>
	/// Signs an account in to the SCM service through its DataLayer2, and remembers the tenant and
	/// user name under the registry key it is given.
	/// </summary>
	public class LoginUserControl2 : UserControl
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(LoginUserControl2));

		public UniformLoginUserControl uniformLoginUserControl1;

		private DataLayer2 dataLayer;

		private string registryKey;

		public event EventHandler LoginSuccess;

		public LoginUserControl2()
		{
			this.uniformLoginUserControl1 = new UniformLoginUserControl();
			this.uniformLoginUserControl1.Dock = DockStyle.Fill;
			this.uniformLoginUserControl1.buttonLogin.Click += delegate { this.Login(); };
			base.Controls.Add(this.uniformLoginUserControl1);
		}

		/// <summary>
		/// Keeps the data layer and key, shows the application, and fills the tenant and user name
		/// saved at the last login.
		/// </summary>
		public void Initialize(DataLayer2 dataLayer, string registryKey, bool rememberUser, string defaultTenant, string exeName, string appName, string version, Image appImage, bool showRegister)
		{
			this.dataLayer = dataLayer;
			this.registryKey = registryKey;
			this.uniformLoginUserControl1.labelApp.Text = appName + " " + version;
			this.uniformLoginUserControl1.pictureBoxApp.Image = appImage;
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKey))
			{
				if (key != null)
				{
					this.uniformLoginUserControl1.textBoxTenant.Text = (string)key.GetValue("Tenant", "");
					this.uniformLoginUserControl1.textBoxUserName.Text = (string)key.GetValue("UserName", "");
				}
			}
		}

		/// <summary>
		/// Fills the fields and logs in with no click.
		/// </summary>
		public void LoginBackground(string tenantName, string userName, string password)
		{
			this.uniformLoginUserControl1.textBoxTenant.Text = tenantName;
			this.uniformLoginUserControl1.textBoxUserName.Text = userName;
			this.uniformLoginUserControl1.textBoxPassword.Text = password;
			this.Login();
		}

		private void Login()
		{
			UniformLoginUserControl view = this.uniformLoginUserControl1;
			string tenantName = view.textBoxTenant.Text.Trim();
			string userName = view.textBoxUserName.Text.Trim();
			if (tenantName.Length == 0 || userName.Length == 0 || view.textBoxPassword.Text.Length == 0)
			{
				view.labelMessage.Text = "请输入租户、用户名和密码";
				return;
			}
			try
			{
				if (!this.dataLayer.Login(tenantName, userName, view.textBoxPassword.Text))
				{
					view.labelMessage.Text = "租户、用户名或密码错误";
					return;
				}
			}
			catch (WebException ex)
			{
				log.Error(ex);
				view.labelMessage.Text = "无法连接SCM服务，请稍后再试";
				return;
			}
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(this.registryKey))
			{
				key.SetValue("Tenant", tenantName);
				key.SetValue("UserName", userName);
			}
			view.labelMessage.Text = "";
			if (this.LoginSuccess != null)
			{
				this.LoginSuccess(this, EventArgs.Empty);
			}
		}
	}
}
