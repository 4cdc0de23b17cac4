using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Text;
using Syvetix.GSUtils;

namespace GSC.Messenger.Manager
{
	/// <summary>
	/// The client of the GSAPI, the maker's REST service: a route such as "gsc/getads/{pcid}" is
	/// asked for under the service's address and its answer handed back as text. The address is
	/// the application setting "GSAPIUrl".
	/// </summary>
	public static class GSAPIMessenger
	{
		private static string baseUrl;

		/// <summary>The service's address, ending in "/".</summary>
		public static string BaseUrl
		{
			get
			{
				if (baseUrl == null)
					BaseUrl = ConfigurationManager.AppSettings["GSAPIUrl"] ?? "http://127.0.0.1:8731/GSAPI/";
				return baseUrl;
			}
			set { baseUrl = value.EndsWith("/") ? value : value + "/"; }
		}

		/// <summary>The milliseconds a call may take.</summary>
		public static int Timeout = 30000;

		/// <summary>
		/// Asks the service for a route on behalf of a parent company. A fault that the service
		/// answers is thrown as a FaultException with its message; a service that can't be reached
		/// is logged and gives null.
		/// </summary>
		public static string GetResult(int parentCompanyID, string route)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + route.TrimStart('/'));
			request.Method = "GET";
			request.Accept = "application/json";
			request.Timeout = Timeout;
			request.Headers["ParentCompanyID"] = parentCompanyID.ToString();
			try
			{
				using (WebResponse response = request.GetResponse())
					return Read(response);
			}
			catch (WebException ex)
			{
				if (ex.Response != null)
				{
					string fault;
					using (WebResponse response = ex.Response)
						fault = Read(response);
					Logger.WriteToLog(ex, "GSAPI answered " + route + " with a fault: " + fault);
					throw new FaultException(string.IsNullOrEmpty(fault) ? ex.Message : fault);
				}
				Logger.WriteToLog(ex, "GSAPI could not be reached for " + route);
				return null;
			}
		}

		private static string Read(WebResponse response)
		{
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return reader.ReadToEnd();
		}
	}
}
