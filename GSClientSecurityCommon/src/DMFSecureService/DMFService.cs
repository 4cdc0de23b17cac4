using System.ServiceModel;

namespace GSClientSecurityCommon.DMFSecureService
{
	/// <summary>The DMF forms service at the address the config names (ServiceAddresses.DMFService).</summary>
	public class DMFService : DMFServiceSoapClient
	{
		public DMFService() :
				this(ServiceAddresses.Endpoint("DMFSecureService.DMFServiceSoap", "", ServiceAddresses.DMFService))
		{
		}

		private DMFService(EndpointAddress address) :
				base(ServiceAddresses.Binding(address), address)
		{
		}
	}
}
