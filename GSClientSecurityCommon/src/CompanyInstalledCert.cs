using System.Security.Cryptography.X509Certificates;

namespace GSClientSecurityCommon
{
	/// <summary>A company's certificate installed in the user's certificate store.</summary>
	public class CompanyInstalledCert
	{
		public CompanyInstalledCert(int parentCompanyID, X509Certificate2 cert)
		{
			ParentCompanyID = parentCompanyID;
			TheCert = cert;
		}

		/// <summary>The parent company that the certificate was issued to.</summary>
		public int ParentCompanyID { get; private set; }

		public X509Certificate2 TheCert { get; private set; }

		public override string ToString()
		{
			return ParentCompanyID + " (" + TheCert.SerialNumber + ")";
		}
	}
}
