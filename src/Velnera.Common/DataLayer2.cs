using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using Velnera.Utils;

namespace Velnera.Common
{
	/// <summary>
	/// The client's way to the SCM service: one instance a process.
	/// </summary>
	public class DataLayer2
	{
		private static DataLayer2 instance;

		private readonly string address;

		private readonly GlobalDefines.SoftwareSubmitFrom submitFrom;

		private DataLayer2(string address, GlobalDefines.SoftwareSubmitFrom submitFrom)
		{
			this.address = address;
			this.submitFrom = submitFrom;
		}

		/// <summary>
		/// Only the first call creates the instance; an empty address means the appSettings value
		/// ScmServiceUrl of the running program's config.
		/// </summary>
		public static DataLayer2 getInstance(bool isClient, string address, GlobalDefines.SoftwareSubmitFrom submitFrom, string clientVersion)
		{
			lock (typeof(DataLayer2))
			{
				if (instance == null)
				{
					instance = new DataLayer2(string.IsNullOrEmpty(address) ? ConfigurationManager.AppSettings["ScmServiceUrl"] : address, submitFrom);
				}
				return instance;
			}
		}

		/// <summary>
		/// Posts the account to the service's login address and returns whether it was accepted; an
		/// unreachable service throws WebException.
		/// </summary>
		public bool Login(string tenantName, string userName, string password)
		{
			using (WebClient client = new WebClient())
			{
				NameValueCollection values = new NameValueCollection();
				values["tenant"] = tenantName;
				values["user"] = userName;
				values["password"] = password;
				values["submitFrom"] = this.submitFrom.ToString();
				return Encoding.UTF8.GetString(client.UploadValues(this.address, values)) == "OK";
			}
		}
	}
}
