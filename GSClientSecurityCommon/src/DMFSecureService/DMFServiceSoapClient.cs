/*
 * Implements the DMF service contract on top of WCF's ClientBase, so each method forwards its
 * arguments unchanged to the channel proxy that ClientBase builds from the binding and address
 * given to the constructor. The client adds no logic, caching or retries; faults and communication
 * errors surface from Channel as thrown exceptions, and opening, closing and aborting come from
 * ClientBase.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GSClientSecurityCommon.DMFSecureService
{
	/// <summary>The client of the DMF forms service.</summary>
	public class DMFServiceSoapClient : ClientBase<DMFServiceSoap>, DMFServiceSoap
	{
		/// <summary>
		/// The only constructor: a binding and an address must both be supplied, so this client
		/// never takes its endpoint from configuration.
		/// </summary>
		public DMFServiceSoapClient(Binding binding, EndpointAddress remoteAddress) :
				base(binding, remoteAddress)
		{
		}

		public bool IsThisPersonCompatibleWithPPRConnector(string key, int parentCompanyID)
		{
			// The first call through Channel opens the client if it is not open yet.
			return Channel.IsThisPersonCompatibleWithPPRConnector(key, parentCompanyID);
		}

		public int GetExistentFormset(string key, int year, string formtypeid, string theirID, int parentCompanyID)
		{
			return Channel.GetExistentFormset(key, year, formtypeid, theirID, parentCompanyID);
		}

		public WSFormsetInformation[] GetFormsetsThatCanAcceptMerge(string key, int year, string formtypeid, int parentCompanyID)
		{
			return Channel.GetFormsetsThatCanAcceptMerge(key, year, formtypeid, parentCompanyID);
		}

		public int GetChildCompanyId(string key, int parentCompanyID, string theirID, string theirName, string theirTaxID)
		{
			return Channel.GetChildCompanyId(key, parentCompanyID, theirID, theirName, theirTaxID);
		}

		public string UploadFormsData(string key, byte[] data)
		{
			return Channel.UploadFormsData(key, data);
		}

		public int StartFormsImport(string key, int parentCompanyID, int childCompanyID, int year, string formtypeid, int replaceFormset, int appendFormset, string uploadReference, string format, bool consentOnly)
		{
			return Channel.StartFormsImport(key, parentCompanyID, childCompanyID, year, formtypeid, replaceFormset, appendFormset, uploadReference, format, consentOnly);
		}

		public bool CheckForImportFinishForCompanyID(string key, int parentCompanyID, int importID, out string error)
		{
			// The out parameter is filled from the reply and handed straight back to the caller.
			return Channel.CheckForImportFinishForCompanyID(key, parentCompanyID, importID, out error);
		}

		public void RequestEmailOnImportForCompany(string key, int importID, int parentCompanyID, string email)
		{
			// Returns nothing yet still waits for the reply, since the contract does not mark the
			// operation one-way.
			Channel.RequestEmailOnImportForCompany(key, importID, parentCompanyID, email);
		}

		public string AddContact(string key, int parentCompanyID, string name, string email, string phone, string title, string password)
		{
			return Channel.AddContact(key, parentCompanyID, name, email, phone, title, password);
		}

		public WSCRMContact[] GetAllContacts(string key, int parentCompanyID)
		{
			return Channel.GetAllContacts(key, parentCompanyID);
		}

		public WSCRMContact[] GetAllResellerContacts(string key, int parentCompanyID)
		{
			return Channel.GetAllResellerContacts(key, parentCompanyID);
		}

		public int GetBillingContactForFormsetID(string key, int parentCompanyID, int formsetID)
		{
			return Channel.GetBillingContactForFormsetID(key, parentCompanyID, formsetID);
		}

		public bool IsCompanyBillToDealer(string key, int parentCompanyID)
		{
			return Channel.IsCompanyBillToDealer(key, parentCompanyID);
		}

		public string UpdateContacts2(string key, WSCRMContact[] contacts, int importID)
		{
			return Channel.UpdateContacts2(key, contacts, importID);
		}

		public string UpdateBillingContact(int parentCompanyID, int childCompanyID, int contactID)
		{
			// Forwards without a key, matching the contract.
			return Channel.UpdateBillingContact(parentCompanyID, childCompanyID, contactID);
		}
	}
}
