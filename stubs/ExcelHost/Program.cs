// Stand-in for ExWinner, that is Excel with the company's add-in loaded, which no machine here has:
// it shows the add-in's login as Excel would, then serves IRemoteObject and prints each row it
// receives as the sheet would take it.
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using ExcelAddIn4Scm;
using Microsoft.Win32;
using RemoteObj;

namespace ExcelHost
{
	public static class Program
	{
		/// <summary>
		/// With three arguments, tenant, user and password sign in with no window unless they fail.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			frmLogin login = args.Length == 3 ? new frmLogin(args[0], args[1], args[2]) : new frmLogin();
			if (login.DialogResult != DialogResult.OK)
			{
				login.ShowDialog();
			}
			Console.WriteLine("login: " + login.DialogResult);
			if (login.DialogResult != DialogResult.OK)
			{
				return;
			}
			string portName = "ExWinner" + Process.GetCurrentProcess().Id;
			IpcChannel channel = new IpcChannel(portName);
			ChannelServices.RegisterChannel(channel, Type.GetType("Mono.Runtime") == null);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(ExWinnerRemoteObject), "ExWinnerRemoteObject.rem", WellKnownObjectMode.Singleton);
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\SuperProduct"))
			{
				key.SetValue("ExWinnerChannel", portName);
			}
			Console.WriteLine("serving ipc://" + portName + "/ExWinnerRemoteObject.rem");
			Application.Run();
		}
	}

	/// <summary>
	/// Prints each row it receives, one line a row, the values separated by tabs.
	/// </summary>
	public class ExWinnerRemoteObject : MarshalByRefObject, IRemoteObject
	{
		public void InsertExWinner(DataTable spData)
		{
			foreach (DataRow row in spData.Rows)
			{
				Console.WriteLine(string.Join("\t", row.ItemArray));
			}
		}
	}
}
