/*
 * Runs the media engine's public calls (spec lookup, media production, field extraction, extract
 * preprocessing and retotalling) and checks the files they leave behind. The constructor makes a
 * new temporary folder the process's current directory, because the engine reads and writes work
 * files such as merged.xml, media.log and completelist.xml by relative name. Dispose puts the old
 * directory back and removes the folder. The current directory is shared by the whole process, so
 * these tests depend on the collection running its tests one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using GSClientSecurityCommon;
using SyveTix;
using Xunit;

namespace Syvetix.Tests.IntDll
{
	/// <summary>The media engine (SyveTix): its public calls run in a folder of their own, where they write their work files.</summary>
	[Collection("StandInServer")]
	public class IntDllTests : IDisposable
	{
		private readonly StandInServerFixture server;
		private readonly string folder = Path.Combine(Path.GetTempPath(), "intdll-" + Path.GetRandomFileName());
		/// <summary>
		/// Field initializers run before the constructor body, so this holds the directory as it
		/// was before the switch below.
		/// </summary>
		private readonly string current = Environment.CurrentDirectory;

		public IntDllTests(StandInServerFixture server)
		{
			this.server = server;
			Directory.CreateDirectory(folder);
			Environment.CurrentDirectory = folder;
		}

		public void Dispose()
		{
			// The old directory is restored first, so the process is not left inside the folder
			// that is deleted next.
			Environment.CurrentDirectory = current;
			Directory.Delete(folder, true);
		}

		[Fact]
		public void ProduceMMWritesTheW2MediaOfTheServedSpecWithTheTotals()
		{
			ServiceAddresses.BaseUrl = server.BaseUrl;
			// Copied into the current folder because ProduceMM is given only the relative name.
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(InternalDll).Assembly.Location), "IntDll", "W2Data.xml"), "W2Data.xml");
			var dll = new InternalDll();
			SpecType spec = (SpecType)Assert.Single(dll.GetAvailableSpecs("ABCDEFGH12345678", "Acme Payroll", "7"));
			Assert.Equal(new object[] { 12, "W2", "EFW2" }, new object[] { spec.id, spec.Abbrev, spec.magmediaType });

			// The test expects ArgumentNullException both for a data file that is not there and
			// for a null company name.
			Assert.Throws<ArgumentNullException>(() => dll.ProduceMM("ABCDEFGH12345678", "Acme Payroll", "NoData.xml", 12, "media", "media.log", null));
			Assert.Throws<ArgumentNullException>(() => dll.ProduceMM("ABCDEFGH12345678", null, "W2Data.xml", 12, "media", "media.log", null));

			var progress = new List<Tuple<string, long>>();
			string media = dll.ProduceMM("ABCDEFGH12345678", "Acme Payroll", "W2Data.xml", spec.id, Path.Combine(folder, "media"), "media.log",
				(note, val, tot) => progress.Add(Tuple.Create(note, val)));

			Assert.Equal("Acme Payroll for W2 EFW2.dat", media);
			// Money fields are in cents with no decimal point. Ana's 52000.00 and Bo's 38500.50 in
			// wages total 90500.50, and 6240.00 plus 4100.25 withheld total 10340.25, in the RT
			// record with its count of 2.
			Assert.Equal(new[] {
				"RE2024751234567" + "Acme Payroll".PadRight(30) + "100 Main St".PadRight(30) + "Austin".PadRight(20) + "TX78701",
				"RW400112222" + "Ana".PadRight(15) + "Reyes".PadRight(20) + "00005200000" + "00000624000",
				"RW400113333" + "Bo".PadRight(15) + "Travis".PadRight(20) + "00003850050" + "00000410025",
				"RT0000002" + "000000009050050" + "000000001034025" },
				File.ReadAllLines(Path.Combine(folder, "media", media)));
			// Distinct keeps first-seen order, so this also checks the order of the phases.
			Assert.Equal(new[] { "Downloading", "Initializing", "Merging Data", "Performing Calculations on Data", "Extracting Data", "Cleaning Up" },
				progress.Select(p => p.Item1).Distinct());
			// The prune reports the merge's first two quarters, the merge the last two.
			Assert.Equal(new long[] { 1, 2, 3, 4 }, progress.Where(p => p.Item1 == "Merging Data").Select(p => p.Item2));
			Assert.Contains(XDocument.Load(Path.Combine(folder, "media", "tot.tmp")).Root.Elements("Total"),
				t => (string)t.Attribute("Name") == "Wages" && (string)t.Attribute("Value") == "90500.50");
		}

		[Fact]
		public void TheOfflineLicenceCheckRefusesTheKey()
		{
			Assert.Throws<SecurityException>(() => new InternalDll().GetAvailableSpecsOffline("ABCDEFGH12345678", "Acme Payroll", "specs.arc", "7"));
		}

		[Fact]
		public void AFieldLongerThanItsLengthIsLoggedWithItsRecordAndWrittenBlank()
		{
			File.WriteAllText("merged.xml", "<SubmitFile SpecType=\"12~W2~EFW2~\"><RW IsRecord=\"True\" DefineNames=\"SSN~LastName\" DefineVals=\"4001122223~Reyes\">"
				+ "<RecordId Value=\"RW\" Length=\"2\" /><SSN Value=\"4001122223\" Length=\"9\" Required=\"True\" /><Wages Value=\"12.5\" Length=\"6\" Format=\"Money\" />"
				+ "</RW></SubmitFile>");

			Extractor.WriteMagMedia("merged.xml", Path.Combine(folder, "W2.dat"), "media.log", null);

			Assert.False(Extractor.succeeded);
			// The SSN that is too long is written as nine blanks. Wages of 12.5 in Money format
			// with length 6 become 001250.
			Assert.Equal(new[] { "RW" + new string(' ', 9) + "001250" }, File.ReadAllLines("W2.dat"));
			Assert.Equal(new[] { "Error: SSN (4001122223) is longer than 9 in RW[SSN=4001122223, LastName=Reyes]" }, File.ReadAllLines("media.log"));
			// The field waits in the completion list for a value that fits.
			Assert.Contains("<StackString>RW[SSN=4001122223, LastName=Reyes]</StackString>", File.ReadAllText("completelist.xml"));
		}

		[Fact]
		public void AnExtractedMediaFileThatCannotBeWrittenIsAnError()
		{
			File.WriteAllText("merged.xml", "<SubmitFile><Extract DefineNames=\"W2\" DefineVals=\"missing/W2.dat\"><RW IsRecord=\"True\"><RecordId Value=\"RW\" Length=\"2\" /></RW></Extract></SubmitFile>");

			using (var xtr = new System.Xml.XmlTextReader("merged.xml"))
			{
				// Two reads move from the SubmitFile root to the Extract element, where PreProcess
				// has to start. The element's file path is in a subfolder that does not exist.
				xtr.Read();
				xtr.Read();
				Assert.ThrowsAny<Exception>(() => new ExtractPreProcessor("extract", folder).PreProcess(xtr));
			}
		}

		[Theory]
		[InlineData("<AB Clone=\"True\" FileName=\"clone.xml\" />")]
		[InlineData("<TransmittalLetter><SubInfo /></TransmittalLetter>")]
		public void AnEmptyCloneOrSubmitterElementEndsAtItselfAndTheRecordsAfterItAreWritten(string empty)
		{
			File.WriteAllText("merged.xml", "<SubmitFile>" + empty + "<RW IsRecord=\"True\"><RecordId Value=\"RW\" Length=\"2\" /></RW></SubmitFile>");

			// The 30-second wait fails the test if writing never gets past the empty element,
			// rather than letting the test hang.
			Assert.True(System.Threading.Tasks.Task.Run(() => Extractor.WriteMagMedia("merged.xml", Path.Combine(folder, "W2.dat"), "media.log", null)).Wait(30000));

			Assert.Equal(new[] { "RW" }, File.ReadAllLines("W2.dat"));
		}

		[Fact]
		public void ReTotalAddsUpAChangedMergedFileAgain()
		{
			// The {0} placeholder holds the first wage. Records marked C count toward the RT field
			// whose T names the same total, and S names the sum each Wages value adds to.
			string merged = "<SubmitFile CompanyName=\"Acme Payroll\"><RW IsRecord=\"True\" C=\"Total Employees\"><Wages Value=\"{0}\" S=\"Wages\" Format=\"Money\" /></RW>"
				+ "<RW IsRecord=\"True\" C=\"Total Employees\"><Wages Value=\"10.25\" S=\"Wages\" Format=\"Money\" /></RW>"
				+ "<RT IsRecord=\"True\"><Employees Value=\"0\" T=\"Total Employees\" /><Wages T=\"Wages\" Format=\"Money\" Value=\"0\" /></RT></SubmitFile>";

			byte[] totalled = new InternalDll().ReTotal(System.Text.Encoding.UTF8.GetBytes(string.Format(merged, "100.50")), "Acme Payroll", "ABCDEFGH12345678", folder);

			// The decoded text can begin with a byte-order mark, which is stripped before parsing.
			XElement rt = XDocument.Parse(System.Text.Encoding.UTF8.GetString(totalled).TrimStart('\uFEFF')).Root.Element("RT");
			// Two RW records, and 100.50 plus 10.25 gives 110.75.
			Assert.Equal(new[] { "2", "110.75" }, rt.Elements().Select(e => (string)e.Attribute("Value")));
			// A company name that does not match the key is refused with SecurityException.
			Assert.Throws<SecurityException>(() => new InternalDll().ReTotal(System.Text.Encoding.UTF8.GetBytes(string.Format(merged, "1")), "Other Company", "ABCDEFGH12345678", folder));
		}
	}
}
