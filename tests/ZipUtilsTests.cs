/*
 * Checks ZipUtils round trips: bytes zipped into one named entry come back unchanged, a zipped
 * file's entry takes its bare file name, and an empty archive built with Ionic.Zip gives no files
 * from UnzipFiles while UnzipFile throws.
 */
using System.IO;
using System.Text;
using Syvetix.Utils;
using Xunit;

namespace Syvetix.Tests
{
	public class ZipUtilsTests
	{
		[Fact]
		public void ZippedBytesUnzipToTheSameEntry()
		{
			byte[] text = Encoding.ASCII.GetBytes("SPEC 941 2021");
			byte[] zipped = ZipUtils.ZipFile(text, "spec.xml");

			Assert.Equal(text, ZipUtils.UnzipFile(zipped));
			var files = ZipUtils.UnzipFiles(zipped);
			// Assert.Contains on the dictionary returns that entry's bytes for comparison.
			Assert.Equal(text, Assert.Contains("spec.xml", files));
		}

		[Fact]
		public void ZippingAFileNamesTheEntryAfterTheFile()
		{
			string path = Path.Combine(Path.GetTempPath(), "ziputils-" + Path.GetRandomFileName() + ".xsd");
			File.WriteAllText(path, "<schema/>");
			try
			{
				var files = ZipUtils.UnzipFiles(ZipUtils.ZipFile(path));
				Assert.Equal("<schema/>", Encoding.ASCII.GetString(files[Path.GetFileName(path)]));
			}
			finally { File.Delete(path); }
		}

		[Fact]
		public void AnEmptyArchiveCannotBeUnzipped()
		{
			using (var empty = new Ionic.Zip.ZipFile())
			using (var ms = new MemoryStream())
			{
				empty.Save(ms);
				Assert.Empty(ZipUtils.UnzipFiles(ms.ToArray()));
				Assert.ThrowsAny<System.Exception>(() => ZipUtils.UnzipFile(ms.ToArray()));
			}
		}
	}
}
