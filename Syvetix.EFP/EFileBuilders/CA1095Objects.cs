/*
 * Describes California's health coverage transmission as classes that XmlSerializer writes under
 * the FTB namespace, plus fluent builders that fill them. Form1094CBuilder checks employer and
 * correction data, and SubmissionBuilder joins that form with a header and the 1095-Cs.
 * TransmissionBuilder then gathers the submissions, and Serialize turns the whole tree into text.
 * Each builder owns one object from its construction and Build returns that same instance, so
 * setters called after Build still change it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Syvetix.EFP.EFileBuilders.Core;

namespace Syvetix.EFP.EFileBuilders.CA1095.XSDObjects.CSeries
{
	/// <summary>A transmission of California's health coverage information returns (1094-C with its 1095-Cs), one submission per employer.</summary>
	[XmlRoot("HealthCareReturn109495CTransmission", Namespace = Namespace)]
	public class HealthCareReturn109495CTransmissionType
	{
		/// <summary>
		/// Both the XmlRoot attribute and Serialize use this constant, so the root element and the
		/// serializer always agree on the namespace.
		/// </summary>
		public const string Namespace = "urn:ftb:ca:gov:ACA";

		[XmlAttribute("schemaVersion")]
		public string SchemaVersion;

		/// <summary>
		/// Written as repeated Submission elements directly under the root, with no wrapping
		/// element.
		/// </summary>
		[XmlElement("Submission")]
		public List<HealthCareReturn109495CSubmissionType> Submissions = new List<HealthCareReturn109495CSubmissionType>();

		public string Serialize()
		{
			return SchemaSerializer.Serialize(this, Namespace);
		}
	}

	public class HealthCareReturn109495CSubmissionType
	{
		public ReturnHeaderType ReturnHeader;
		public IRSForm1094CType Form1094C;

		[XmlElement("Form1095C")]
		public List<IRSForm1095CType> Form1095Cs = new List<IRSForm1095CType>();
	}

	public class ReturnHeaderType
	{
		public int SubmissionId;
		public int TaxYr;
		public string TransmitterEIN;
	}

	public class EmployerInformationGrpType
	{
		public string BusinessName;
		public string EIN;
		public USAddressType MailingAddress;
		public string ContactFirstName;
		public string ContactLastName;
		public string ContactPhoneNum;
	}

	public class USAddressType
	{
		public string AddressLine1Txt;
		public string AddressLine2Txt;
		public string CityNm;
		public string StateAbbreviationCd;
		public string ZIPCd;
	}

	public class OriginalSubmissionInformationType
	{
		public string OriginalReceiptId;
		public string OriginalSubmissionId;
	}

	public class IRSForm1094CType
	{
		[XmlAttribute("documentId")]
		public string DocumentId;

		public bool CorrectedInd;
		public EmployerInformationGrpType EmployerInformationGrp;
		/// <summary>
		/// Set by the caller; nothing here compares it with the number of Form1095C elements
		/// actually attached.
		/// </summary>
		public int Form1095CAttachedCnt;
		public OriginalSubmissionInformationType OriginalSubmissionInformation;
	}

	public class IRSForm1095CType
	{
		[XmlAttribute("documentId")]
		public string DocumentId;

		public bool CorrectedInd;
		public string EmployeeFirstName;
		public string EmployeeLastName;
		public string SSN;
		public USAddressType MailingAddress;

		/// <summary>The offer of coverage code (1A, 1E, ...) of each month of the year, January first.</summary>
		[XmlElement("OfferOfCoverageCd")]
		public List<string> OfferOfCoverageCodes = new List<string>();
	}
}

namespace Syvetix.EFP.EFileBuilders.CA1095.Builders.CSeries
{
	using System.Linq;
	using Syvetix.EFP.EFileBuilders.Core.Exceptions;
	using Syvetix.EFP.EFileBuilders.CA1095.XSDObjects.CSeries;

	public class TransmissionBuilder
	{
		private readonly HealthCareReturn109495CTransmissionType transmission = new HealthCareReturn109495CTransmissionType();

		public TransmissionBuilder WithDefaultSchemaVersion()
		{
			// Sets the fixed version string 1.0. Without this call schemaVersion stays null and
			// the attribute is left out of the XML.
			transmission.SchemaVersion = "1.0";
			return this;
		}

		public TransmissionBuilder WithSubmissions(IEnumerable<HealthCareReturn109495CSubmissionType> submissions)
		{
			// ToList copies the sequence as it is at this moment, so later changes to the source
			// do not reach the transmission. A null argument throws.
			transmission.Submissions = submissions.ToList();
			return this;
		}

		public HealthCareReturn109495CTransmissionType Build()
		{
			return transmission;
		}
	}

	public class SubmissionBuilder
	{
		private readonly HealthCareReturn109495CSubmissionType submission = new HealthCareReturn109495CSubmissionType();

		public SubmissionBuilder WithReturnHeader(ReturnHeaderType header)
		{
			submission.ReturnHeader = header;
			return this;
		}

		public SubmissionBuilder WithForm1094C(IRSForm1094CType form)
		{
			submission.Form1094C = form;
			return this;
		}

		public SubmissionBuilder WithForm1095Cs(IEnumerable<IRSForm1095CType> forms)
		{
			submission.Form1095Cs = forms.ToList();
			return this;
		}

		public HealthCareReturn109495CSubmissionType Build()
		{
			// Only the 1094-C is required, so a submission with no ReturnHeader or no 1095-Cs
			// still builds.
			if (submission.Form1094C == null)
				throw new MissingValueException("Form1094C");
			return submission;
		}
	}

	public class Form1094CBuilder
	{
		private readonly IRSForm1094CType form = new IRSForm1094CType();

		public Form1094CBuilder WithDocumentID(string documentID)
		{
			form.DocumentId = documentID;
			return this;
		}

		public Form1094CBuilder WithCorrectedIndicator(bool corrected)
		{
			form.CorrectedInd = corrected;
			return this;
		}

		public Form1094CBuilder WithEmployerInformation(EmployerInformationGrpType employer)
		{
			form.EmployerInformationGrp = employer;
			return this;
		}

		public Form1094CBuilder WithForm1095Count(int count)
		{
			form.Form1095CAttachedCnt = count;
			return this;
		}

		public Form1094CBuilder WithOriginalSubmittedSubmissionInformation(OriginalSubmissionInformationType original)
		{
			form.OriginalSubmissionInformation = original;
			return this;
		}

		public IRSForm1094CType Build()
		{
			if (form.EmployerInformationGrp == null)
				throw new MissingValueException("EmployerInformation");
			// Runs after the null check, so EmployerInformationGrp is known to exist here. The EIN
			// is replaced by whatever Check.Ein returns for it.
			form.EmployerInformationGrp.EIN = Check.Ein(form.EmployerInformationGrp.EIN, "EIN");
			// A correction must point to the original: CorrectedInd true with no
			// OriginalSubmissionInformation throws, while an original form may carry that
			// information or not.
			if (form.CorrectedInd && form.OriginalSubmissionInformation == null)
				throw new MissingValueException("OriginalSubmissionInformation");
			return form;
		}
	}
}
