// STAND-IN: the Dynamics GP filer's cached payroll viewer. Dynamics GP (a SQL Server database) can't run
// here; this viewer serves a company's tax liabilities per check date and its new-hire options from GPPayrollData.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Syvetix.EFP.DeadlineCalculator;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;

namespace Syvetix.GPWizard
{
	public class GPPayrollViewerCached : IPayrollViewer
	{
		private readonly string dataFile;
		private XElement data;
		private IDeadlineTrackerInfo deadlineTrackerInfo;

		/// <summary>Reads GPPayrollData.xml beside this assembly.</summary>
		public GPPayrollViewerCached() : this(Path.Combine(Path.GetDirectoryName(typeof(GPPayrollViewerCached).Assembly.Location), "GPPayrollData.xml"))
		{
		}

		public GPPayrollViewerCached(string dataFile)
		{
			this.dataFile = dataFile;
			data = XElement.Load(dataFile);
		}

		/// <summary>Reads the data file again (the liabilities GP would cache for the company).</summary>
		public void Init(string[] args, IDeadlineTrackerInfo deadlineTrackerInfo)
		{
			this.deadlineTrackerInfo = deadlineTrackerInfo;
			data = XElement.Load(dataFile);
		}

		private IEnumerable<BasicLiability> Liabilities(TypeJur tj)
		{
			return data.Elements("Liability")
				.Where(l => (string)l.Attribute("Type") == tj.Type && (string)l.Attribute("Jurisdiction") == tj.Jurisdiction)
				.Select(l => new BasicLiability()
				{
					CheckDate = DateTime.Parse((string)l.Attribute("CheckDate"), CultureInfo.InvariantCulture),
					LiabilityAmount = decimal.Parse((string)l.Attribute("Amount"), CultureInfo.InvariantCulture),
					TaxBase = decimal.Parse((string)l.Attribute("TaxBase") ?? "0", CultureInfo.InvariantCulture)
				});
		}

		public LiabilityTotal GetPaymentLiability(TypeJur tj, DateTime from, DateTime to)
		{
			List<BasicLiability> inRange = Liabilities(tj).Where(l => l.CheckDate.Date >= from.Date && l.CheckDate.Date <= to.Date).ToList();
			return new LiabilityTotal() { Amount = inRange.Sum(l => l.LiabilityAmount), TaxBase = inRange.Sum(l => l.TaxBase) };
		}

		public List<BasicLiability> GetPaymentLiabilitiesGroupedByDate(TypeJur tj, DateTime from, DateTime to)
		{
			return Liabilities(tj).Where(l => l.CheckDate.Date >= from.Date && l.CheckDate.Date <= to.Date)
				.GroupBy(l => l.CheckDate.Date)
				.Select(g => new BasicLiability() { CheckDate = g.Key, LiabilityAmount = g.Sum(l => l.LiabilityAmount), TaxBase = g.Sum(l => l.TaxBase) })
				.OrderBy(l => l.CheckDate).ToList();
		}

		public DateTime GetFirstDateCompanyAccruedLiability(TypeJur tj)
		{
			List<BasicLiability> liabilities = Liabilities(tj).Where(l => l.LiabilityAmount != 0).ToList();
			return liabilities.Count == 0 ? DateTime.MinValue : liabilities.Min(l => l.CheckDate.Date);
		}

		public bool HasEverHadOverXLiabilityInAPayroll(TypeJur tj, decimal x, DateTime since)
		{
			return GetPaymentLiabilitiesGroupedByDate(tj, since, DateTime.MaxValue).Any(l => l.LiabilityAmount > x);
		}

		public bool IsCombinedPALocal
		{
			get { return (bool?)data.Attribute("CombinedPALocal") ?? false; }
		}

		public List<string> GetNewHireWorkLocationStates()
		{
			return data.Elements("WorkLocationState").Select(s => s.Value).ToList();
		}

		public NewHireOptionsContainer GetNewHireOptions()
		{
			XElement options = data.Element("NewHireOptions");
			if (options == null)
				return null;
			return new NewHireOptionsContainer()
			{
				ValidForUseAdjustedHireDate = (bool?)options.Attribute("ValidForUseAdjustedHireDate") ?? false,
				ValidForHealthInsuranceAvailable = (bool?)options.Attribute("ValidForHealthInsuranceAvailable") ?? false,
				ValidForDependentHealthInsuranceAvailable = (bool?)options.Attribute("ValidForDependentHealthInsuranceAvailable") ?? false,
				ValidForHealthInsuranceWaitingPeriod = (bool?)options.Attribute("ValidForHealthInsuranceWaitingPeriod") ?? false,
				ValidForIowaEINSuffix = (bool?)options.Attribute("ValidForIowaEINSuffix") ?? false,
				UseAdjustedHireDate = (bool?)options.Attribute("UseAdjustedHireDate") ?? false,
				DependentHealthInsuranceAvailable = (bool?)options.Attribute("DependentHealthInsuranceAvailable") ?? false,
				HealthInsuranceAvailable = (bool?)options.Attribute("HealthInsuranceAvailable") ?? false,
				HealthInsuranceWaitingPeriod = (int?)options.Attribute("HealthInsuranceWaitingPeriod") ?? 0,
				IowaEINSuffix = (string)options.Attribute("IowaEINSuffix") ?? ""
			};
		}

		/// <summary>Stores the company's new-hire options in the data file.</summary>
		public void SetNewHireOptionsForTaxCalendar(string iowaEINSuffix, bool useAdjustedHireDate, bool dependentHealthInsuranceAvailable, bool healthInsuranceAvailable, int healthInsuranceWaitingPeriod)
		{
			XElement options = data.Element("NewHireOptions");
			if (options == null)
				data.Add(options = new XElement("NewHireOptions"));
			options.SetAttributeValue("IowaEINSuffix", iowaEINSuffix);
			options.SetAttributeValue("UseAdjustedHireDate", useAdjustedHireDate);
			options.SetAttributeValue("DependentHealthInsuranceAvailable", dependentHealthInsuranceAvailable);
			options.SetAttributeValue("HealthInsuranceAvailable", healthInsuranceAvailable);
			options.SetAttributeValue("HealthInsuranceWaitingPeriod", healthInsuranceWaitingPeriod);
			data.Save(dataFile);
		}
	}
}
