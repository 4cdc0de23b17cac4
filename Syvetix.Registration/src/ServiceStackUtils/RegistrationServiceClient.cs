using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Syvetix.Registration.ServiceModels.CloudModels.ProductRegistration;

namespace Syvetix.Registration.ServiceStackUtils.Clients
{
	/// <summary>
	/// The client of the registration service (a ServiceStack JSON service at the address the config names:
	/// GSClientSecurityCommon.ServiceAddresses.RegistrationService). The registration key is the client's credential:
	/// it signs in with it (auth/credentials) and then asks on that session. A refusal comes back as a
	/// WebServiceException carrying the service's message ("Invalid UserName or Password" for a key it doesn't accept).
	/// </summary>
	public class RegistrationServiceClient
	{
		private readonly string registrationKey;
		private readonly CookieContainer session = new CookieContainer();
		private bool signedIn;

		public RegistrationServiceClient(string regkey)
		{
			registrationKey = regkey;
			BaseUri = GSClientSecurityCommon.ServiceAddresses.RegistrationService;
		}

		public string BaseUri { get; set; }

		public CompanyRegistrationInformation Post(CompanyRegistrationInformationRequest request)
		{
			if (!signedIn)
			{
				Send("auth/credentials", new { provider = "credentials", UserName = registrationKey, Password = registrationKey });
				signedIn = true;
			}
			return Send("json/reply/" + typeof(CompanyRegistrationInformationRequest).Name, request).ToObject<CompanyRegistrationInformation>();
		}

		private JObject Send(string path, object body)
		{
			var web = (HttpWebRequest)WebRequest.Create(BaseUri.TrimEnd('/') + "/" + path);
			web.Method = "POST";
			web.ContentType = "application/json";
			web.Accept = "application/json";
			web.CookieContainer = session;
			byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
			using (Stream stream = web.GetRequestStream())
				stream.Write(bytes, 0, bytes.Length);

			HttpStatusCode status;
			string text;
			try
			{
				using (var response = (HttpWebResponse)web.GetResponse())
				{
					status = response.StatusCode;
					text = new StreamReader(response.GetResponseStream()).ReadToEnd();
				}
			}
			catch (WebException ex)
			{
				var response = ex.Response as HttpWebResponse;
				if (response == null)
					throw;
				status = response.StatusCode;
				text = new StreamReader(response.GetResponseStream()).ReadToEnd();
			}

			JObject answer = null;
			try
			{
				answer = JObject.Parse(text);
			}
			catch (JsonReaderException)
			{
			}
			JToken error = answer == null ? null : answer["ResponseStatus"];
			if (error != null && error.Type == JTokenType.Object && !string.IsNullOrEmpty((string)error["ErrorCode"]))
				throw new WebServiceException((string)error["Message"] ?? (string)error["ErrorCode"], (int)status, (string)error["ErrorCode"]);
			if ((int)status >= 400 || answer == null)
				throw new WebServiceException(answer == null ? "The registration service's answer can't be read." : status.ToString(), (int)status, status.ToString());
			return answer;
		}
	}

	/// <summary>A refusal or fault of the registration service, with its message.</summary>
	public class WebServiceException : Exception
	{
		public WebServiceException(string message, int statusCode, string errorCode) :
			base(message)
		{
			StatusCode = statusCode;
			ErrorCode = errorCode;
		}

		public int StatusCode { get; private set; }
		public string ErrorCode { get; private set; }
	}
}
