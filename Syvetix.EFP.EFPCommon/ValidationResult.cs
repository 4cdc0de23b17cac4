namespace Syvetix.EFP.EFPCommon
{
	/// <summary>The GSAPI's answer to validating a filing snapshot before it is submitted (gsc/validatefilingsnapshot).</summary>
	public class ValidationResult
	{
		/// <summary>Whether the snapshot may be built and submitted.</summary>
		public bool IsValid { get; set; }
	}
}
