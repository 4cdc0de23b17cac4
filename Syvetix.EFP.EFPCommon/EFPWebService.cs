using System;
using System.ServiceModel;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP.EFPCommon
{
	/// <summary>
	/// The client of the EFP web service. Its address comes from the EFPWebServiceUrl setting and may be
	/// changed at run time through Url.
	/// </summary>
	public static partial class EFPWebService
	{
		private static EFPWebServiceClient _client;
		private static string _url;

		/// <summary>The address of the service; setting it makes the next use of Client connect there.</summary>
		public static string Url
		{
			get { return _url ?? Properties.Settings.Default.EFPWebServiceUrl; }
			set
			{
				_url = value;
				_client = null;
			}
		}

		/// <summary>The proxy of the service, made on first use.</summary>
		public static EFPWebServiceClient Client
		{
			get
			{
				if (_client == null || _client.State == CommunicationState.Faulted)
				{
					var binding = new BasicHttpBinding(Url.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
					binding.MaxReceivedMessageSize = int.MaxValue;
					binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
					binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
					_client = new EFPWebServiceClient(GSClientSecurityCommon.NoCallerContextBindingElement.On(binding), new EndpointAddress(Url));
				}
				return _client;
			}
		}
	}
}
