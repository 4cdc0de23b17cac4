/*
 * Declares the SOAP contract of the DMF forms service and the two message types it returns, all
 * under one XML namespace held by DMFContract. Every operation is bound with XmlSerializer, sends
 * the namespace plus the method name as its SOAP action and accepts any reply action. The
 * signatures link the calls: UploadFormsData takes raw bytes and returns a string,
 * StartFormsImport takes a string uploadReference and returns an int, and
 * CheckForImportFinishForCompanyID and RequestEmailOnImportForCompany take an int importID. Every
 * operation except UpdateBillingContact takes a key string as its first argument.
 */
namespace GSClientSecurityCommon.DMFSecureService
{
	/// <summary>The DMF forms service: formsets of year-end forms, their upload and import, and the company's contacts.</summary>
	[System.ServiceModel.ServiceContractAttribute(Namespace = DMFContract.Namespace, ConfigurationName = "DMFSecureService.DMFServiceSoap")]
	public interface DMFServiceSoap
	{
		/// <summary>
		/// ReplyAction "*" lets any reply action through, and SupportFaults lets SOAP faults be
		/// read with the same XmlSerializer; every operation below repeats this pair.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "IsThisPersonCompatibleWithPPRConnector", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		bool IsThisPersonCompatibleWithPPRConnector(string key, int parentCompanyID);

		/// <summary>
		/// Returns an int looked up by year, form type and theirID under the parent company.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "GetExistentFormset", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		int GetExistentFormset(string key, int year, string formtypeid, string theirID, int parentCompanyID);

		/// <summary>
		/// Returns WSFormsetInformation records, each an ID and a name.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "GetFormsetsThatCanAcceptMerge", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		WSFormsetInformation[] GetFormsetsThatCanAcceptMerge(string key, int year, string formtypeid, int parentCompanyID);

		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "GetChildCompanyId", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		int GetChildCompanyId(string key, int parentCompanyID, string theirID, string theirName, string theirTaxID);

		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "UploadFormsData", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		string UploadFormsData(string key, byte[] data);

		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "StartFormsImport", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		int StartFormsImport(string key, int parentCompanyID, int childCompanyID, int year, string formtypeid, int replaceFormset, int appendFormset, string uploadReference, string format, bool consentOnly);

		/// <summary>
		/// Returns a bool and also passes a string back through the out parameter error, so a
		/// caller reads both from one call.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "CheckForImportFinishForCompanyID", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		bool CheckForImportFinishForCompanyID(string key, int parentCompanyID, int importID, out string error);

		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "RequestEmailOnImportForCompany", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		void RequestEmailOnImportForCompany(string key, int importID, int parentCompanyID, string email);

		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "AddContact", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		string AddContact(string key, int parentCompanyID, string name, string email, string phone, string title, string password);

		/// <summary>
		/// Returns WSCRMContact records, whose ContactID is the kind of int that
		/// GetBillingContactForFormsetID returns and UpdateBillingContact takes.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "GetAllContacts", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		WSCRMContact[] GetAllContacts(string key, int parentCompanyID);

		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "GetAllResellerContacts", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		WSCRMContact[] GetAllResellerContacts(string key, int parentCompanyID);

		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "GetBillingContactForFormsetID", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		int GetBillingContactForFormsetID(string key, int parentCompanyID, int formsetID);

		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "IsCompanyBillToDealer", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		bool IsCompanyBillToDealer(string key, int parentCompanyID);

		/// <summary>
		/// Takes whole WSCRMContact records, including their IsDeleted and DMFAccess flags,
		/// together with an importID.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "UpdateContacts2", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		string UpdateContacts2(string key, WSCRMContact[] contacts, int importID);

		/// <summary>
		/// The only operation without a key argument.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(Action = DMFContract.Namespace + "UpdateBillingContact", ReplyAction = "*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
		string UpdateBillingContact(int parentCompanyID, int childCompanyID, int contactID);
	}

	/// <summary>
	/// Shared by every Action and XmlType here; the service matches messages by this namespace, so
	/// changing it breaks both the calls and the reading of WSFormsetInformation and WSCRMContact.
	/// </summary>
	internal static class DMFContract
	{
		public const string Namespace = "http://www.syvetix.example/webservices/dmfservice/";
	}

	/// <summary>A formset (one upload of year-end forms) that can take more forms.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = DMFContract.Namespace)]
	public partial class WSFormsetInformation
	{
		/// <summary>
		/// XmlSerializer maps these public properties by name within DMFContract.Namespace; a
		/// renamed property stops being filled.
		/// </summary>
		public int FormsetID { get; set; }
		public string FormsetName { get; set; }
	}

	/// <summary>A contact of the company and whether it may reach the forms online.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = DMFContract.Namespace)]
	public partial class WSCRMContact
	{
		public int ContactID { get; set; }
		public string Name { get; set; }
		public string Email { get; set; }
		/// <summary>
		/// Left false by XmlSerializer when the reply omits the element.
		/// </summary>
		public bool DMFAccess { get; set; }
		public bool IsDeleted { get; set; }
	}
}
