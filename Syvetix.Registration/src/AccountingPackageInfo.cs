using System;

namespace Syvetix.Registration
{
	/// <summary>The accounting package that a registration is for.</summary>
	[Serializable]
	public class AccountingPackageInfo
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public string Vendor { get; set; }
		public string Version { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
