using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ExcelHost;
using Microsoft.Win32;
using SpTools;
using Xunit;

// WinnerServer binds the fixed ports 843 and 18585.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpTools.Tests
{
	public class SpToolsTests
	{
		private static string ReadToZero(NetworkStream stream)
		{
			MemoryStream bytes = new MemoryStream();
			for (int b = stream.ReadByte(); b > 0; b = stream.ReadByte())
			{
				bytes.WriteByte((byte)b);
			}
			return Encoding.UTF8.GetString(bytes.ToArray());
		}

		private static void SetExWinnerChannel(string portName)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\SuperProduct"))
			{
				if (portName == null)
				{
					key.DeleteValue("ExWinnerChannel", false);
				}
				else
				{
					key.SetValue("ExWinnerChannel", portName);
				}
			}
		}

		[Fact]
		public void AddSendsTheSelectedRowsToTheFlashPageAndClosingFreesThePort()
		{
			SetExWinnerChannel(null);
			string parts = Path.GetTempFileName();
			File.WriteAllText(parts, "<Parts><Part><型号>A1</型号></Part><Part><型号>B2</型号></Part><Part><型号>C3</型号></Part></Parts>");
			frmProduct form = null;
			ManualResetEvent shown = new ManualResetEvent(false);
			Thread ui = new Thread(delegate ()
			{
				form = new frmProduct(new[] { parts });
				form.Shown += delegate { shown.Set(); };
				Application.Run(form);
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(shown.WaitOne(30000));
			Button add = form.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single();
			using (TcpClient flash = new TcpClient("127.0.0.1", 18585))
			{
				// The server takes the client on its own accept thread.
				Thread.Sleep(1000);
				form.Invoke((MethodInvoker)delegate
				{
					DataGridView grid = form.Controls.OfType<DataGridView>().Single();
					grid.ClearSelection();
					grid.Rows[0].Selected = true;
					grid.Rows[2].Selected = true;
					add.PerformClick();
				});
				DataSet sent = new DataSet();
				sent.ReadXml(new StringReader(ReadToZero(flash.GetStream())));
				Assert.Equal(new[] { "A1", "C3" }, sent.Tables["Part"].Rows.Cast<DataRow>().Select(row => (string)row["型号"]));
			}
			// Once the page has left, Add asks for it again instead of writing to the closed socket.
			Thread.Sleep(500);
			IAsyncResult clicked = form.BeginInvoke((MethodInvoker)add.PerformClick);
			Form box = null;
			for (int i = 0; i < 50 && box == null; i++)
			{
				Thread.Sleep(200);
				form.Invoke((MethodInvoker)delegate { box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Text == "提示"); });
			}
			Assert.NotNull(box);
			box.Invoke((MethodInvoker)box.Close);
			form.EndInvoke(clicked);
			form.Invoke((MethodInvoker)form.Close);
			Assert.True(ui.Join(10000));
			TcpListener listener = new TcpListener(IPAddress.Loopback, 18585);
			listener.Start();
			listener.Stop();
		}

		[Fact]
		public void PolicyRequestOn843IsAnsweredWithThePolicyForTheBridgePort()
		{
			WinnerServer server = new WinnerServer();
			try
			{
				using (TcpClient client = new TcpClient("127.0.0.1", 843))
				{
					byte[] request = Encoding.UTF8.GetBytes("<POLICY-FILE-REQUEST/>\0");
					client.GetStream().Write(request, 0, request.Length);
					Assert.Contains("<allow-access-from domain=\"*\" to-ports=\"18585\" />", ReadToZero(client.GetStream()));
				}
			}
			finally
			{
				server.Dispose();
			}
		}

		[Fact]
		public void SplashClosesWhenAskedBeforeItIsUpAndShowsStatusInItsCaption()
		{
			Thread thread = new Thread(SplashScreen.ShowSplashScreen);
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			SplashScreen.CloseSplashScreen();
			Assert.True(thread.Join(10000));

			using (frmSplash splash = new frmSplash())
			{
				splash.UpdateStatusTextWithStatus("读取失败", TypeOfMessage.Error);
				Label caption = splash.Controls.OfType<Label>().Single();
				Assert.Equal("读取失败", caption.Text);
				Assert.Equal(Color.Red, caption.ForeColor);
				splash.Show();
				splash.Enabled = true;
				splash.Close();
				Assert.False(splash.IsDisposed);
				splash.CloseSplashScreen();
				Assert.True(splash.IsDisposed);
			}
		}

		[Fact]
		public void RemotedReachesTheServedObjectOnlyWhenExWinnerLeftItsChannel()
		{
			string portName = "ExWinnerTest" + System.Diagnostics.Process.GetCurrentProcess().Id;
			IpcChannel channel = new IpcChannel(portName);
			ChannelServices.RegisterChannel(channel, false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(ExWinnerRemoteObject), "ExWinnerRemoteObject.rem", WellKnownObjectMode.Singleton);
			DataTable parts = new DataTable("Part");
			parts.Columns.Add("型号");
			parts.Columns.Add("封装");
			parts.Rows.Add("NE555DR", "SOIC-8");
			parts.Rows.Add("1N4148W", "SOD-123");
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try
			{
				SetExWinnerChannel(portName);
				Assert.True(new Remoted().InsertExWinner(parts));
				Assert.Equal("NE555DR\tSOIC-8" + Environment.NewLine + "1N4148W\tSOD-123" + Environment.NewLine, printed.ToString());
				SetExWinnerChannel(null);
				Assert.False(new Remoted().InsertExWinner(parts));
			}
			finally
			{
				Console.SetOut(console);
				SetExWinnerChannel(null);
				ChannelServices.UnregisterChannel(channel);
			}
		}
	}
}
