/*
 * Opens screens whose image lists are loaded from their resources and checks how many images each
 * list holds. Open shows the form, pumps messages, reads each named private ImageList field by
 * reflection and compares its count, then closes and disposes the form. HistoryFolder writes a
 * temporary folder with the RegInfogInfo.dat that ReportScreen is constructed from.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Syvetix.TalreVia;
using Syvetix.TalreVia.FormsWizardPages;
using Xunit;

namespace Syvetix.Tests.ImageLists
{
	/// <summary>The screens whose image lists come from their resources open, each list holding the images the screen names.</summary>
	public class ImageListScreensTests
	{
		private static int Count(Control screen, string imageList)
		{
			// A private instance field of the screen; a wrong name gives null and a
			// NullReferenceException.
			var field = screen.GetType().GetField(imageList, BindingFlags.Instance | BindingFlags.NonPublic);
			return ((ImageList)field.GetValue(screen)).Images.Count;
		}

		/// <summary>Shows the form holding the screen, counts the images of the screen's lists, closes the form.</summary>
		private static void Open(Form form, Control screen, params object[] listsAndCounts)
		{
			// The using disposes the form even when a count does not match.
			using (form)
			{
				form.Show();
				Application.DoEvents();
				Assert.True(form.Visible);
				// Arguments come in name-and-count pairs, so an odd number of them throws out of
				// range.
				for (int i = 0; i < listsAndCounts.Length; i += 2)
					Assert.Equal((int)listsAndCounts[i + 1], Count(screen, (string)listsAndCounts[i]));
				form.Close();
			}
		}

		/// <summary>A history folder as a build leaves it: the report's info (RegInfogInfo.dat) with its XML compressed.</summary>
		private static string HistoryFolder()
		{
			// The trailing separator lets file names be appended to the folder with plain
			// concatenation.
			string folder = Path.Combine(Path.GetTempPath(), "history-" + Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(folder);
			var compressed = new MemoryStream();
			// The GZip stream is disposed before ToArray, so its final block is written into the
			// buffer.
			using (var gzip = new GZipStream(compressed, CompressionMode.Compress))
			{
				byte[] xml = Encoding.UTF8.GetBytes("<Report><Company>Acme Payroll</Company></Report>");
				gzip.Write(xml, 0, xml.Length);
			}
			var info = new StandAlone.ReportInfo
			{
				compname = "Acme Payroll", compressedXML = Convert.ToBase64String(compressed.ToArray()),
				mmfile = "MM941.xml", packid = "gssa", regkey = "", specid = "941", others = new ArrayList()
			};
			using (var file = File.Create(folder + "RegInfogInfo.dat"))
				new BinaryFormatter().Serialize(file, info);
			return folder;
		}

		[Fact]
		public void TheTaskUploadAndReportScreensOpenWithTheirImages()
		{
			ShowHelpDelegate help = (form, page) => { };
			var deadline = new DeadlineMaster(new DeadlineType("Filing", "941", "Form 941", new ArrayList(), "Quarterly"), null, "Federal", DateTime.Today);
			var view = new ViewTasks(new ArrayList { deadline }, help);
			Open(view, view, "images", 1, "buttonimagelist", 5);
			var add = new AddTask(help);
			Open(add, add, "imagelist", 6);
			var edit = new EditTask(deadline, help);
			Open(edit, edit, "imagelist", 6);

			var upload = new UploadXML();
			// UploadXML is a control, so it is hosted in a plain form to be shown.
			var host = new Form();
			host.Controls.Add(upload);
			Open(host, upload, "ilUploading", 3);

			string folder = HistoryFolder();
			try
			{
				var report = new StandAlone.ReportScreen(folder, folder + "RegInfogInfo.dat", false);
				// The report's source is uncomp.xml in the history folder.
				Assert.Equal(folder + "uncomp.xml", report.sourcefile);
				Open(report, report, "ilHome", 2, "ilGeneral", 3, "ilTotals", 2, "ilOptions", 2, "ilInfo", 2, "ilView", 2,
					"ilBulkTotals", 2, "ilBulkInfo", 2, "ilMailing", 2, "ilDiskette", 2);
			}
			finally
			{
				// Deletes the folder and everything the report screen wrote in it.
				Directory.Delete(folder, true);
			}
		}
	}
}
