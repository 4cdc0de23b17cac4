using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.GSUtils;
using Syvetix.Registration;
using Syvetix.StandAloneFiler;
using Syvetix.StandAloneFiler.HistoryClasses;
using Syvetix.TalreVia.GsWebServiceSpace;

namespace Syvetix.Submitter
{
	/// <summary>
	/// What the submitters' pages share (in Syvetix.Submitter, where the 94x Submit page finds it): the return as the GS
	/// service knows it, the checks before it is sent and its record in the history.
	/// </summary>
	public static class SubmitterUtils
	{
		internal const string ServiceKey = "<service-password>";

		/// <summary>The return as the GS service's e-file operations take it.</summary>
		public static EFileInfo FillEInfo(FilingInfo fi, RegistrationInfo ri)
		{
			return new EFileInfo
			{
				ParentCompanyID = ri.ParentCompanyID, TheirID = ri.TheirID, CompanyName = ri.CompanyName,
				Jurisdiction = fi.JurisdictionAbbr, TaxType = fi.TaxType, SubType = fi.SubType, RepDate = fi.RepDate,
				ContactName = fi.ContactInfo.Name, ContactEmail = fi.ContactInfo.Email, ContactPhone = fi.ContactInfo.Phone
			};
		}

		/// <summary>True when the return is sent as a test: on the maker's own machines, or for a company the service knows as in-house.</summary>
		public static bool DoTestSubmission(bool atParks, int parentCompanyID, string password)
		{
			return atParks || new GSService("").IsInHouse(password, parentCompanyID);
		}

		/// <summary>
		/// Asks the customer before a return that was already sent is sent again, and before a return is sent after its due
		/// date; false when the customer says no.
		/// </summary>
		public static bool CheckRepeatAndPastDue(EFileInfo einfo, FilingInfo fi, RegistrationInfo ri, DateTime dueDate)
		{
			string name = string.Format("{0} {1} return for the period ending {2:d}", fi.JurisdictionAbbr, fi.SubType ?? fi.TaxType, fi.RepDate).TrimStart();
			DateTime last = new GSService("").GetLastEFileSubmission(ServiceKey, einfo);
			if (last > DateTime.MinValue && !Confirm(string.Format("The {0} was already submitted on {1:g}.  Sending it again files a second return.  Do you wish to submit it again?", name, last), "Return Already Submitted"))
				return false;
			if (DateTime.Today > dueDate.Date && !Confirm(string.Format("The {0} was due on {1:d}.  The agency may charge a penalty for a late return.  Do you wish to submit it now?", name, dueDate), "Return Past Due"))
				return false;
			return true;
		}

		private static bool Confirm(string message, string caption)
		{
			return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		/// <summary>Adds a submission to those of the build in its history folder (historyPath).</summary>
		public static void StoreEFileSubmissionCollection(string historyPath, HistoryUtils.SubmissionMode mode, string submissionID)
		{
			EFPSubmissionCollection collection = EFPSubmissionCollection.DeserializeEFPSubmissionCollection(historyPath);
			collection.Submissions.Add(new SubmissionInfo { SubmissionID = submissionID, UserName = Environment.UserName, SubmissionDate = DateTime.Now, SubmissionMode = mode });
			using (FileStream fs = new FileStream(Path.Combine(historyPath, EFPSubmissionCollection.FileName), FileMode.Create, FileAccess.Write))
				new XmlSerializer(typeof(EFPSubmissionCollection)).Serialize(fs, collection);
			Logger.WriteToLog("Submission " + submissionID + " recorded in " + historyPath);
		}

		/// <summary>
		/// Keeps a 1095-C file the service accepted where a later correction finds it (Ten95CCorrectionOption): the file, the
		/// acknowledgement and the submission's id under the IRS receipt id, in Sent/&lt;year&gt; of the company's folder.
		/// </summary>
		internal static void KeepSentTen95C(FilingInfo fi, RegistrationInfo ri, byte[] file, string submissionID)
		{
			string[] names, vals;
			if (!new GSService("").GetGenericEFileStatus(out names, out vals, submissionID))
				return;
			string receipt = Value(names, vals, "ReceiptID"), ack = Value(names, vals, "Acknowledgement");
			if (string.IsNullOrEmpty(receipt) || ack == null)
				return;
			string folder = Path.Combine(GeneralProperties.TFCUserApplicationTen95CorrectionXmlFilesPath, ri.ParentCompanyID.ToString(), ri.TheirID ?? "", "Sent", fi.RepDate.Year.ToString());
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(Path.Combine(folder, receipt + ".xml"), file);
			File.WriteAllText(Path.Combine(folder, receipt + ".ack"), ack);
			File.WriteAllText(Path.Combine(folder, receipt + ".sub"), submissionID);
		}

		internal static string Value(string[] names, string[] vals, string name)
		{
			int i = names == null ? -1 : Array.IndexOf(names, name);
			return i < 0 || vals == null || i >= vals.Length ? null : vals[i];
		}
	}
}
