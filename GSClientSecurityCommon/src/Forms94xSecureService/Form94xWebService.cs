/*
 * Declares the 94x forms service contract and a WCF client for it. The public constructor resolves
 * an endpoint address through ServiceAddresses, and the private one derives the binding from that
 * same address, so the binding always matches the address chosen. The methods forward to the
 * channel; BuildAndSubmitFilingSnapshot3 takes a filingSnapshotID int, the kind of value
 * GetExistingFilingSnapshotID returns.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GSClientSecurityCommon.Forms94xSecureService
{
	/// <summary>The 94x forms service: builds a 94x return from the company's filing snapshot and submits it.</summary>
	[ServiceContract(Namespace = Form94xContract.Namespace, ConfigurationName = "Forms94xSecureService.Form94xWebServiceSoap")]
	public interface Form94xWebServiceSoap
	{
		[OperationContract(Action = Form94xContract.Namespace + "GetExistingFilingSnapshotID", ReplyAction = "*")]
		[XmlSerializerFormat(SupportFaults = true)]
		int GetExistingFilingSnapshotID(string password, int parentCompanyID, string theirCompanyID, int atlasFormID, DateTime reportingDate);

		[OperationContract(Action = Form94xContract.Namespace + "BuildAndSubmitFilingSnapshot3", ReplyAction = "*")]
		[XmlSerializerFormat(SupportFaults = true)]
		string BuildAndSubmitFilingSnapshot3(string password, int filingSnapshotID, int parentCompanyID, string theirCompanyID, int crmContactID, int atlasFormID, DateTime reportingDate, bool sendTest);
	}

	internal static class Form94xContract
	{
		public const string Namespace = "http://www.syvetix.example/webservices/forms94xservice/";
	}

	/// <summary>The client of the 94x forms service, at the address the config names (ServiceAddresses.Forms94xService).</summary>
	public class Form94xWebService : ClientBase<Form94xWebServiceSoap>, Form94xWebServiceSoap
	{
		/// <summary>
		/// Chains to the private constructor, so the address is computed once and used for both the
		/// binding and the endpoint.
		/// </summary>
		public Form94xWebService() :
				this(ServiceAddresses.Endpoint("Forms94xSecureService.Form94xWebServiceSoap", "", ServiceAddresses.Forms94xService))
		{
		}

		private Form94xWebService(EndpointAddress address) :
				base(ServiceAddresses.Binding(address), address)
		{
		}

		public int GetExistingFilingSnapshotID(string password, int parentCompanyID, string theirCompanyID, int atlasFormID, DateTime reportingDate)
		{
			return Channel.GetExistingFilingSnapshotID(password, parentCompanyID, theirCompanyID, atlasFormID, reportingDate);
		}

		public string BuildAndSubmitFilingSnapshot3(string password, int filingSnapshotID, int parentCompanyID, string theirCompanyID, int crmContactID, int atlasFormID, DateTime reportingDate, bool sendTest)
		{
			return Channel.BuildAndSubmitFilingSnapshot3(password, filingSnapshotID, parentCompanyID, theirCompanyID, crmContactID, atlasFormID, reportingDate, sendTest);
		}
	}
}
