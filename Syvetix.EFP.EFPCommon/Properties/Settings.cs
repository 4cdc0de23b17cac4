using System.Configuration;

namespace Syvetix.EFP.EFPCommon.Properties
{
	/// <summary>The settings of the EFP common library (overridden in the program's .config file).</summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[ApplicationScopedSetting]
		[SpecialSetting(SpecialSetting.WebServiceUrl)]
		[DefaultSettingValue("http://127.0.0.1:8731/EFPWebService.svc")]
		public string EFPWebServiceUrl
		{
			get { return (string)this["EFPWebServiceUrl"]; }
		}
	}
}
