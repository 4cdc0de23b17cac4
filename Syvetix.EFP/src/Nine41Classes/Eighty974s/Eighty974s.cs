/*
 * Plain data holders with no logic: Eighty974Info carries company identity, payroll tax credit and
 * social security tax amounts, two flags and a sequence of EmployerPayrollTaxElectionInfo rows,
 * each with its own dates, return details and credit amounts. Both classes expose an Eighty974ID,
 * and nothing here cross-checks the two.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP.Nine41Classes.Eighty974s
{
	public class EmployerPayrollTaxElectionInfo
	{
		public int Eighty974ID { get; set; }

		public DateTime EndDate { get; set; }

		public string ReturnType { get; set; }

		public DateTime ReturnFiledDate { get; set; }

		public string GroupMemberEIN { get; set; }

		public decimal PayrollTaxCreditAllocatedAmount { get; set; }

		public decimal PriorPayrollTaxCreditAmount { get; set; }

		public decimal RemainingPayrollTaxCreditAmount { get; set; }
	}
	public class Eighty974Info
	{
		public string CompanyID { get; set; }

		public int Eighty974ID { get; set; }

		public string EIN { get; set; }

		public string BusinessNameLine1 { get; set; }

		/// <summary>
		/// This has no initializer, so it stays null until a caller assigns a sequence.
		/// </summary>
		public IEnumerable<EmployerPayrollTaxElectionInfo> EmployerPayrollTaxElections { get; set; }

		public decimal MaximumAllowablePayrollTaxCredit { get; set; }

		public decimal SocialSecurityTaxAmount { get; set; }

		public decimal SocialSecurityTipsTaxAmount { get; set; }

		public decimal AdjustedSocialSecurityTax { get; set; }

		public bool ThirdPartyPayerOfSickPay { get; set; }

		public bool Section3121qNoticeAndDemand { get; set; }

		public decimal PayrollTaxCreditAmount { get; set; }
	}
}
