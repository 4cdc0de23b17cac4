using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Syvetix.EFP.EFPCommon.EFPWebServiceSpace
{
	/// <summary>The contract of the EFP web service; each area of the program adds its operations in its own file.</summary>
	[ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "EFPWebServiceSpace.IEFPWebService")]
	public partial interface IEFPWebService
	{
	}

	/// <summary>The proxy of the EFP web service.</summary>
	public partial class EFPWebServiceClient : ClientBase<IEFPWebService>, IEFPWebService
	{
		public EFPWebServiceClient()
		{
		}

		public EFPWebServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
		{
		}

		public EFPWebServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
		{
		}
	}
}
