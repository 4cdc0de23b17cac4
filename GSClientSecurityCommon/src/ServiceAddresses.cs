using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace GSClientSecurityCommon
{
	/// <summary>
	/// Where the maker's web services are. The exe config names them: an endpoint of system.serviceModel/client
	/// for the service's contract, or an appSettings key of its own ("GSServiceUrl", ...), or "ServiceBaseUrl"
	/// for the server that holds them all (http://127.0.0.1:8731 when the config names none).
	/// </summary>
	public static class ServiceAddresses
	{
		private static string baseUrl;

		public static string BaseUrl
		{
			get { return baseUrl ?? ConfigurationManager.AppSettings["ServiceBaseUrl"] ?? "http://127.0.0.1:8731"; }
			set { baseUrl = value; }
		}

		public static string GSService { get { return Address("GSServiceUrl", "/webservices/gsservice/gsservice.asmx"); } }
		public static string DMFService { get { return Address("DMFServiceUrl", "/webservices/dmfservice/dmfservice.asmx"); } }
		public static string SignOnService { get { return Address("SignOnServiceUrl", "/singlesignonservice/signonservice.asmx"); } }
		public static string Forms94xService { get { return Address("Forms94xServiceUrl", "/webservices/forms94xservice/forms94xservice.asmx"); } }
		public static string MagNETService { get { return Address("MagNETServiceUrl", "/webservices/magnetservice/magnetservice.asmx"); } }
		public static string RegistrationService { get { return Address("RegistrationServiceUrl", "/registration"); } }

		private static string Address(string key, string path)
		{
			if (baseUrl == null && !string.IsNullOrEmpty(ConfigurationManager.AppSettings[key]))
				return ConfigurationManager.AppSettings[key];
			return BaseUrl.TrimEnd('/') + path;
		}

		/// <summary>The address of a SOAP client: the config's endpoint of that name for the contract, else the setting.</summary>
		public static EndpointAddress Endpoint(string contract, string endpointName, string address)
		{
			if (baseUrl == null)
			{
				var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
				if (client != null)
					foreach (ChannelEndpointElement endpoint in client.Endpoints)
						if (endpoint.Contract == contract && endpoint.Name == (endpointName ?? "") && endpoint.Address != null)
							return new EndpointAddress(endpoint.Address);
			}
			return new EndpointAddress(address);
		}

		/// <summary>
		/// The SOAP 1.1 binding of the services, secured by transport when the address is https; big enough for files; its
		/// calls made without the calling thread's SynchronizationContext (NoCallerContextBindingElement).
		/// </summary>
		public static Binding Binding(EndpointAddress address)
		{
			var binding = new BasicHttpBinding(address.Uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
			binding.MaxReceivedMessageSize = int.MaxValue;
			binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
			binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
			binding.SendTimeout = TimeSpan.FromMinutes(2);
			return NoCallerContextBindingElement.On(binding);
		}
	}
}
