using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
	/// <summary>Works out a filing's totals; the engine asks the one that supports the filing (lowest Priority first).</summary>
	public interface IEFPTotaler
	{
		bool SupportsSubmissionType(SubmissionType submissionType);
		bool SupportsAtlasType(string atlasType);
		bool SupportsJurisdiction(string jurisdiction);
		int Priority { get; }
		List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd,
			List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType);
	}

	/// <summary>Checks a filing's data for one company; every validator that supports the filing runs.</summary>
	public interface IEFPValidator
	{
		bool SupportsSubmissionType(SubmissionType submissionType);
		bool SupportsAtlasType(string atlasType);
		bool SupportsJurisdiction(string jurisdiction);
		List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
			string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd,
			string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo,
			bool validateAfterFileBuild);
	}

	/// <summary>Checks a built e-file against the schemas of its spec.</summary>
	public interface IEFPXsdValidator
	{
		bool SupportsSpec(int specID);
		List<EFPError> ValidateFile(int specID, byte[] efile, byte[] validationSchemasZipFile);
	}
}
