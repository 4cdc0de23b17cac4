/*
 * Data contracts and service operations for a company's deadline tracking. FilingTrackingInfo and
 * PaymentTrackingInfo each describe one type and jurisdiction: its tracking status, the frequency
 * in use, the next due date and its reminder history. Records are loaded per company through the
 * Get operations, narrowed by type and jurisdiction, and written back a whole array at a time
 * through the Save operations. The client methods forward each call unchanged to the WCF channel.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Syvetix.EFP.EFPCommon.EFPWebServiceSpace
{
	/// <summary>How a company tracks the deadlines of one return, and the next one due.</summary>
	[DataContract(Name = "FilingTrackingInfo", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class FilingTrackingInfo
	{
		/// <summary>
		/// The save operation treats 0 as a new record, so keep the loaded ID to update a record
		/// instead of adding one.
		/// </summary>
		[DataMember]
		public int FilingTrackingID { get; set; }

		[DataMember]
		public string TrackingStatus { get; set; }

		[DataMember]
		public bool IsDirty { get; set; }

		[DataMember]
		public string Type { get; set; }

		[DataMember]
		public string Jurisdiction { get; set; }

		/// <summary>
		/// Nullable dates come back null when the service sends no value, so readers must check
		/// before using them.
		/// </summary>
		[DataMember]
		public DateTime? ReportedPeriodsThrough { get; set; }

		[DataMember]
		public string CalculatedFilingFrequency { get; set; }

		[DataMember]
		public DateTime? NextDueDateUTC { get; set; }

		[DataMember]
		public string NextDueReportingPeriodName { get; set; }

		[DataMember]
		public DateTime? NextDueReportingPeriodStart { get; set; }

		[DataMember]
		public DateTime? NextDueReportingPeriodEnd { get; set; }

		[DataMember]
		public DateTime? NextDueRecordedDateUTC { get; set; }

		[DataMember]
		public DateTime? EmailReminderLastSentUTC { get; set; }

		[DataMember]
		public DateTime? EmailReminderLastSentWithDueDateUTCOf { get; set; }

		[DataMember]
		public string LastEnabledByEmail { get; set; }

		[DataMember]
		public DateTime? LastEnabledDate { get; set; }
	}

	/// <summary>How a company tracks the deadlines of one tax payment, and the next one due.</summary>
	[DataContract(Name = "PaymentTrackingInfo", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class PaymentTrackingInfo
	{
		/// <summary>
		/// Follows the same ID rule as FilingTrackingID, but for payment records.
		/// </summary>
		[DataMember]
		public int PaymentTrackingID { get; set; }

		[DataMember]
		public string TrackingStatus { get; set; }

		[DataMember]
		public bool IsDirty { get; set; }

		[DataMember]
		public string Type { get; set; }

		[DataMember]
		public string Jurisdiction { get; set; }

		[DataMember]
		public DateTime? LiabilityPaidThrough { get; set; }

		[DataMember]
		public string CurrentPaymentFrequency { get; set; }

		[DataMember]
		public DateTime? NextDueDateUTC { get; set; }

		/// <summary>
		/// Nullable, so an unknown amount arrives as null rather than 0.
		/// </summary>
		[DataMember]
		public decimal? NextDueAmount { get; set; }

		[DataMember]
		public DateTime? NextDueRecordedDateUTC { get; set; }

		[DataMember]
		public int? LiabilityLastPaidWithAccountinfoID { get; set; }

		[DataMember]
		public DateTime? EmailReminderLastSentUTC { get; set; }

		[DataMember]
		public DateTime? EmailReminderLastSentWithDueDateUTCOf { get; set; }

		[DataMember]
		public string LastEnabledByEmail { get; set; }

		[DataMember]
		public DateTime? LastEnabledDate { get; set; }
	}

	/// <summary>The operations that load and save a company's deadline tracking.</summary>
	public partial interface IEFPWebService
	{
		/// <summary>The company's filing tracking records; type and jurisdiction (null: any) narrow them.</summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetFilingTrackingInfosForCompany", ReplyAction = "http://tempuri.org/IEFPWebService/GetFilingTrackingInfosForCompanyResponse")]
		FilingTrackingInfo[] GetFilingTrackingInfosForCompany(int parentCompanyID, string theirCompanyID, string type, string jurisdiction);

		/// <summary>
		/// Takes the same parameters as the filing lookup but returns payment records.
		/// </summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetPaymentTrackingInfosForCompany", ReplyAction = "http://tempuri.org/IEFPWebService/GetPaymentTrackingInfosForCompanyResponse")]
		PaymentTrackingInfo[] GetPaymentTrackingInfosForCompany(int parentCompanyID, string theirCompanyID, string type, string jurisdiction);

		/// <summary>Saves the records (one with ID 0 is new); with replaceAll the company keeps only these.</summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/SaveFilingTrackingInfosForCompany", ReplyAction = "http://tempuri.org/IEFPWebService/SaveFilingTrackingInfosForCompanyResponse")]
		void SaveFilingTrackingInfosForCompany(int parentCompanyID, string theirCompanyID, FilingTrackingInfo[] trackingInfos, bool replaceAll);

		/// <summary>
		/// Takes the same parameters as the filing save but stores payment records.
		/// </summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/SavePaymentTrackingInfosForCompany", ReplyAction = "http://tempuri.org/IEFPWebService/SavePaymentTrackingInfosForCompanyResponse")]
		void SavePaymentTrackingInfosForCompany(int parentCompanyID, string theirCompanyID, PaymentTrackingInfo[] trackingInfos, bool replaceAll);
	}

	public partial class EFPWebServiceClient
	{
		public FilingTrackingInfo[] GetFilingTrackingInfosForCompany(int parentCompanyID, string theirCompanyID, string type, string jurisdiction)
		{
			return base.Channel.GetFilingTrackingInfosForCompany(parentCompanyID, theirCompanyID, type, jurisdiction);
		}

		public PaymentTrackingInfo[] GetPaymentTrackingInfosForCompany(int parentCompanyID, string theirCompanyID, string type, string jurisdiction)
		{
			return base.Channel.GetPaymentTrackingInfosForCompany(parentCompanyID, theirCompanyID, type, jurisdiction);
		}

		/// <summary>
		/// The save calls return nothing, so a failure shows only as an exception from the channel.
		/// </summary>
		public void SaveFilingTrackingInfosForCompany(int parentCompanyID, string theirCompanyID, FilingTrackingInfo[] trackingInfos, bool replaceAll)
		{
			base.Channel.SaveFilingTrackingInfosForCompany(parentCompanyID, theirCompanyID, trackingInfos, replaceAll);
		}

		public void SavePaymentTrackingInfosForCompany(int parentCompanyID, string theirCompanyID, PaymentTrackingInfo[] trackingInfos, bool replaceAll)
		{
			base.Channel.SavePaymentTrackingInfosForCompany(parentCompanyID, theirCompanyID, trackingInfos, replaceAll);
		}
	}
}
