using System;

namespace Syvetix.Registration.ServiceModels.CloudModels.ProductRegistration
{
	/// <summary>Asks the registration service about the company that the client's registration key is for.</summary>
	public class CompanyRegistrationInformationRequest
	{
		public string CompanyName { get; set; }
		public string TheirID { get; set; }
	}

	/// <summary>The registration service's answer: the company's registration, or ErrorMessage.</summary>
	public class CompanyRegistrationInformation
	{
		public AccountingPackageInfo AccountingPackage { get; set; }
		public bool AllowEPay { get; set; }
		public string CompanyName { get; set; }
		public string DealerName { get; set; }
		public string GSPackage { get; set; }
		public DateTime LastRenewalDate { get; set; }
		public int ParentCompanyID { get; set; }
		public DateTime PurchaseDate { get; set; }
		public string RegistrationKey { get; set; }
		public DateTime ServerDate { get; set; }
		public string TheirID { get; set; }
		public string ErrorMessage { get; set; }
	}
}
