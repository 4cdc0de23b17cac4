namespace Syvetix.EFP.EFPCommon
{
	/// <summary>The GSAPI's answer to validating a filing snapshot before it is submitted (gsc/validatefilingsnapshot); the submitter reads none of it.</summary>
	public class ValidationResult
	{
	}
}
