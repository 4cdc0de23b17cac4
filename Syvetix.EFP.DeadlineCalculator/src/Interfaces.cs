using System;
using System.Collections.Generic;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// The payment and filing tracking records of one company.
    /// </summary>
    public interface IDeadlineTrackerInfo
    {
        List<FilingTrackingInfo> FilingTrackingInfos { get; }
        List<PaymentTrackingInfo> PaymentTrackingInfos { get; }
        void SaveAll();
    }

    /// <summary>
    /// A deadline shown on the calendar.
    /// </summary>
    public interface IEFPDeadline
    {
    }

    /// <summary>
    /// Where the agencies' payment, return and jurisdiction data comes from (AtlasUtils reads it
    /// once per interface that is set).
    /// </summary>
    public interface IAtlasDataInterface
    {
        List<EPayment> GetEPayments();
        List<EPaymentFrequency> GetEPaymentFrequencies();
        List<EFiling> GetEFilings();
        List<JurisdictionRow> GetJurisdictions();
        List<TypeJurAndMore> GetSupportedTypeJurs(PayrollSources source);
    }
}

namespace Syvetix.EFP.DeadlineCalculator.PayrollViewer
{
    public enum PayrollSources
    {
        GP,
        GSCDataSource,
        FilingSetupWorkset
    }

    /// <summary>
    /// The payroll of a company as an accounting package's filer hands it in: the tax liabilities
    /// of its checks.
    /// </summary>
    public interface IPayrollViewer
    {
        void Init(string[] args, IDeadlineTrackerInfo deadlineTrackerInfo);
        /// <summary>The liability of the checks dated from..to, both days included.</summary>
        LiabilityTotal GetPaymentLiability(TypeJur tj, DateTime from, DateTime to);
        /// <summary>The liability per check date from..to, in date order.</summary>
        List<BasicLiability> GetPaymentLiabilitiesGroupedByDate(TypeJur tj, DateTime from, DateTime to);
        /// <summary>The first check date with a liability; DateTime.MinValue when there is none.</summary>
        DateTime GetFirstDateCompanyAccruedLiability(TypeJur tj);
        bool HasEverHadOverXLiabilityInAPayroll(TypeJur tj, decimal x, DateTime since);
        /// <summary>The PA local services tax is paid together with the local earned income tax.</summary>
        bool IsCombinedPALocal { get; }
    }
}
