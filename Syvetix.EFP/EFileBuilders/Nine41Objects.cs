/*
 * Describes the XML of Form 8974 and of Schedule R for Form 941 as classes for XmlSerializer under
 * one IRS namespace, with a fluent builder for each part. Small builders feed larger ones.
 * EmployerPayrollTaxElectionBuilder feeds Eighty974Builder, and AllocationBuilder and
 * ClientInformationBuilder feed ScheduleRBuilder, whose IRS941ScheduleR serializes itself. Every
 * builder holds one instance from construction and returns it from Build, where it checks only a
 * few required or coded values. The EINs given to the election and client builders are checked
 * when they are set, not in Build.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Syvetix.EFP.EFileBuilders.Core;

namespace Syvetix.EFP.EFileBuilders.Nine41.XSDObjects
{
	/// <summary>An amount in dollars and cents.</summary>
	public class USAmountType
	{
		/// <summary>
		/// XmlSerializer requires a public parameterless constructor on the types it handles; the
		/// other constructor only fills Amount.
		/// </summary>
		public USAmountType()
		{
		}

		public USAmountType(decimal amount)
		{
			Amount = amount;
		}

		/// <summary>
		/// Written as the text of the enclosing element itself, so a WagesAmt holds its number
		/// directly rather than inside a nested Amount element.
		/// </summary>
		[XmlText]
		public decimal Amount;
	}

	public class BusinessNameType
	{
		public string BusinessNameLine1Txt;
	}

	/// <summary>Form 8974, the qualified small business payroll tax credit for increasing research activities.</summary>
	[XmlRoot("IRS8974", Namespace = IRS8974.Namespace)]
	public class IRS8974
	{
		public const string Namespace = "http://www.irs.gov/efile";

		[XmlAttribute("documentId")]
		public string DocumentId;

		public BusinessNameType BusinessName;
		public string EIN;

		[XmlElement("EmployerPayrollTaxElectionGrp")]
		public List<IRS8974TypeEmployerPayrollTaxElectionGrp> EmployerPayrollTaxElectionGrp = new List<IRS8974TypeEmployerPayrollTaxElectionGrp>();

		/// <summary>
		/// These decimals are not nullable, so each is always written, as 0 when no builder call
		/// set it. The indicator strings, by contrast, are left out while they are null.
		/// </summary>
		public decimal MaxAllowablePayrollTaxCreditAmt;
		public string ThirdPartyPayerSickPayInd;
		public decimal SocialSecurityTaxAmt;
		public string Section3121qNoticeDemandInd;
		public decimal TaxOnSocialSecurityTipsAmt;
		public decimal TotSocSecTaxOnWagesAndTipsAmt;
		public decimal AdjSocSecTaxOnWagesAndTipsAmt;
		public decimal PayrollTaxCreditAmt;

		public string Serialize()
		{
			return SchemaSerializer.Serialize(this, Namespace);
		}
	}

	public class IRS8974TypeEmployerPayrollTaxElectionGrp
	{
		/// <summary>
		/// DataType date writes only the calendar date, with no time. An EndDt that was never set
		/// holds the default DateTime and is written as 0001-01-01.
		/// </summary>
		[XmlElement(DataType = "date")]
		public DateTime EndDt;
		public string ReturnTypeCd;
		[XmlElement(DataType = "date")]
		public DateTime ReturnFiledDt;
		public string GroupMemberEIN;
		public decimal PayrollTaxCreditAllocatedAmt;
		public decimal PriorPayrollTaxCreditAmt;
		public decimal RemainingCreditAmt;
	}

	/// <summary>The kind of filer of a Schedule R (the element chosen for it).</summary>
	public enum ItemChoiceType10
	{
		/// <summary>
		/// Only the member names reach the XML; the order just fixes the underlying numbers,
		/// starting from 0.
		/// </summary>
		SingleEmployer,
		Section3504Agent,
		CertifiedProfessionalEmployerOrganization,
		OtherThirdParty
	}

	/// <summary>The amounts of a Schedule R line: a client's, the clients' subtotal, the filer's own employees' or the total.</summary>
	public class ScheduleRAllocationType
	{
		/// <summary>
		/// Text, filled from an int by AllocationBuilder.
		/// </summary>
		public string EmployeeCnt;
		public USAmountType WagesAmt;
		public USAmountType FederalIncomeTaxWithheldAmt;
		public USAmountType SocialSecurityQlfyPdSLWageAmt;
		public USAmountType SocialSecurityQlfyPdFMLWageAmt;
		public USAmountType TotalSSMdcrTaxAmt;
		public USAmountType TaxOnUnreportedTips3121qAmt;
		public USAmountType PayrollTaxCreditAmt;
		public USAmountType NrfdblCrQlfySLFMLWagesAmt;
		public USAmountType NrfdblEmplRtntnCrCOVIDAmt;
		public USAmountType TotalTaxAmt;
		public USAmountType TotalPaymentCreditAmt;
		public USAmountType RfdblCrQlfySLFMLWagesAmt;
		public USAmountType RfdblEmplRtntnCrCOVIDAmt;
		public USAmountType TotAdvncPymtEmplrCrReqQtrAmt;
		public USAmountType QHPExpnssSSQlfyPdSLWageAmt;
		public USAmountType QHPExpnssSSQlfyPdFMLWageAmt;
		public USAmountType QlfyWgsPdRtnEmplCOVIDAmt;
		public USAmountType QHPExpnssWgsPdRtnEmplCOVIDAmt;
		public USAmountType TotalSocialSecurityTaxTipAmt;
	}

	public class IRS941ScheduleRTypeClientInformationGrp
	{
		public string ClientEIN;
		public string WageTypeCd;
		public ScheduleRAllocationType ClientAllocationGrp;
	}

	public class IRS941ScheduleRType
	{
		[XmlAttribute("documentId")]
		public string DocumentId;

		[XmlAttribute("documentName")]
		public string DocumentName;

		/// <summary>
		/// Serialized as the enum member's name in the element's text.
		/// </summary>
		public ItemChoiceType10 FilerTypeCd;

		[XmlElement("ClientInformationGrp")]
		public List<IRS941ScheduleRTypeClientInformationGrp> ClientInformationGrp = new List<IRS941ScheduleRTypeClientInformationGrp>();

		/// <summary>
		/// Each of the three aggregate groups is a single element that is omitted while null;
		/// ScheduleRBuilder requires only the last one.
		/// </summary>
		public ScheduleRAllocationType SubtotalForClientsGrp;
		public ScheduleRAllocationType AggregateForEmployeesGrp;
		public ScheduleRAllocationType TotalAggregateAndClientInfoGrp;
	}

	/// <summary>Schedule R (Form 941), the allocation schedule for aggregate filers.</summary>
	[XmlRoot("IRS941ScheduleR", Namespace = IRS8974.Namespace)]
	public class IRS941ScheduleR : IRS941ScheduleRType
	{
		/// <summary>
		/// Uses the namespace declared on IRS8974, both here and in XmlRoot, so both forms come out
		/// in the same namespace.
		/// </summary>
		public string Serialize()
		{
			return SchemaSerializer.Serialize(this, IRS8974.Namespace);
		}
	}
}

namespace Syvetix.EFP.EFileBuilders.Nine41.Builders
{
	using System.Globalization;
	using Syvetix.EFP.EFileBuilders.Core.Exceptions;
	using Syvetix.EFP.EFileBuilders.Nine41.XSDObjects;

	public class BusinessNameBuilder
	{
		private readonly BusinessNameType name = new BusinessNameType();

		public BusinessNameBuilder WithBusinessNameLine1(string line1)
		{
			name.BusinessNameLine1Txt = line1;
			return this;
		}

		public BusinessNameType Build()
		{
			Check.Required(name.BusinessNameLine1Txt, "BusinessNameLine1");
			return name;
		}
	}

	public class Eighty974Builder
	{
		private readonly IRS8974 form = new IRS8974();

		/// <summary>The n-th 8974 of the return (from 0) is IRS8974-1, -2, ...</summary>
		public Eighty974Builder WithDefaultDocumentID(int index)
		{
			// Numbering starts at 1 while index starts at 0, so index 2 gives IRS8974-3. The
			// invariant culture keeps the number's text the same whatever the thread's culture is.
			form.DocumentId = "IRS8974-" + (index + 1).ToString(CultureInfo.InvariantCulture);
			return this;
		}

		public Eighty974Builder WithEIN(string ein)
		{
			form.EIN = ein;
			return this;
		}

		public Eighty974Builder WithBusinessName(BusinessNameType name)
		{
			form.BusinessName = name;
			return this;
		}

		public Eighty974Builder WithEmployerPayrollTaxElections(List<IRS8974TypeEmployerPayrollTaxElectionGrp> elections)
		{
			// Keeps the caller's list itself, not a copy, so later changes to that list show up in
			// the form. A null argument replaces the default empty list.
			form.EmployerPayrollTaxElectionGrp = elections;
			return this;
		}

		public Eighty974Builder WithMaximumAllowablePayrollTaxCredit(decimal value)
		{
			form.MaxAllowablePayrollTaxCreditAmt = value;
			return this;
		}

		public Eighty974Builder WithSocialSecurityTaxAmount(decimal value)
		{
			form.SocialSecurityTaxAmt = value;
			return this;
		}

		public Eighty974Builder WithTaxOnSocialSecurityTipsAmount(decimal value)
		{
			form.TaxOnSocialSecurityTipsAmt = value;
			return this;
		}

		public Eighty974Builder WithTotalSocialSecurityTaxOnWagesAndTipsAmount(decimal value)
		{
			form.TotSocSecTaxOnWagesAndTipsAmt = value;
			return this;
		}

		public Eighty974Builder WithAdjustedSocialSecurityTaxOnWagesAndTipsAmount(decimal value)
		{
			form.AdjSocSecTaxOnWagesAndTipsAmt = value;
			return this;
		}

		public Eighty974Builder AsThirdPartyPayerOfSickPay()
		{
			// The indicator is X once set. Without this call the field stays null and no element
			// is written for it.
			form.ThirdPartyPayerSickPayInd = "X";
			return this;
		}

		public Eighty974Builder AsReceivedSection3121qNoticeAndDemand()
		{
			form.Section3121qNoticeDemandInd = "X";
			return this;
		}

		public Eighty974Builder WithPayrollTaxCreditAmount(decimal value)
		{
			form.PayrollTaxCreditAmt = value;
			return this;
		}

		public IRS8974 Build()
		{
			// The EIN is checked, and replaced by Check.Ein's result, before the business name is
			// checked. An EIN problem is therefore reported first even when the name is missing
			// too.
			form.EIN = Check.Ein(form.EIN, "EIN");
			if (form.BusinessName == null)
				throw new MissingValueException("BusinessName");
			return form;
		}
	}

	public class EmployerPayrollTaxElectionBuilder
	{
		private readonly IRS8974TypeEmployerPayrollTaxElectionGrp election = new IRS8974TypeEmployerPayrollTaxElectionGrp();

		/// <summary>
		/// The setters keep the whole DateTime, but the date-typed element drops the time when it
		/// is written.
		/// </summary>
		public EmployerPayrollTaxElectionBuilder WithEndDate(DateTime date)
		{
			election.EndDt = date;
			return this;
		}

		public EmployerPayrollTaxElectionBuilder WithReturnType(string returnType)
		{
			election.ReturnTypeCd = returnType;
			return this;
		}

		public EmployerPayrollTaxElectionBuilder WithReturnFiledDate(DateTime date)
		{
			election.ReturnFiledDt = date;
			return this;
		}

		public EmployerPayrollTaxElectionBuilder WithGroupMemberEIN(string ein)
		{
			// Checked when set rather than in Build, so an election built without calling this
			// passes Build with a null GroupMemberEIN.
			election.GroupMemberEIN = Check.Ein(ein, "GroupMemberEIN");
			return this;
		}

		public EmployerPayrollTaxElectionBuilder WithPayrollTaxCreditAllocatedAmount(decimal value)
		{
			election.PayrollTaxCreditAllocatedAmt = value;
			return this;
		}

		public EmployerPayrollTaxElectionBuilder WithPriorPayrollTaxCreditAmount(decimal value)
		{
			election.PriorPayrollTaxCreditAmt = value;
			return this;
		}

		public EmployerPayrollTaxElectionBuilder WithRemainingCreditAmount(decimal value)
		{
			election.RemainingCreditAmt = value;
			return this;
		}

		public IRS8974TypeEmployerPayrollTaxElectionGrp Build()
		{
			// The return type must be exactly 941, 943 or 944. Null, an empty string, or 941 with
			// spaces all throw InvalidValueException, which carries the value that was given.
			if (election.ReturnTypeCd != "941" && election.ReturnTypeCd != "943" && election.ReturnTypeCd != "944")
				throw new InvalidValueException("ReturnType", election.ReturnTypeCd);
			return election;
		}
	}

	public class ScheduleRBuilder
	{
		/// <summary>
		/// Built as an IRS941ScheduleR so that the returned object can serialize itself.
		/// </summary>
		private readonly IRS941ScheduleR schedule = new IRS941ScheduleR();

		public ScheduleRBuilder WithDefaultDocumentID()
		{
			schedule.DocumentId = "IRS941ScheduleR";
			return this;
		}

		public ScheduleRBuilder WithDefaultDocumentName()
		{
			schedule.DocumentName = "IRS941ScheduleR";
			return this;
		}

		public ScheduleRBuilder WithFilerType(ItemChoiceType10 filerType)
		{
			schedule.FilerTypeCd = filerType;
			return this;
		}

		public ScheduleRBuilder WithClientInformation(List<IRS941ScheduleRTypeClientInformationGrp> clients)
		{
			// The caller's list is kept by reference, as with the 8974 elections.
			schedule.ClientInformationGrp = clients;
			return this;
		}

		public ScheduleRBuilder WithSubtotalForClients(ScheduleRAllocationType allocation)
		{
			schedule.SubtotalForClientsGrp = allocation;
			return this;
		}

		public ScheduleRBuilder WithAggregateForEmployees(ScheduleRAllocationType allocation)
		{
			schedule.AggregateForEmployeesGrp = allocation;
			return this;
		}

		public ScheduleRBuilder WithTotalAggregateAndClientInfo(ScheduleRAllocationType allocation)
		{
			schedule.TotalAggregateAndClientInfoGrp = allocation;
			return this;
		}

		public IRS941ScheduleR Build()
		{
			// Only the total group is required. A schedule with no clients or no subtotal still
			// builds, and no amounts are compared with each other.
			if (schedule.TotalAggregateAndClientInfoGrp == null)
				throw new MissingValueException("TotalAggregateAndClientInfo");
			return schedule;
		}
	}

	public class ClientInformationBuilder
	{
		private readonly IRS941ScheduleRTypeClientInformationGrp client = new IRS941ScheduleRTypeClientInformationGrp();

		public ClientInformationBuilder WithEIN(string ein)
		{
			client.ClientEIN = Check.Ein(ein, "ClientEIN");
			return this;
		}

		/// <summary>The wage type code of a client: A (wages reported by the agent), B (by the client), C (both).</summary>
		public ClientInformationBuilder WithWageType(string wageType)
		{
			// Blank or whitespace input throws MissingValueException before the code is checked.
			// Anything else outside A, B and C, including lower-case a, throws
			// InvalidValueException.
			if (string.IsNullOrWhiteSpace(wageType))
				throw new MissingValueException("TypeOfWages");
			if (wageType != "A" && wageType != "B" && wageType != "C")
				throw new InvalidValueException("TypeOfWages", wageType);
			client.WageTypeCd = wageType;
			return this;
		}

		public ClientInformationBuilder WithClientAllocation(ScheduleRAllocationType allocation)
		{
			client.ClientAllocationGrp = allocation;
			return this;
		}

		public IRS941ScheduleRTypeClientInformationGrp Build()
		{
			// Only the client EIN is required here, so WageTypeCd and ClientAllocationGrp may
			// still be null when Build returns.
			if (client.ClientEIN == null)
				throw new MissingValueException("ClientEIN");
			return client;
		}
	}

	public class AllocationBuilder
	{
		private readonly ScheduleRAllocationType allocation = new ScheduleRAllocationType();

		public AllocationBuilder WithEmployeeCount(int value)
		{
			// The invariant culture fixes the form of the minus sign. Nothing here rejects a
			// negative count, so -3 is written as -3.
			allocation.EmployeeCnt = value.ToString(CultureInfo.InvariantCulture);
			return this;
		}

		public AllocationBuilder WithWages(decimal value)
		{
			// Each setter wraps its value in a new USAmountType. Calling a setter twice keeps only
			// the last value, and an amount never set stays null and is left out of the XML.
			allocation.WagesAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithFederalIncomeTaxWithheld(decimal value)
		{
			allocation.FederalIncomeTaxWithheldAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithQualifedSickLeaveWages(decimal value)
		{
			allocation.SocialSecurityQlfyPdSLWageAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithQualifiedFamilyLeaveWages(decimal value)
		{
			allocation.SocialSecurityQlfyPdFMLWageAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithTotalSocialSecurityMedicareTaxes(decimal value)
		{
			allocation.TotalSSMdcrTaxAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithTaxDueOnUnreportedTips(decimal value)
		{
			allocation.TaxOnUnreportedTips3121qAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithPayrollTaxCreditAmount(decimal value)
		{
			allocation.PayrollTaxCreditAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithNonrefundableCreditForQualifiedSickAndFamilyLeaveWages(decimal value)
		{
			allocation.NrfdblCrQlfySLFMLWagesAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithNonrefundableEmployeeRetentionCredit(decimal value)
		{
			allocation.NrfdblEmplRtntnCrCOVIDAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithTotalTaxes(decimal value)
		{
			allocation.TotalTaxAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithTotalPayments(decimal value)
		{
			allocation.TotalPaymentCreditAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithRefundableCreditForQualifiedSickAndFamilyLeaveWages(decimal value)
		{
			allocation.RfdblCrQlfySLFMLWagesAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithRefundableEmployeeRetentionCredit(decimal value)
		{
			allocation.RfdblEmplRtntnCrCOVIDAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithTotalAdvancesFromForm7200(decimal value)
		{
			allocation.TotAdvncPymtEmplrCrReqQtrAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithQualifiedSickLeaveHealthPlanExpenses(decimal value)
		{
			allocation.QHPExpnssSSQlfyPdSLWageAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithQualifiedFamilyLeaveHealthPlanExpenses(decimal value)
		{
			allocation.QHPExpnssSSQlfyPdFMLWageAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithQualifiedWagesForEmployeeRetentionCredit(decimal value)
		{
			allocation.QlfyWgsPdRtnEmplCOVIDAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithQualifiedWagesForEmployeeRetentionCreditHealthPlanExpenses(decimal value)
		{
			allocation.QHPExpnssWgsPdRtnEmplCOVIDAmt = new USAmountType(value);
			return this;
		}

		public AllocationBuilder WithTotalTaxOnSocialSecurityWagesAndTips(decimal value)
		{
			allocation.TotalSocialSecurityTaxTipAmt = new USAmountType(value);
			return this;
		}

		public ScheduleRAllocationType Build()
		{
			// Checks nothing and computes nothing: totals such as TotalTaxAmt are exactly what the
			// caller passed, not sums of the other amounts.
			return allocation;
		}
	}
}
