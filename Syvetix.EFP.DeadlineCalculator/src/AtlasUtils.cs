using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// The agencies' payments, returns and jurisdictions, read once from the data interface that
    /// the program sets (the EFP web service until it sets one: the deadlines are recalculated at start).
    /// </summary>
    public static class AtlasUtils
    {
        private static IAtlasDataInterface atlasData = new AtlasDataWebService();
        private static List<EPayment> ePayments;
        private static Dictionary<TypeJur, List<EPaymentFrequency>> ePayPaymentFrequencies;
        private static List<EFiling> eFilings;
        private static List<JurisdictionRow> jurisdictions;
        private static readonly Dictionary<PayrollSources, List<TypeJurAndMore>> supportedTypeJurs = new Dictionary<PayrollSources, List<TypeJurAndMore>>();

        /// <summary>Sets where the data comes from; what was read from the one before is forgotten.</summary>
        public static void SetAtlasDataInterface(IAtlasDataInterface dataInterface)
        {
            atlasData = dataInterface;
            ePayments = null;
            ePayPaymentFrequencies = null;
            eFilings = null;
            jurisdictions = null;
            supportedTypeJurs.Clear();
        }

        public static IEnumerable<EPayment> AtlasEPaymentInformations
        {
            get
            {
                if (ePayments == null)
                    ePayments = atlasData == null ? new List<EPayment>() : atlasData.GetEPayments() ?? new List<EPayment>();
                return ePayments;
            }
        }

        /// <summary>The allowed payment frequencies of each type and jurisdiction; null while no data interface is set.</summary>
        public static Dictionary<TypeJur, List<EPaymentFrequency>> EPay_PaymentFrequencies
        {
            get
            {
                if (ePayPaymentFrequencies == null && atlasData != null)
                {
                    ePayPaymentFrequencies = (atlasData.GetEPaymentFrequencies() ?? new List<EPaymentFrequency>())
                        .GroupBy(f => new TypeJur(f.Type, f.Jurisdiction))
                        .ToDictionary(g => g.Key, g => g.ToList());
                }
                return ePayPaymentFrequencies;
            }
        }

        public static IEnumerable<EFiling> AtlasEFilingInformations
        {
            get
            {
                if (eFilings == null)
                    eFilings = atlasData == null ? new List<EFiling>() : atlasData.GetEFilings() ?? new List<EFiling>();
                return eFilings;
            }
        }

        public static IEnumerable<JurisdictionRow> Jurisdictions
        {
            get
            {
                if (jurisdictions == null)
                    jurisdictions = atlasData == null ? new List<JurisdictionRow>() : atlasData.GetJurisdictions() ?? new List<JurisdictionRow>();
                return jurisdictions;
            }
        }

        public static List<TypeJurAndMore> GetSupportedTypeJursForPayrollViewerSource(PayrollSources source)
        {
            if (!supportedTypeJurs.ContainsKey(source))
                supportedTypeJurs[source] = atlasData == null ? new List<TypeJurAndMore>() : atlasData.GetSupportedTypeJurs(source) ?? new List<TypeJurAndMore>();
            return supportedTypeJurs[source];
        }

        public static EPayment GetAtlasPaymentInformationFor(string jurisdiction, string type)
        {
            return AtlasEPaymentInformations.FirstOrDefault(p => p.Jurisdiction == jurisdiction && p.Type == type);
        }
    }
}
