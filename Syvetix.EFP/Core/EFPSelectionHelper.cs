using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
	/// <summary>
	/// Finds the totaler and the validators of a filing among every IEFPTotaler and IEFPValidator class of the engine,
	/// by what they say they support. Of the totalers that support a filing, one written for it wins over a _Default*
	/// one (those are the fallbacks), then the lowest Priority wins; validators all run.
	/// </summary>
	public static class EFPSelectionHelper
	{
		static List<IEFPTotaler> _totalers;
		static List<IEFPValidator> _validators;

		static List<T> Implementations<T>()
		{
			Type wanted = typeof(T);
			return Assembly.GetExecutingAssembly().GetTypes()
				.Where(t => wanted.IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
				.Select(t => (T)Activator.CreateInstance(t, true)).ToList();
		}

		static List<IEFPTotaler> Totalers
		{
			get { return _totalers ?? (_totalers = Implementations<IEFPTotaler>()); }
		}

		static List<IEFPValidator> Validators
		{
			get { return _validators ?? (_validators = Implementations<IEFPValidator>()); }
		}

		static bool IsFallback(object totaler)
		{
			return totaler.GetType().Name.StartsWith("_Default");
		}

		/// <summary>The totaler of the filing, or null when none supports it.</summary>
		public static IEFPTotaler GetTotalerFor(SubmissionType submissionType, string atlasType, string jurisdiction)
		{
			return Totalers.Where(t => t.SupportsSubmissionType(submissionType) && t.SupportsAtlasType(atlasType) && t.SupportsJurisdiction(jurisdiction))
				.OrderBy(t => IsFallback(t)).ThenBy(t => t.Priority).FirstOrDefault();
		}

		/// <summary>Every validator that supports the filing.</summary>
		public static List<IEFPValidator> GetValidatorsFor(SubmissionType submissionType, string atlasType, string jurisdiction)
		{
			return Validators.Where(v => v.SupportsSubmissionType(submissionType) && v.SupportsAtlasType(atlasType) && v.SupportsJurisdiction(jurisdiction)).ToList();
		}

		/// <summary>The totals of the filing from its totaler; the totaler's findings go to additionalErrors. Empty when no totaler supports it.</summary>
		public static List<EFPTotal> GetTotals(IDataProvider dataProvider, SubmissionType submissionType, string atlasType, FilingInfo eFiling,
			DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			IEFPTotaler totaler = GetTotalerFor(submissionType, atlasType, eFiling.Jurisdiction);
			if (totaler == null)
				return new List<EFPTotal>();
			return totaler.GetTotals(dataProvider, eFiling, reportingPeriodStart, reportingPeriodEnd, totalsFromCreator ?? new List<EFPTotal>(), additionalErrors, sourceWorkspaceType);
		}

		/// <summary>The companies a filing of the jurisdiction covers: federal, Canadian, state ("US-XX") or local ("US-XX-...").</summary>
		public static List<Dictionary<string, object>> CompaniesFor(IDataProvider dataProvider, string jurisdiction)
		{
			if (jurisdiction == EFPCommon.Jurisdiction.US)
				return dataProvider.Companies;
			if (jurisdiction == EFPCommon.Jurisdiction.CA || jurisdiction == EFPCommon.Jurisdiction.CA_QC)
				return dataProvider.CompaniesForCanada;
			if (jurisdiction.Length == 5)
				return dataProvider.CompaniesForState(jurisdiction.Substring(3, 2));
			return dataProvider.CompaniesForLocal(jurisdiction.Substring(3, 2), jurisdiction);
		}

		/// <summary>Runs every validator of the filing for each company the filing covers, and returns all they find.</summary>
		public static List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
			string atlasType, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
		{
			var errors = new List<EFPError>();
			List<IEFPValidator> validators = GetValidatorsFor(submissionType, atlasType, fileInfo.Jurisdiction);
			foreach (Dictionary<string, object> company in CompaniesFor(dataProvider, fileInfo.Jurisdiction))
			{
				string companyID = company.GetString("CompanyID");
				string companyName = company.GetString("CompanyName");
				foreach (IEFPValidator validator in validators)
					errors.AddRange(validator.Validate(dataProvider, submissionType, sourceWorkspaceType, sourceWorkspaceID, atlasType, fileInfo.Jurisdiction, atlasID,
						reportingPeriodStart, reportingPeriodEnd, companyID, companyName, company, fileInfo, payInfo, validateAfterFileBuild));
			}
			return errors;
		}
	}
}
