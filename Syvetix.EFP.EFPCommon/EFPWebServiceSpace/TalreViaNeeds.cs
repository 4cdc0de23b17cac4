using System.ServiceModel;

namespace Syvetix.EFP.EFPCommon.EFPWebServiceSpace
{
	/// <summary>The operations of the service that the main program's history viewer and tax calendar call.</summary>
	public partial interface IEFPWebService
	{
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetSubmissionInfoFromFriendlySubmissionID", ReplyAction = "http://tempuri.org/IEFPWebService/GetSubmissionInfoFromFriendlySubmissionIDResponse")]
		string GetSubmissionInfoFromFriendlySubmissionID(string friendlySubmissionID);

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetHTMLForTFCHistory", ReplyAction = "http://tempuri.org/IEFPWebService/GetHTMLForTFCHistoryResponse")]
		string GetHTMLForTFCHistory(string submissionID);

		/// <summary>One of the agencies' tables (EPayments, EPaymentFrequencies, EFilings, Jurisdictions, SupportedTypeJurs.source) as XML.</summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetAtlasTable", ReplyAction = "http://tempuri.org/IEFPWebService/GetAtlasTableResponse")]
		string GetAtlasTable(string table);
	}

	public partial class EFPWebServiceClient
	{
		public string GetSubmissionInfoFromFriendlySubmissionID(string friendlySubmissionID)
		{
			return base.Channel.GetSubmissionInfoFromFriendlySubmissionID(friendlySubmissionID);
		}

		public string GetHTMLForTFCHistory(string submissionID)
		{
			return base.Channel.GetHTMLForTFCHistory(submissionID);
		}

		public string GetAtlasTable(string table)
		{
			return base.Channel.GetAtlasTable(table);
		}
	}
}
