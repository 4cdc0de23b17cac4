/*
 * Typed access to the bitmaps stored in the assembly's Resources resource set. One ResourceManager
 * is created on first use and shared by every property. Each image property asks it for the entry
 * of that exact name, using the Culture set here, and casts the result to Bitmap.
 */
namespace Syvetix.TalreVia.Properties
{
    /// <summary>The program's images (Resources.resx).</summary>
    internal class Resources
    {
        /// <summary>
        /// Created lazily by the ResourceManager property and kept for the rest of the process.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on first request. The base name must match the embedded resource set's
                // full name, or lookups throw MissingManifestResourceException.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Syvetix.TalreVia.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null by default, which makes ResourceManager use the current UI culture. Setting it
        /// changes every later image lookup.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Each get does a fresh lookup by name. An entry missing from the set yields null, and the
        /// cast passes that through as a null Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Calendar1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Calendar1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap EFile2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("EFile2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Forms2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Forms2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap GSCSplashNew
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GSCSplashNew", resourceCulture); }
        }

        internal static System.Drawing.Bitmap GSThinking_Blue
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GSThinking_Blue", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Header
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Header", resourceCulture); }
        }

        internal static System.Drawing.Bitmap History2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("History2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap HorizontalSplitterBackground
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("HorizontalSplitterBackground", resourceCulture); }
        }

        internal static System.Drawing.Bitmap RecentTaxChanges2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RecentTaxChanges2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Syvetix_Logo_Blue
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Syvetix_Logo_Blue", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Tax_Filing_Center_Blue
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Tax_Filing_Center_Blue", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TempSplashBackground
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TempSplashBackground", resourceCulture); }
        }

        internal static System.Drawing.Bitmap VerticalSplitterBackground
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("VerticalSplitterBackground", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cmictrans
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cmictrans", resourceCulture); }
        }

        /// <summary>
        /// Lookups are case-sensitive by default, so lower-case names such as this one must be
        /// matched exactly as written in the resource set.
        /// </summary>
        internal static System.Drawing.Bitmap logo_trans_white
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo_trans_white", resourceCulture); }
        }

        internal static System.Drawing.Bitmap thinking
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("thinking", resourceCulture); }
        }

        internal static System.Drawing.Bitmap thinking2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("thinking2", resourceCulture); }
        }
    }
}
