/*
 * Declares the client-side WCF contract for four GS service operations. Each request carries a
 * SOAP action made of the shared namespace plus the operation name, and is serialized with
 * XmlSerializer so that service faults can surface. Contract.Namespace keeps that namespace in one
 * place for the contract and all its actions.
 */
namespace GSClientSecurityCommon.GSSecureService
{
	/// <summary>
	/// The GS service's operations that its contract in Syvetix.TalreVia (GsWebServiceSpace.GSServiceSoap) lacks; same service, same namespace.
	/// </summary>
	[System.ServiceModel.ServiceContractAttribute(Namespace = Contract.Namespace, ConfigurationName = "GSSecureService.GSSecureServiceSoap")]
	public interface GSSecureServiceSoap
	{
		/// <summary>
		/// ReplyAction "*" lets the reply carry any action, so only the request action has to match
		/// the service.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = Contract.Namespace + "TestProofOfConcept", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		string TestProofOfConcept();

		[System.ServiceModel.OperationContractAttribute(Action = Contract.Namespace + "MarriedFilings", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		string[] MarriedFilings(string key);

		[System.ServiceModel.OperationContractAttribute(Action = Contract.Namespace + "GetAtlasFormBoxes", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		AtlasFormBoxRow[] GetAtlasFormBoxes(string key);

		/// <summary>
		/// Returns the spec as raw bytes, which InternalDll writes unchanged to spec.tmp.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = Contract.Namespace + "GetSecureSpec", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		byte[] GetSecureSpec(int specid, string password);
	}

	/// <summary>
	/// A const, so its value is compiled into each attribute above; changing it moves the contract
	/// namespace and every action together.
	/// </summary>
	internal static class Contract
	{
		/// <summary>The XML namespace of the GS service (as in Syvetix.TalreVia's GsWebServiceSpace.GSServiceSoap).</summary>
		public const string Namespace = "http://www.taxfilingservice.example/webservices/gsservice/";
	}
}
