using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Syvetix.EFP.DeadlineCalculator;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using Syvetix.EFP.EFPCommon;

namespace Syvetix.TalreVia
{
    /// <summary>The agencies' payment, return and jurisdiction tables for the tax calendar, read from the EFP web service.</summary>
    public class AtlasDataWebService : IAtlasDataInterface
    {
        private static List<T> Read<T>(string table)
        {
            string xml = EFPWebService.Client.GetAtlasTable(table);
            if (string.IsNullOrEmpty(xml))
                return new List<T>();
            using (StringReader reader = new StringReader(xml))
            {
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(reader);
            }
        }

        public List<EPayment> GetEPayments()
        {
            return Read<EPayment>("EPayments");
        }

        public List<EPaymentFrequency> GetEPaymentFrequencies()
        {
            return Read<EPaymentFrequency>("EPaymentFrequencies");
        }

        public List<EFiling> GetEFilings()
        {
            return Read<EFiling>("EFilings");
        }

        public List<JurisdictionRow> GetJurisdictions()
        {
            return Read<JurisdictionRow>("Jurisdictions");
        }

        public List<TypeJurAndMore> GetSupportedTypeJurs(PayrollSources source)
        {
            return Read<TypeJurAndMore>("SupportedTypeJurs." + source);
        }
    }
}
