/*
 * Holds the company name as a per-user .NET application setting; all callers share the one Default
 * instance, which Synchronized wraps for use across threads, and a changed value is kept only
 * after Save is called on it.
 */
namespace Syvetix.TalreVia.Properties
{
    /// <summary>The user's settings of the program (the company name last logged in with).</summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string CompanyName
        {
            get { return (string)this["CompanyName"]; }
            set { this["CompanyName"] = value; }
        }
    }
}
