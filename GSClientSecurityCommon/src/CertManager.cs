using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace GSClientSecurityCommon
{
	/// <summary>
	/// The company certificates of a product: certificates in the user's personal store whose subject names the
	/// product (OU) and the parent company (CN, its number). One of them is the selected one, which the secure
	/// services present.
	/// </summary>
	public class CertManager
	{
		public enum ProductName
		{
			GSC
		}

		private static readonly CertManager instance = new CertManager();

		private StoreLocation storeLocation = StoreLocation.CurrentUser;
		private ProductName product = ProductName.GSC;

		public static CertManager Instance
		{
			get { return instance; }
		}

		/// <summary>The certificate that the services present; null until one is swapped in.</summary>
		public CompanyInstalledCert SelectedCert { get; private set; }

		public void ConfigureForProduct(StoreLocation location, ProductName productName)
		{
			storeLocation = location;
			product = productName;
		}

		public void SwapSelectedInstalledCert(CompanyInstalledCert cert)
		{
			SelectedCert = cert;
		}

		public static IEnumerable<CompanyInstalledCert> GetInstalledUserCerts()
		{
			string errors;
			return GetInstalledUserCerts(out errors);
		}

		/// <summary>The product's company certificates in the store; errors tells of those that can't be used.</summary>
		public static IEnumerable<CompanyInstalledCert> GetInstalledUserCerts(out string errors)
		{
			var found = new List<CompanyInstalledCert>();
			var problems = new StringBuilder();
			var store = new X509Store(StoreName.My, instance.storeLocation);
			try
			{
				store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
				foreach (X509Certificate2 cert in store.Certificates)
				{
					if (!string.Equals(SubjectPart(cert, "OU"), instance.product.ToString(), StringComparison.OrdinalIgnoreCase))
						continue;
					int parentCompanyID;
					if (!int.TryParse(SubjectPart(cert, "CN"), out parentCompanyID))
						problems.AppendLine(cert.Subject + ": no company in its name");
					else if (!cert.HasPrivateKey)
						problems.AppendLine(cert.Subject + ": no private key");
					else if (cert.NotAfter < DateTime.Now)
						problems.AppendLine(cert.Subject + ": expired " + cert.NotAfter.ToShortDateString());
					else
						found.Add(new CompanyInstalledCert(parentCompanyID, cert));
				}
			}
			catch (Exception ex)
			{
				problems.AppendLine("The certificate store can't be read: " + ex.Message);
			}
			finally
			{
				store.Close();
			}
			errors = problems.ToString();
			return found;
		}

		/// <summary>
		/// Asks the registration service for the company certificate that belongs to a registration key and installs it
		/// in the store; the service refuses a key it doesn't know (a WebException).
		/// </summary>
		public static void RegToCert(string regkey)
		{
			var request = (HttpWebRequest)WebRequest.Create(ServiceAddresses.RegistrationService.TrimEnd('/') + "/certificate");
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			byte[] body = Encoding.UTF8.GetBytes("RegistrationKey=" + Uri.EscapeDataString(regkey ?? ""));
			using (Stream stream = request.GetRequestStream())
				stream.Write(body, 0, body.Length);
			byte[] pfx;
			using (var response = (HttpWebResponse)request.GetResponse())
			using (var memory = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(memory);
				pfx = memory.ToArray();
				// A refusal is the service's status in JSON, not a certificate.
				if ((response.ContentType ?? "").StartsWith("application/json", StringComparison.OrdinalIgnoreCase))
					throw new WebException("The registration service gave no certificate for the key: " + Encoding.UTF8.GetString(pfx));
			}
			var cert = new X509Certificate2(pfx, (string)null, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.UserKeySet);
			var store = new X509Store(StoreName.My, instance.storeLocation);
			try
			{
				store.Open(OpenFlags.ReadWrite);
				store.Add(cert);
			}
			finally
			{
				store.Close();
			}
		}

		private static string SubjectPart(X509Certificate2 cert, string part)
		{
			foreach (string piece in cert.Subject.Split(','))
			{
				string[] pair = piece.Trim().Split(new[] { '=' }, 2);
				if (pair.Length == 2 && pair[0].Trim() == part)
					return pair[1].Trim();
			}
			return null;
		}
	}
}
