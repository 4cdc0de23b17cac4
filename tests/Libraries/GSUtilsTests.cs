/*
 * Checks the GSUtils helpers one at a time: settings files written and read back, dates and
 * amounts parsed from text, company names turned into folder names, a compressed file that
 * decompresses to the same text, and filing types mapped to tax data names. xUnit makes a new
 * instance for each test, so every test that touches the disk gets its own random temporary
 * folder, and Dispose removes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Syvetix.GSUtils;
using Xunit;

namespace Syvetix.Tests.Libraries
{
	public class GSUtilsTests : IDisposable
	{
		/// <summary>
		/// The folder is only named here. It exists only once a test writes into it, which is why
		/// Dispose checks for it first.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "gsutils-" + Path.GetRandomFileName());

		public void Dispose()
		{
			// Tests that never write leave no folder, so the check keeps Delete from throwing. The
			// second argument removes whatever the test wrote inside it.
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		[Fact]
		public void SettingsWrittenAreReadBackAndASaveReplacesTheFile()
		{
			string file = Path.Combine(folder, "TFC", "TFCUserSettings.xml");
			// Neither the file nor its folders exist yet, and reading it must give an empty
			// dictionary instead of throwing.
			Assert.Empty(GeneralProperties.GetApplicationSettings(file));

			var settings = new Dictionary<string, string>
			{
				{ "CompanyRegistrationKey.ABC1", "KEY-1" },
				{ "DataDir", "C:\\Data <main> & \"old\"" },
				{ "InstallDate", "" }
			};
			GeneralProperties.SaveApplicationSettings(settings, file);
			Assert.Equal(settings, GeneralProperties.GetApplicationSettings(file));

			// After DataDir is removed, the read-back equals the new dictionary exactly, so a save
			// replaces the whole file instead of merging into it.
			settings.Remove("DataDir");
			settings["RegKeysNormalized"] = bool.TrueString;
			GeneralProperties.SaveApplicationSettings(settings, file);
			Assert.Equal(settings, GeneralProperties.GetApplicationSettings(file));
		}

		[Theory]
		[InlineData("2023-01-31", true)]
		[InlineData("2024-02-29", true)]
		[InlineData("2023-02-29", false)]
		[InlineData("2023-13-01", false)]
		[InlineData("Aug -05-27", false)]
		public void HistoryFolderDatesAreReadOnlyWhenReal(string text, bool isDate)
		{
			DateTime date;
			// 2024-02-29 is accepted because 2024 is a leap year, and 2023-02-29 is refused. A
			// parsed date must print back as the same yyyy-MM-dd text.
			Assert.Equal(isDate, MathUtils.TryDate(text, out date));
			if (isDate)
				Assert.Equal(text, date.ToString("yyyy-MM-dd"));
		}

		[Theory]
		[InlineData("1234.56", true, "1234.56")]
		[InlineData("$1,234.50", true, "1234.50")]
		[InlineData("(12.00)", true, "-12.00")]
		[InlineData("n/a", false, "0")]
		public void AmountsAreReadWhateverTheirMarks(string text, bool isAmount, string amount)
		{
			decimal value;
			Assert.Equal(isAmount, MathUtils.TryDecimal(text, out value));
			// A failed parse must still leave zero in the out value. Parentheses read as a minus
			// sign, so "(12.00)" gives -12.00, and the dollar sign and thousands comma are
			// dropped.
			Assert.Equal(decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture), value);
		}

		[Theory]
		[InlineData("Acme Tools, Inc.", "Acme Tools, Inc")]
		[InlineData("A/B: \"Best\" <Co>?", "AB Best Co")]
		[InlineData("Plain Co", "Plain Co")]
		public void CompanyNamesBecomeFolderNames(string name, string folderName)
		{
			// Characters such as / : " < > ? are removed while spaces stay, so "A/B: \"Best\"
			// <Co>?" becomes "AB Best Co". The final period of "Inc." is dropped, but the comma is
			// kept.
			Assert.Equal(folderName, FileUtils.GetFileSafeName(name));
		}

		[Fact]
		public void ACompressedFileDecompressesToTheSameXml()
		{
			Directory.CreateDirectory(folder);
			string xml = Path.Combine(folder, "export.xml");
			File.WriteAllText(xml, "<Export><Company ID=\"ABC1\" /></Export>");
			// The compressed bytes go to xml.tmp, which DeCompRess reads in order to write
			// out.xml.
			File.WriteAllBytes(Path.Combine(folder, "xml.tmp"), Crypto.CompressFileToBytes(xml));

			Crypto.DeCompRess(Path.Combine(folder, "xml.tmp"), Path.Combine(folder, "out.xml"));

			Assert.Equal(File.ReadAllText(xml), File.ReadAllText(Path.Combine(folder, "out.xml")));
		}

		[Theory]
		[InlineData("US", "Unemployment", null, "Unemployment", "US")]
		[InlineData("US", "Withholding", "941", "Withholding", "US")]
		[InlineData("IL", "SUTA", null, "Unemployment", "US-IL")]
		[InlineData("OH", "W2", null, "Annual Withholding", "US-OH")]
		[InlineData("PA", "LocalW2", null, "Annual Withholding", "US-PA")]
		public void HistoryFilingsGetTheirTaxDataNames(string jurisdiction, string type, string subType, string atlasType, string atlasJurisdiction)
		{
			// A state filing is named under "US-" plus the state code, so IL with SUTA becomes
			// Unemployment for US-IL. Both W2 and LocalW2 map to Annual Withholding.
			var jur = new JurType(jurisdiction, type, subType);
			Assert.Equal(atlasType, jur.AtlasType);
			Assert.Equal(atlasJurisdiction, jur.AtlasJurisdiction);
		}
	}
}
