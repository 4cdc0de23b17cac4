namespace Syvetix.TalreVia.Properties
{
	/// <summary>The setting that Syvetix.TalreVia's single sign-on client reads for its address (see GSClientSecurityCommon.ServiceAddresses).</summary>
	internal sealed class Settings
	{
		private static readonly Settings defaultInstance = new Settings();

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		public string TalreVia_GSSSOWS_SignOnService
		{
			get { return GSClientSecurityCommon.ServiceAddresses.SignOnService; }
		}
	}
}
