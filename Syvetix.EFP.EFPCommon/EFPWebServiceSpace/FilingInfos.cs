/*
 * Data contracts and a client proxy for the EFP web service's reference-data calls. FilingInfo,
 * StateCreditReductionRate and TaxRate are serialized under fixed contract names in one shared
 * namespace, and the interface declares each operation with a fixed action. EFPWebServiceClient
 * implements every operation by passing its arguments straight to the WCF channel. Each type is
 * partial, so the tracking and history operations join the same interface and client under the
 * same names.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Syvetix.EFP.EFPCommon.EFPWebServiceSpace
{
	/// <summary>The filing (form) being built: its jurisdiction and how it is filed.</summary>
	[DataContract(Name = "FilingInfo", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class FilingInfo
	{
		/// <summary>
		/// Only [DataMember] properties cross the wire. The class's contract Name and Namespace
		/// must match the service's, or these values are not read back.
		/// </summary>
		[DataMember]
		public string Jurisdiction { get; set; }

		[DataMember]
		public string JurisdictionName { get; set; }

		[DataMember]
		public string FriendlyName { get; set; }

		[DataMember]
		public string DefaultFrequency { get; set; }

		[DataMember]
		public bool ZeroWageFilingRequired { get; set; }
	}

	/// <summary>The payment that goes with a filing.</summary>
	[DataContract(Name = "PaymentInfo", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class PaymentInfo
	{
	}

	/// <summary>The credit reduction rate the IRS published for one state and year (Form 940).</summary>
	[DataContract(Name = "StateCreditReductionRate", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class StateCreditReductionRate
	{
		[DataMember]
		public string State { get; set; }

		/// <summary>
		/// The rate is a decimal as the service sends it; no scaling is applied here.
		/// </summary>
		[DataMember]
		public decimal ReductionRate { get; set; }
	}

	/// <summary>A tiered tax rate: each tier's rate applies up to its maximum amount.</summary>
	[DataContract(Name = "TaxRate", Namespace = "http://schemas.datacontract.org/2004/07/Syvetix.EFP")]
	public partial class TaxRate
	{
		/// <summary>
		/// Tier 1 is required. Tiers 2 to 4 are nullable, so code that reads them must allow a tier
		/// to be missing.
		/// </summary>
		[DataMember]
		public decimal Tier1MaxAmount { get; set; }

		[DataMember]
		public decimal Tier1TaxRate { get; set; }

		[DataMember]
		public decimal? Tier2MaxAmount { get; set; }

		[DataMember]
		public decimal? Tier2TaxRate { get; set; }

		[DataMember]
		public decimal? Tier3MaxAmount { get; set; }

		[DataMember]
		public decimal? Tier3TaxRate { get; set; }

		[DataMember]
		public decimal? Tier4MaxAmount { get; set; }

		[DataMember]
		public decimal? Tier4TaxRate { get; set; }
	}

	/// <summary>The operations of the service that the totalers and validators call.</summary>
	public partial interface IEFPWebService
	{
		/// <summary>
		/// WCF routes calls by Action and ReplyAction, not by method name. Renaming a method here
		/// does not change what is sent.
		/// </summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetRegExForEIN", ReplyAction = "http://tempuri.org/IEFPWebService/GetRegExForEINResponse")]
		string GetRegExForEIN(string jurisdiction, string stateEINType);

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/DoesAZPasswordNeedToBeChanged", ReplyAction = "http://tempuri.org/IEFPWebService/DoesAZPasswordNeedToBeChangedResponse")]
		bool DoesAZPasswordNeedToBeChanged(string sourceWorkspaceType, int sourceWorkspaceID, string password);

		/// <summary>
		/// The entries are nullable, so any single wage base may come back empty.
		/// </summary>
		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetWageBasesForJurisdictionAndStartDate", ReplyAction = "http://tempuri.org/IEFPWebService/GetWageBasesForJurisdictionAndStartDateResponse")]
		decimal?[] GetWageBasesForJurisdictionAndStartDate(string jurisdiction, DateTime startDate);

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/Get940StateCreditReductionRates", ReplyAction = "http://tempuri.org/IEFPWebService/Get940StateCreditReductionRatesResponse")]
		StateCreditReductionRate[] Get940StateCreditReductionRates(int year);

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetTaxRates", ReplyAction = "http://tempuri.org/IEFPWebService/GetTaxRatesResponse")]
		TaxRate[] GetTaxRates(string jurisdiction, string type, string subType, DateTime date);

		[OperationContract(Action = "http://tempuri.org/IEFPWebService/GetLocalJurisdictionNameFromLocalJurisdiction", ReplyAction = "http://tempuri.org/IEFPWebService/GetLocalJurisdictionNameFromLocalJurisdictionResponse")]
		string GetLocalJurisdictionNameFromLocalJurisdiction(string localJurisdiction);
	}

	public partial class EFPWebServiceClient
	{
		/// <summary>
		/// Each client method forwards its arguments unchanged to the channel as one remote call,
		/// and faults or communication errors reach the caller as exceptions.
		/// </summary>
		public string GetRegExForEIN(string jurisdiction, string stateEINType)
		{
			return base.Channel.GetRegExForEIN(jurisdiction, stateEINType);
		}

		public bool DoesAZPasswordNeedToBeChanged(string sourceWorkspaceType, int sourceWorkspaceID, string password)
		{
			return base.Channel.DoesAZPasswordNeedToBeChanged(sourceWorkspaceType, sourceWorkspaceID, password);
		}

		public decimal?[] GetWageBasesForJurisdictionAndStartDate(string jurisdiction, DateTime startDate)
		{
			return base.Channel.GetWageBasesForJurisdictionAndStartDate(jurisdiction, startDate);
		}

		public StateCreditReductionRate[] Get940StateCreditReductionRates(int year)
		{
			return base.Channel.Get940StateCreditReductionRates(year);
		}

		public TaxRate[] GetTaxRates(string jurisdiction, string type, string subType, DateTime date)
		{
			return base.Channel.GetTaxRates(jurisdiction, type, subType, date);
		}

		public string GetLocalJurisdictionNameFromLocalJurisdiction(string localJurisdiction)
		{
			return base.Channel.GetLocalJurisdictionNameFromLocalJurisdiction(localJurisdiction);
		}
	}
}
