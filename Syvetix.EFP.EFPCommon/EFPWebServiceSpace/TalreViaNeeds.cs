/*
 * Adds two operations to the partial service interface and client. One looks up submission info
 * from a friendly submission ID, and the other fetches history HTML for a submission ID; both
 * return a string. Each client method passes its argument straight to the WCF channel, making one
 * remote call.
 */
using System.ServiceModel;

namespace Syvetix.EFP.EFPCommon.EFPWebServiceSpace
{
	/// <summary>The operations of the service that the main program's history viewer calls.</summary>
	public partial interface IEFPWebService
	{
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetSubmissionInfoFromFriendlySubmissionID", ReplyAction = "http://tempuri.org/IEFPWebService/GetSubmissionInfoFromFriendlySubmissionIDResponse")]
		string GetSubmissionInfoFromFriendlySubmissionID(string friendlySubmissionID);

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetHTMLForTFCHistory", ReplyAction = "http://tempuri.org/IEFPWebService/GetHTMLForTFCHistoryResponse")]
		string GetHTMLForTFCHistory(string submissionID);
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
	}
}
