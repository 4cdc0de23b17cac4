namespace Syvetix.GSUtils
{
	/// <summary>A company of the accounting package: its id there, its name and its tax id (EIN).</summary>
	public class CompanyInformation
	{
		public string TheirID { get; set; }
		public string TheirName { get; set; }
		public string TheirTaxID { get; set; }
	}
}
