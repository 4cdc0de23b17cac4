using Syvetix.EFP.EFPCommon;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using System.Collections.Generic;
using System.Linq;
using EFPWebServiceSpace = Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// Reads the agencies' payments, payment frequencies, returns, jurisdictions and the taxes each
    /// payroll source supports from the EFP web service.
    /// </summary>
    public class AtlasDataWebService : IAtlasDataInterface
    {
        public List<EPayment> GetEPayments()
        {
            return (EFPWebService.Client.GetAtlasEPayments() ?? new EFPWebServiceSpace.EPayment[0]).Select(s => new EPayment()
            {
                AtlasEPaymentID = s.AtlasEPaymentID,
                Type = s.Type,
                Jurisdiction = s.Jurisdiction,
                FriendlyPaymentName = s.FriendlyPaymentName,
                Agency = s.Agency,
                OnlyMarriedOnThirdMonth = s.OnlyMarriedOnThirdMonth,
                OnlyMarriedWhenPaymentFrequencyIs = s.OnlyMarriedWhenPaymentFrequencyIs
            }).ToList();
        }

        public List<EPaymentFrequency> GetEPaymentFrequencies()
        {
            return (EFPWebService.Client.GetAtlasEPaymentFrequencies() ?? new EFPWebServiceSpace.EPaymentFrequency[0]).Select(s => new EPaymentFrequency()
            {
                Type = s.Type,
                Jurisdiction = s.Jurisdiction,
                Frequency = s.Frequency,
                VoucherName = s.VoucherName
            }).ToList();
        }

        public List<EFiling> GetEFilings()
        {
            return (EFPWebService.Client.GetAtlasEFilings() ?? new EFPWebServiceSpace.EFiling[0]).Select(s => new EFiling()
            {
                AtlasEFilingID = s.AtlasEFilingID,
                Type = s.Type,
                Jurisdiction = s.Jurisdiction,
                PaymentType = s.PaymentType,
                PaymentFrequency = s.PaymentFrequency,
                FriendlyName = s.FriendlyName,
                FormName = s.FormName
            }).ToList();
        }

        public List<JurisdictionRow> GetJurisdictions()
        {
            return (EFPWebService.Client.GetAtlasJurisdictions() ?? new EFPWebServiceSpace.JurisdictionRow[0]).Select(s => new JurisdictionRow()
            {
                Jurisdiction = s.Jurisdiction,
                Name = s.Name,
                Abbreviation = s.Abbreviation
            }).ToList();
        }

        public List<TypeJurAndMore> GetSupportedTypeJurs(PayrollSources source)
        {
            return (EFPWebService.Client.GetSupportedTypeJursForPayrollViewerSource(source.ToString()) ?? new EFPWebServiceSpace.TypeJurAndMore[0]).Select(s => new TypeJurAndMore()
            {
                Type = s.Type,
                Jurisdiction = s.Jurisdiction,
                Classification = s.Classification
            }).ToList();
        }
    }
}
