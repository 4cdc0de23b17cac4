/*
 * Declares the data contracts that the EFP web service sends for its payment, payment-frequency,
 * return, jurisdiction and supported type-and-jurisdiction lists, and the five operations that
 * fetch them. The operations are added to the IEFPWebService contract and to EFPWebServiceClient
 * through partial declarations. Each class is a data contract in one fixed namespace, so its
 * members are matched on the wire by property name. Each operation carries explicit Action and
 * ReplyAction strings. Each client method hands its call to the channel that ClientBase supplies
 * and returns the reply as it arrives.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Syvetix.EFP.EFPCommon.EFPWebServiceSpace
{
	/// <summary>The electronic payment that an agency takes for a type and jurisdiction.</summary>
	[DataContract(Name = "EPayment", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class EPayment
	{
		/// <summary>
		/// No DataMember here sets a Name, so the serializer uses the property name as the element
		/// name. If a property is renamed without the service renaming it too, that member is
		/// ignored and keeps its default value, 0 for this int.
		/// </summary>
		[DataMember]
		public int AtlasEPaymentID { get; set; }

		[DataMember]
		public string Type { get; set; }

		[DataMember]
		public string Jurisdiction { get; set; }

		[DataMember]
		public string FriendlyPaymentName { get; set; }

		[DataMember]
		public string Agency { get; set; }

		/// <summary>
		/// If the reply has no element for this member, the serializer sets nothing and it stays
		/// false.
		/// </summary>
		[DataMember]
		public bool OnlyMarriedOnThirdMonth { get; set; }

		[DataMember]
		public string OnlyMarriedWhenPaymentFrequencyIs { get; set; }
	}

	/// <summary>A payment frequency that an agency allows for a type and jurisdiction, with its voucher.</summary>
	[DataContract(Name = "EPaymentFrequency", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class EPaymentFrequency
	{
		[DataMember]
		public string Type { get; set; }

		[DataMember]
		public string Jurisdiction { get; set; }

		[DataMember]
		public string Frequency { get; set; }

		[DataMember]
		public string VoucherName { get; set; }
	}

	/// <summary>An electronic return, with the payment type and frequency it goes with.</summary>
	[DataContract(Name = "EFiling", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class EFiling
	{
		[DataMember]
		public int AtlasEFilingID { get; set; }

		[DataMember]
		public string Type { get; set; }

		[DataMember]
		public string Jurisdiction { get; set; }

		[DataMember]
		public string PaymentType { get; set; }

		[DataMember]
		public string PaymentFrequency { get; set; }

		[DataMember]
		public string FriendlyName { get; set; }

		[DataMember]
		public string FormName { get; set; }
	}

	/// <summary>A jurisdiction with its name and abbreviation.</summary>
	[DataContract(Name = "JurisdictionRow", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class JurisdictionRow
	{
		[DataMember]
		public string Jurisdiction { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Abbreviation { get; set; }
	}

	/// <summary>A type and jurisdiction that a payroll source supports, with what the agency takes.</summary>
	[DataContract(Name = "TypeJurAndMore", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class TypeJurAndMore
	{
		[DataMember]
		public string Type { get; set; }

		[DataMember]
		public string Jurisdiction { get; set; }

		[DataMember]
		public string Classification { get; set; }
	}

	/// <summary>The operations that read the agencies' payments, returns and jurisdictions for the deadline calculator.</summary>
	public partial interface IEFPWebService
	{
		/// <summary>
		/// Action and ReplyAction identify the request and reply messages. If they differ from the
		/// service's, the call fails even though the method name matches.
		/// </summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetAtlasEPayments", ReplyAction = "http://tempuri.org/IEFPWebService/GetAtlasEPaymentsResponse")]
		EPayment[] GetAtlasEPayments();

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetAtlasEPaymentFrequencies", ReplyAction = "http://tempuri.org/IEFPWebService/GetAtlasEPaymentFrequenciesResponse")]
		EPaymentFrequency[] GetAtlasEPaymentFrequencies();

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetAtlasEFilings", ReplyAction = "http://tempuri.org/IEFPWebService/GetAtlasEFilingsResponse")]
		EFiling[] GetAtlasEFilings();

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetAtlasJurisdictions", ReplyAction = "http://tempuri.org/IEFPWebService/GetAtlasJurisdictionsResponse")]
		JurisdictionRow[] GetAtlasJurisdictions();

		/// <summary>The types and jurisdictions that the payroll source ("GP", "GSCDataSource", "FilingSetupWorkset") supports.</summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetSupportedTypeJursForPayrollViewerSource", ReplyAction = "http://tempuri.org/IEFPWebService/GetSupportedTypeJursForPayrollViewerSourceResponse")]
		TypeJurAndMore[] GetSupportedTypeJursForPayrollViewerSource(string payrollSource);
	}

	public partial class EFPWebServiceClient
	{
		/// <summary>
		/// ClientBase creates the channel the first time Channel is used. There is no try/catch
		/// here, so faults and communication errors from the call reach the caller unchanged.
		/// </summary>
		public EPayment[] GetAtlasEPayments()
		{
			return base.Channel.GetAtlasEPayments();
		}

		public EPaymentFrequency[] GetAtlasEPaymentFrequencies()
		{
			return base.Channel.GetAtlasEPaymentFrequencies();
		}

		public EFiling[] GetAtlasEFilings()
		{
			return base.Channel.GetAtlasEFilings();
		}

		public JurisdictionRow[] GetAtlasJurisdictions()
		{
			return base.Channel.GetAtlasJurisdictions();
		}

		/// <summary>
		/// payrollSource is sent as given, with no check against the source names the service
		/// accepts.
		/// </summary>
		public TypeJurAndMore[] GetSupportedTypeJursForPayrollViewerSource(string payrollSource)
		{
			return base.Channel.GetSupportedTypeJursForPayrollViewerSource(payrollSource);
		}
	}
}
