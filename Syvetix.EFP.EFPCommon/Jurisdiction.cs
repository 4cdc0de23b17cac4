namespace Syvetix.EFP.EFPCommon
{
	/// <summary>The country jurisdictions of the e-file engine (states and locals are "US-XX" and "US-XX-Local").</summary>
	public static class Jurisdiction
	{
		public const string US = "US";
		public const string CA = "CA";
		public const string CA_QC = "CA-QC";
	}
}
