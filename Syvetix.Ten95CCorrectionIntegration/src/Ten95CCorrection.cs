using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Syvetix.GSUtils;
using Syvetix.Registration;

namespace Syvetix.Ten95CCorrectionIntegration
{
	/// <summary>A 1095-C correction that can't go on; its message is for the user.</summary>
	public class Ten95CCorrectionIntegrationException : Exception
	{
		public Ten95CCorrectionIntegrationException(string message) : base(message) { }
	}

	/// <summary>
	/// Asks whether a 1095-C filing corrects or replaces one sent before for the same reporting date. The files sent
	/// before are kept per company and year: "&lt;receipt id&gt;.xml" (the file), ".ack" (the IRS acknowledgement, whose
	/// status Rejected makes a replacement), ".sub" (the EFP submission id).
	/// </summary>
	public class Ten95CCorrectionOption : Form
	{
		private readonly string[] receipts;
		private readonly string folder;
		private RadioButton rbOriginal, rbCorrection, rbReplacement;
		private ComboBox cbReceipt;

		public bool IsFilingCorrection { get; private set; }
		public bool IsFilingReplacement { get; private set; }
		public bool IsFilingCorrectionOrReplacement { get { return IsFilingCorrection || IsFilingReplacement; } }
		public byte[] FileBytesToCorrect { get; private set; }
		public byte[] AckFileBytes { get; private set; }
		public string IRSReceiptID { get; private set; }
		public string OrigEFPSubID { get; private set; }

		public Ten95CCorrectionOption(RegistrationInfo ri, DateTime repDate, string companyID)
		{
			folder = Path.Combine(GeneralProperties.TFCUserApplicationTen95CorrectionXmlFilesPath, ri.ParentCompanyID.ToString(), companyID ?? "", "Sent", repDate.Year.ToString());
			receipts = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml").Where(f => File.Exists(Path.ChangeExtension(f, ".ack"))).Select(Path.GetFileNameWithoutExtension).ToArray() : new string[0];
			InitializeComponent();
		}

		/// <summary>True when a 1095-C file for the reporting date was sent and acknowledged before.</summary>
		public bool HasCorrectableFilesForRepDate
		{
			get { return receipts.Length > 0; }
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			IsFilingCorrection = rbCorrection.Checked;
			IsFilingReplacement = rbReplacement.Checked;
			if (IsFilingCorrectionOrReplacement)
			{
				string file = Path.Combine(folder, (string)cbReceipt.SelectedItem + ".xml");
				IRSReceiptID = (string)cbReceipt.SelectedItem;
				FileBytesToCorrect = File.ReadAllBytes(file);
				AckFileBytes = File.ReadAllBytes(Path.ChangeExtension(file, ".ack"));
				OrigEFPSubID = File.Exists(Path.ChangeExtension(file, ".sub")) ? File.ReadAllText(Path.ChangeExtension(file, ".sub")).Trim() : "";
				bool rejected = System.Text.Encoding.UTF8.GetString(AckFileBytes).IndexOf("Rejected", StringComparison.OrdinalIgnoreCase) >= 0;
				if (IsFilingCorrection && rejected)
				{
					MessageBox.Show("The IRS rejected that submission: it can't be corrected, it must be replaced.", "Corrected 1095-C", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			Label labText = new Label();
			labText.Text = "1095-C forms for this year were sent before.  Is this filing a new original, a correction of a submission the IRS accepted, or a replacement of one it rejected?";
			labText.Location = new Point(12, 12);
			labText.Size = new Size(376, 44);
			rbOriginal = new RadioButton { Text = "A new original filing", Location = new Point(16, 60), Size = new Size(300, 20), Checked = true };
			rbCorrection = new RadioButton { Text = "A correction", Location = new Point(16, 82), Size = new Size(300, 20) };
			rbReplacement = new RadioButton { Text = "A replacement", Location = new Point(16, 104), Size = new Size(300, 20) };
			cbReceipt = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(16, 130), Size = new Size(300, 21) };
			cbReceipt.Items.AddRange(receipts);
			if (receipts.Length > 0)
				cbReceipt.SelectedIndex = 0;
			Button bOK = new Button { Text = "OK", Location = new Point(232, 164) };
			bOK.Click += new EventHandler(bOK_Click);
			Button bCancel = new Button { Text = "Cancel", Location = new Point(313, 164), DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { labText, rbOriginal, rbCorrection, rbReplacement, cbReceipt, bOK, bCancel });
			AcceptButton = bOK;
			CancelButton = bCancel;
			ClientSize = new Size(400, 198);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Corrected 1095-C";
		}
	}

	/// <summary>The employees' 1095-C data taken from a submission, ready to be written out as the export file.</summary>
	public class MagDataSet
	{
		internal XDocument Export;

		/// <summary>Writes the data as the package's export file.</summary>
		public void XMLExport(string path)
		{
			Export.Save(path);
		}
	}

	/// <summary>
	/// Turns a 1095-C submission the IRS accepted into an export that files it again as a correction: the same
	/// employees, marked corrected, and the receipt id of the submission corrected.
	/// </summary>
	public class Ten95CCorrectionIntegration : IDisposable
	{
		private string submission;
		private string receiptID;
		private int year;

		/// <summary>The arguments: the submission's text, its IRS receipt id and the reporting year.</summary>
		public void Init(string[] args)
		{
			if (args == null || args.Length != 3)
				throw new Ten95CCorrectionIntegrationException("The correction was not given the submission, its receipt id and its year.");
			submission = args[0];
			receiptID = args[1];
			if (!int.TryParse(args[2], out year))
				throw new Ten95CCorrectionIntegrationException("The correction's year is not a year: " + args[2]);
		}

		public MagDataSet Extract(object companies, object employees, object options)
		{
			XDocument doc;
			try
			{
				doc = XDocument.Parse(submission);
			}
			catch (Exception ex)
			{
				throw new Ten95CCorrectionIntegrationException("The submission to correct could not be read: " + ex.Message);
			}
			XElement root = doc.Root;
			root.SetAttributeValue("CorrectedReceiptID", receiptID);
			foreach (XElement employee in root.Descendants().Where(e => e.Name.LocalName == "Employee1095C"))
				employee.SetAttributeValue("Corrected", "true");
			if (!root.Elements().Any(e => e.Name.LocalName == "ReportingDate"))
				root.AddFirst(new XElement("ReportingDate", new XAttribute("Value", new DateTime(year, 12, 31).ToString("yyyy-MM-dd"))));
			return new MagDataSet { Export = doc };
		}

		public void Dispose()
		{
			submission = null;
		}
	}
}

namespace Syvetix.Ten95CAcknowledger
{
	/// <summary>Remembers, for the filing under way, which 1095-C submission it corrects or replaces.</summary>
	public class Ten95CAcknowledger
	{
		private static readonly Ten95CAcknowledger instance = new Ten95CAcknowledger();
		public static Ten95CAcknowledger Instance { get { return instance; } }

		public bool IsCorrection { get; private set; }
		public string OriginalSubmissionID { get; private set; }
		public byte[] OriginalFile { get; private set; }
		public byte[] OriginalAck { get; private set; }
		public int Year { get; private set; }

		public void Init(bool isCorrection, string originalSubmissionID, byte[] originalFile, byte[] originalAck, int year)
		{
			IsCorrection = isCorrection;
			OriginalSubmissionID = originalSubmissionID;
			OriginalFile = originalFile;
			OriginalAck = originalAck;
			Year = year;
		}
	}
}
