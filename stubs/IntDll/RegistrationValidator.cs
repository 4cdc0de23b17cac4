// STAND-IN: the media engine's offline licence check, which proves a registration key without the maker's
// servers. No key can be proved here, so it refuses every one: Validate and GetAccountingPackage throw a
// SecurityException, and the engine's offline calls end there.
using System.Security;

namespace SyveTix
{
	public class RegistrationValidator
	{
		public RegistrationValidator()
		{
		}

		/// <summary>Proves that the key registers the company for the package; throws a SecurityException when it does not.</summary>
		public void Validate(string compname, string regkey, int packid)
		{
			throw new SecurityException("The registration key could not be validated offline for '" + compname + "'.");
		}

		/// <summary>The accounting package that the key registers the company for; throws a SecurityException when it registers none.</summary>
		public object GetAccountingPackage(string compName, string regkey, int packid)
		{
			throw new SecurityException("The registration key could not be validated offline for '" + compName + "'.");
		}
	}
}
