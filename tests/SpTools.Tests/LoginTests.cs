using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ExcelAddIn4Scm;
using Velnera.Common;
using Xunit;

namespace SpTools.Tests
{
	public class LoginTests
	{
		private static UniformLoginUserControl View(frmLogin login)
		{
			return login.Controls.OfType<LoginUserControl2>().Single().uniformLoginUserControl1;
		}

		[Fact]
		public void BackgroundLoginEndsWithOkOnlyForAListedAccount()
		{
			HttpListener service = ScmService.Program.Start("http://127.0.0.1:18686/", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt"));
			try
			{
				Assert.Equal(DialogResult.OK, new frmLogin("demo", "admin", "123456").DialogResult);
				Assert.Equal("demo", View(new frmLogin()).textBoxTenant.Text);

				frmLogin refused = new frmLogin("demo", "admin", "654321");
				Assert.NotEqual(DialogResult.OK, refused.DialogResult);
				Assert.Equal("租户、用户名或密码错误", View(refused).labelMessage.Text);

				frmLogin empty = new frmLogin("demo", "", "123456");
				Assert.NotEqual(DialogResult.OK, empty.DialogResult);
				Assert.Equal("请输入租户、用户名和密码", View(empty).labelMessage.Text);
			}
			finally
			{
				service.Stop();
			}
		}
	}
}
