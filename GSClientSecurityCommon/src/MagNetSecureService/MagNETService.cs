using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GSClientSecurityCommon.MagNetSecureService
{
	/// <summary>The MagNET service: the media specs that a registration may use.</summary>
	[ServiceContract(Namespace = MagNETContract.Namespace, ConfigurationName = "MagNetSecureService.MagNETServiceSoap")]
	public interface MagNETServiceSoap
	{
		/// <summary>The specs ("id~...") that the registered company may produce media for with the package.</summary>
		[OperationContract(Action = MagNETContract.Namespace + "GetAvailableSpecs", ReplyAction = "*")]
		[XmlSerializerFormat(SupportFaults = true)]
		object[] GetAvailableSpecs(string regKey, string compName, int packid);
	}

	internal static class MagNETContract
	{
		public const string Namespace = "http://www.syvetix.example/webservices/magnetservice/";
	}

	public class MagNETServiceSoapClient : ClientBase<MagNETServiceSoap>, MagNETServiceSoap
	{
		public MagNETServiceSoapClient(Binding binding, EndpointAddress remoteAddress) :
				base(binding, remoteAddress)
		{
		}

		public object[] GetAvailableSpecs(string regKey, string compName, int packid)
		{
			return Channel.GetAvailableSpecs(regKey, compName, packid);
		}
	}

	/// <summary>The MagNET service at the address the config names (ServiceAddresses.MagNETService).</summary>
	public class MagNETService : MagNETServiceSoapClient
	{
		public MagNETService() :
				this(ServiceAddresses.Endpoint("MagNetSecureService.MagNETServiceSoap", "", ServiceAddresses.MagNETService))
		{
		}

		private MagNETService(EndpointAddress address) :
				base(ServiceAddresses.Binding(address), address)
		{
		}
	}
}
