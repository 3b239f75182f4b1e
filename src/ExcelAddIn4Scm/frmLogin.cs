/*
 * A login dialog that hosts a LoginUserControl2 and reports a successful sign-in as
 * DialogResult.OK. Each constructor builds the designer layout and reads the file version of
 * ExWinner.dll from the application base directory. It then initialises the control with the data
 * layer and application settings and subscribes to its LoginSuccess event. The three-argument
 * constructor also starts a background login with the given credentials. A close request from the
 * title bar is intercepted, and the dialog result then depends on the text of the control's cancel
 * link.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Diagnostics;
using System.IO;
using log4net;

namespace ExcelAddIn4Scm
{
	/// 
	/// Summary description for frmLogin.
	/// 
	
	public class frmLogin : DevComponents.DotNetBar.Office2007Form
	{
		private System.ComponentModel.IContainer components;	   
        private Velnera.Common.LoginUserControl2 loginUserControl2;
        static readonly ILog log = LogManager.GetLogger(typeof(frmLogin));
        Velnera.Common.DataLayer2 m_DataLayer = Velnera.Common.DataLayer2.getInstance(true, "", Velnera.Utils.GlobalDefines.SoftwareSubmitFrom.SCM客户端, "");
        
        public frmLogin()
		{
            InitializeComponent();
            // Any failure reading the version or initialising the control is logged and swallowed,
            // so the form still opens, possibly with no LoginSuccess handler attached.
            try
            {
                System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExWinner.dll"));
                
                loginUserControl2.Initialize(m_DataLayer, ScmClient.Components.GlobalDefine.c_RegistryKey, true, "", "", ScmClient.Components.GlobalDefine.Application_Name, version.FileVersion, ScmClient.Components.GlobalDefine.Application_Image, false);
                loginUserControl2.LoginSuccess += new EventHandler(loginUserControl2_LoginSuccess);
            }
            catch (System.Exception exp)
            {
                log.Error(exp);
            }
		}

        void loginUserControl2_LoginSuccess(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it, so ShowDialog returns OK to
            // the caller.
            this.DialogResult = DialogResult.OK;
        }

        public frmLogin(string tenantName, string userName, string password)
        {
            InitializeComponent();
            System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExWinner.dll"));
            // Unlike the parameterless constructor, this one passes Application_ExeName and has no
            // try/catch, so a missing ExWinner.dll or an initialisation failure throws to the
            // caller.
            loginUserControl2.Initialize(m_DataLayer, ScmClient.Components.GlobalDefine.c_RegistryKey, true, "", ScmClient.Components.GlobalDefine.Application_ExeName,
                ScmClient.Components.GlobalDefine.Application_Name, version.FileVersion, ScmClient.Components.GlobalDefine.Application_Image, false);
            loginUserControl2.LoginSuccess += new EventHandler(loginUserControl2_LoginSuccess);
            // The handler is attached before this call so that a success raised during the
            // background login still reaches it.
            loginUserControl2.LoginBackground(tenantName, userName, password);
        }
		#region 关闭窗口内存释放

		protected override void WndProc(ref Message msg)
		{
			// 0x112 is WM_SYSCOMMAND and 0xf060 is SC_CLOSE, the close command sent by the title
			// bar button, the system menu or Alt+F4.
			if(msg.Msg==0x112 && (int)msg.WParam==0xf060)
			{
                // Cancel is set only while the link reads "取消"; otherwise Close keeps the current
                // DialogResult, and the return skips the default close handling.
                if (loginUserControl2.uniformLoginUserControl1.linkLabelCancel.Text == "取消")
                    this.DialogResult = DialogResult.Cancel;
				this.Close();
				return;
			}
			base.WndProc (ref msg);
		}

		/// 
		/// Clean up any resources being used.
		/// 
		protected override void Dispose( bool disposing )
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
		#endregion
		#region Windows Form Designer generated code
		/// 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// 
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.loginUserControl2 = new Velnera.Common.LoginUserControl2();
            this.SuspendLayout();
            // 
            // loginUserControl2
            // 
            resources.ApplyResources(this.loginUserControl2, "loginUserControl2");
            this.loginUserControl2.Name = "loginUserControl2";
            // 
            // frmLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.loginUserControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
