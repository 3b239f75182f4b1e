using DevComponents.DotNetBar;
using log4net;
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SpTools
{
	/// <summary>
	/// The main window: lists the parts of a DataSet XML file, and sends the selected ones to
	/// ExWinner, or to the Flash page through WinnerServer when ExWinner does not take them.
	/// </summary>
	public class frmProduct : Office2007Form
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(frmProduct));

		private Panel panelTop;

		private Button btnAdd;

		private DataGridView dgvProduct;

		private WinnerServer _winnerServer;

		private void InitializeComponent()
		{
			this.panelTop = new Panel();
			this.btnAdd = new Button();
			this.dgvProduct = new DataGridView();
			((System.ComponentModel.ISupportInitialize)this.dgvProduct).BeginInit();
			this.panelTop.SuspendLayout();
			base.SuspendLayout();
			this.panelTop.Controls.Add(this.btnAdd);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(784, 40);
			this.btnAdd.Image = Properties.Resources.shopping_16;
			this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAdd.Location = new System.Drawing.Point(8, 6);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(100, 28);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "添加元件";
			this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.dgvProduct.AllowUserToAddRows = false;
			this.dgvProduct.AllowUserToDeleteRows = false;
			this.dgvProduct.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvProduct.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvProduct.Name = "dgvProduct";
			this.dgvProduct.ReadOnly = true;
			this.dgvProduct.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvProduct.TabIndex = 1;
			base.ClientSize = new System.Drawing.Size(784, 461);
			base.Controls.Add(this.dgvProduct);
			base.Controls.Add(this.panelTop);
			base.Name = "frmProduct";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			// Program finds the running copy by this title.
			this.Text = "     ";
			base.Load += new System.EventHandler(this.frmProduct_Load);
			base.Shown += new System.EventHandler(this.frmProduct_Shown);
			base.FormClosed += new FormClosedEventHandler(this.frmProduct_FormClosed);
			((System.ComponentModel.ISupportInitialize)this.dgvProduct).EndInit();
			this.panelTop.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the splash on its own thread and reads the parts from Args[0], or from products.xml
		/// beside the program.
		/// </summary>
		public frmProduct(string[] Args)
		{
			Thread splashThread = new Thread(SplashScreen.ShowSplashScreen);
			splashThread.SetApartmentState(ApartmentState.STA);
			splashThread.IsBackground = true;
			splashThread.Start();
			this.InitializeComponent();
			SplashScreen.UpdateStatusText("正在读取元件列表");
			DataSet products = new DataSet();
			products.ReadXml(Args.Length > 0 ? Args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "products.xml"));
			this.dgvProduct.DataSource = products.Tables[0];
			SplashScreen.UpdateStatusTextWithStatus("已读取" + products.Tables[0].Rows.Count + "个元件", TypeOfMessage.Success);
		}

		/// <summary>
		/// Disposes the server held, if any, and starts a new one.
		/// </summary>
		public void InitWinnerServer()
		{
			if (this._winnerServer != null)
			{
				this._winnerServer.Dispose();
			}
			this._winnerServer = new WinnerServer();
		}

		private void frmProduct_Load(object sender, EventArgs e)
		{
			SplashScreen.UpdateStatusText("正在启动天下选型服务");
			this.InitWinnerServer();
		}

		private void frmProduct_Shown(object sender, EventArgs e)
		{
			SplashScreen.CloseSplashScreen();
			base.Activate();
		}

		/// <summary>
		/// The server's listener threads are foreground threads: the process ends only once it is
		/// disposed.
		/// </summary>
		private void frmProduct_FormClosed(object sender, FormClosedEventArgs e)
		{
			this._winnerServer.Dispose();
		}

		/// <summary>
		/// Sends the selected rows to ExWinner; when it does not take them, they go as XML to the Flash
		/// page.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			DataTable spData = ((DataTable)this.dgvProduct.DataSource).Clone();
			foreach (DataGridViewRow row in this.dgvProduct.Rows)
			{
				if (row.Selected)
				{
					spData.ImportRow(((DataRowView)row.DataBoundItem).Row);
				}
			}
			bool inserted = false;
			try
			{
				inserted = new Remoted().InsertExWinner(spData);
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
			if (!inserted)
			{
				StringWriter xml = new StringWriter();
				spData.WriteXml(xml);
				this._winnerServer.Send(this, xml.ToString());
			}
		}
	}
}
