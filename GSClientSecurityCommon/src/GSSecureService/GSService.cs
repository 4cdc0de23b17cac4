using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GSClientSecurityCommon.GSSecureService
{
	/// <summary>
	/// The GS service at the address the config names (ServiceAddresses.GSService, or the config's endpoint of
	/// the given name), presenting the company certificate that CertManager has selected.
	/// </summary>
	public class GSService : GSSecureServiceSoapClient
	{
		public GSService(string endpointConfigurationName) :
				this(ServiceAddresses.Endpoint("GsWebServiceSpace.GSServiceSoap", endpointConfigurationName, ServiceAddresses.GSService))
		{
		}

		private GSService(EndpointAddress address) :
				base(ServiceAddresses.Binding(address), address)
		{
			CompanyInstalledCert selected = CertManager.Instance.SelectedCert;
			if (selected != null && address.Uri.Scheme == System.Uri.UriSchemeHttps)
			{
				((CustomBinding)Endpoint.Binding).Elements.Find<HttpsTransportBindingElement>().RequireClientCertificate = true;
				ClientCredentials.ClientCertificate.Certificate = selected.TheCert;
			}
			// Opened here: the program's threads share one client, and Mono's channel, opened by the first call, fails a second call made while it opens.
			Open();
		}
	}
}
