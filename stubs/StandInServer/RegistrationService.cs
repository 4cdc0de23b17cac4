// STAND-IN: the registration (licence) service, a ServiceStack JSON service. It knows no registration key, so it
// refuses every sign-in, every question about a company and every certificate, in ServiceStack's error form.
using System;
using System.Text.RegularExpressions;

namespace Syvetix.StandIn
{
	public class RegistrationService : Service
	{
		public override string Path { get { return "/registration"; } }

		public override string Get(string method, string path, string query, string body)
		{
			string route = path.Trim('/').ToLowerInvariant();
			if (method != "POST")
				return null;
			if (route == "auth/credentials")
			{
				string user = Field(body, "UserName");
				return Refusal("Unauthorized", string.IsNullOrEmpty(user) ? "UserName is required" : "Invalid UserName or Password");
			}
			if (route.StartsWith("json/reply/"))
				return Refusal("Unauthorized", "Not Authenticated");
			if (route == "certificate")
				return Refusal("Unauthorized", "Invalid registration key");
			return null;
		}

		private static string Field(string json, string name)
		{
			Match m = Regex.Match(json ?? "", "\"" + name + "\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");
			return m.Success ? Regex.Unescape(m.Groups[1].Value) : null;
		}

		private static string Refusal(string errorCode, string message)
		{
			return "{\"ResponseStatus\":{\"ErrorCode\":\"" + errorCode + "\",\"Message\":\"" + message + "\",\"Errors\":[]}}";
		}
	}
}
