// STAND-IN for ServiceStack v3 (ServiceStack.ServiceClient.Web, ServiceStack.ServiceHost,
// ServiceStack.ServiceInterface.Auth), which no package registry serves: a JSON service client over
// HttpWebRequest with Newtonsoft.Json, and the names of the credentials provider.
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServiceStack.ServiceHost;

namespace ServiceStack.ServiceHost
{
	/// <summary>A request DTO that names the type of its response.</summary>
	public interface IReturn
	{
	}

	public interface IReturn<TResponse> : IReturn
	{
	}
}

namespace ServiceStack.ServiceInterface.Auth
{
	public class CredentialsAuthProvider
	{
		public const string Name = "credentials";
		public const string Realm = "/auth/" + Name;
	}
}

namespace ServiceStack.ServiceClient.Web
{
	/// <summary>A fault the service answered: its status, and the ResponseStatus' code and message.</summary>
	public class WebServiceException : Exception
	{
		public WebServiceException(string message, int statusCode, string errorCode, string responseBody) : base(message)
		{
			StatusCode = statusCode;
			ErrorCode = errorCode;
			ResponseBody = responseBody;
		}

		public int StatusCode { get; private set; }
		public string ErrorCode { get; private set; }
		public string ResponseBody { get; private set; }
		public string ErrorMessage { get { return Message; } }
	}

	/// <summary>
	/// Posts request DTOs as JSON to a ServiceStack service: a request without a URL goes to
	/// {baseUri}/json/reply/{RequestTypeName}. With a UserName it sends basic authentication.
	/// </summary>
	public class JsonServiceClient
	{
		public JsonServiceClient(string baseUri)
		{
			BaseUri = baseUri.TrimEnd('/');
			Timeout = TimeSpan.FromSeconds(60);
		}

		public string BaseUri { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
		public TimeSpan Timeout { get; set; }

		public TResponse Post<TResponse>(IReturn<TResponse> request)
		{
			return Send<TResponse>("/json/reply/" + request.GetType().Name, request);
		}

		public TResponse Post<TResponse>(string relativeOrAbsoluteUrl, object request)
		{
			return Send<TResponse>(relativeOrAbsoluteUrl, request);
		}

		private TResponse Send<TResponse>(string url, object request)
		{
			string address = url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? url : BaseUri + "/" + url.TrimStart('/');
			HttpWebRequest web = (HttpWebRequest)WebRequest.Create(address);
			web.Method = "POST";
			web.Accept = "application/json";
			web.Timeout = (int)Timeout.TotalMilliseconds;
			if (!string.IsNullOrEmpty(UserName))
				web.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(UserName + ":" + Password));
			byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request));
			web.ContentType = "application/json";
			web.ContentLength = body.Length;
			using (Stream stream = web.GetRequestStream())
				stream.Write(body, 0, body.Length);
			try
			{
				using (HttpWebResponse response = (HttpWebResponse)web.GetResponse())
					return JsonConvert.DeserializeObject<TResponse>(Read(response));
			}
			catch (WebException ex)
			{
				HttpWebResponse response = ex.Response as HttpWebResponse;
				if (response == null)
					throw;
				using (response)
				{
					string text = Read(response);
					string errorCode = null, message = response.StatusDescription;
					try
					{
						JToken status = JObject.Parse(text)["ResponseStatus"];
						if (status != null)
						{
							errorCode = (string)status["ErrorCode"];
							message = (string)status["Message"] ?? message;
						}
					}
					catch (JsonException)
					{
						// The fault came without a JSON body: its status line tells it.
					}
					throw new WebServiceException(message, (int)response.StatusCode, errorCode, text);
				}
			}
		}

		private static string Read(WebResponse response)
		{
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return reader.ReadToEnd();
		}
	}
}
