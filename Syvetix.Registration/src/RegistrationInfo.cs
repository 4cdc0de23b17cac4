using System;

namespace Syvetix.Registration
{
	/// <summary>A company's registration, as the registration service confirmed it.</summary>
	[Serializable]
	public class RegistrationInfo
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
		/// <summary>The registration service's date when it confirmed the registration.</summary>
		public DateTime serverdate { get; set; }
		public string TheirID { get; set; }
		public string TheirCompanyName { get; set; }
	}
}
