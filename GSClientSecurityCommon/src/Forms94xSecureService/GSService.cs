namespace GSClientSecurityCommon.Forms94xSecureService
{
	/// <summary>The GS service as the 94x submitter calls it: the status of a 94x submission with the status text last.</summary>
	public class GSService : GSSecureService.GSService
	{
		public GSService() :
				base("")
		{
		}

		/// <summary>"Submitted", "Aborted" or the submission's state while it is under way; status tells more.</summary>
		public string Get94xSubStatus(string key, string GSid, out string status)
		{
			return Get94xSubStatus(out status, key, GSid);
		}
	}
}
