// Stand-in for the SCM service, the sign-in server that the add-in's login asks and that no machine
// here has: it listens on loopback at ListenUrl and accepts a login whose tenant, user and password
// match a line of accounts.txt (tab-separated) beside it.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace ScmService
{
	public static class Program
	{
		private static void Main()
		{
			string prefix = ConfigurationManager.AppSettings["ListenUrl"];
			Start(prefix, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt"));
			Console.WriteLine("SCM service stand-in listening on " + prefix);
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// Serves on a background thread until the returned listener is stopped; accounts are read
		/// anew for each login, which is answered OK or DENIED.
		/// </summary>
		public static HttpListener Start(string prefix, string accountsFile)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			new Thread(delegate ()
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = listener.GetContext();
						string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
						var form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
						string account = form["tenant"] + "\t" + form["user"] + "\t" + form["password"];
						bool accepted = File.ReadAllLines(accountsFile).Contains(account);
						Console.WriteLine("login {0}/{1} from {2}: {3}", form["tenant"], form["user"], form["submitFrom"], accepted ? "OK" : "DENIED");
						byte[] reply = Encoding.UTF8.GetBytes(accepted ? "OK" : "DENIED");
						context.Response.OutputStream.Write(reply, 0, reply.Length);
						context.Response.Close();
					}
				}
				catch (Exception) when (!listener.IsListening)
				{
				}
			}) { IsBackground = true }.Start();
			return listener;
		}
	}
}
