using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;

namespace SyveTix
{
	//takes the xml from the client and creates an html version
	public class FormsPreProcessor : PreProcessor
	{
		private string outdir;

		/// <summary>
		/// Keeps only the directory part of the given path; if that throws, the argument is used as
		/// given. A trailing backslash is added so file names can be appended directly.
		/// </summary>
		public FormsPreProcessor(string outdir)
		{
			try
			{
				outdir = Path.GetDirectoryName(outdir);
			}
			catch(Exception)
			{
				//do nothing
			};

			if(!outdir.EndsWith(@"\"))
				outdir += @"\";

			this.outdir = outdir;
			
		}

		/// <summary>
		/// Acts only on a non-empty AdditionalForms or TransmittalLetter start element. It reads
		/// through that element's closing tag and one node past it, so the caller never sees the
		/// content.
		/// </summary>
		public override void PreProcess(XmlTextReader xtr)
		{
			if((xtr.Name == "AdditionalForms" || xtr.Name == "TransmittalLetter") == false || xtr.IsEmptyElement == true)
				return;
			
			try
			{
				File.Delete(outdir+"trasmittal.html");
			}
			catch(Exception)
			{
				//do nothing
			}

			StreamWriter htmlOutput = null;
			try
			{
				htmlOutput = new StreamWriter(outdir + "transmittal.html");
				htmlOutput.WriteLine("<font size=\"2.5\" color=\"black\">");
			}
			catch(Exception e)
			{
				e.ToString();
				throw new Exception("There was a problem while processing the data to make the transmittal form.  A temporary file could not be created.");
			}			
			htmlOutput.WriteLine("<h3>Magnetic Media Transmittal Forms</h3>");
			htmlOutput.WriteLine("Reporting agencies often require transmittal forms which must be sent along with the diskette.  If your reporting agency requires these forms, they will be listed below.  Please print and fill out the forms using the information found under the Transmittal Information section.<br><br>");
			
			bool stFilesAdded = false;

			// Fragments are joined into transmittal.html in this index order, whatever order the
			// source elements came in. Reaching index 1 also writes the Transmittal Information
			// heading.
			string[] afnames = new string[4];
			afnames[0] ="AdditionalForms.aff";
			afnames[1]="SubmitterInformation.aff";
			afnames[2]="AgencyInformation.aff";
			afnames[3]="ProvidedBy.aff";

			// Output from an earlier run has to go first: the first file is opened for appending
			// below, and a fragment this run does not write must not be merged in.
			for(int d = 0; d < afnames.Length; d++)
			{
				if(File.Exists(outdir + afnames[d]))
				{
					File.Delete(outdir + afnames[d]);
				}
			}
			
			//fetching form data
			while(!(
				(xtr.Name == "AdditionalForms" || xtr.Name == "TransmittalLetter") && 
				xtr.NodeType == XmlNodeType.EndElement))
			{
				if(xtr.NodeType != XmlNodeType.Element)
				{
					xtr.Read();
					continue;
				}

				if(xtr.Name == "FilingOptions")
				{
					//filing opt isn't in the trasmittal, but we want it in the xml, so do it here....
					try
					{
						File.Delete(outdir + @"\FilingOptions.xml");
					}
					catch
					{
					}
					XmlTextWriter optsWriter = new XmlTextWriter(outdir +
						@"FilingOptions.xml", Encoding.ASCII);
					optsWriter.WriteStartElement("FilingOptions");
					bool optsEmpty = xtr.IsEmptyElement;
					if(!optsEmpty)
						xtr.Read();
					while(!optsEmpty && !(xtr.NodeType == XmlNodeType.EndElement && xtr.Name == "FilingOptions"))
					{
						if(xtr.NodeType == XmlNodeType.Element && !xtr.Name.StartsWith("EFile"))
						{
							optsWriter.WriteStartElement(xtr.Name);
							optsWriter.WriteAttributes(xtr, true);
							// Empty elements produce no EndElement node, so they are closed here.
							if (xtr.IsEmptyElement)
							{
								optsWriter.WriteEndElement();
							}
						}
						// EFile-prefixed children were turned into attributes, not elements, so
						// their end tags are skipped. Only EFile's own end tag closes an element.
						if(xtr.NodeType == XmlNodeType.EndElement && (!xtr.Name.StartsWith("EFile") || xtr.Name == "EFile"))
						{
							optsWriter.WriteEndElement();
						}
							//this is for all the EFile nodes
						else if(xtr.NodeType == XmlNodeType.Element && xtr.Name.StartsWith("EFile"))
						{
							if(xtr.Name == "EFile")
							{
								optsWriter.WriteStartElement("EFile");
								optsWriter.WriteAttributes(xtr, true);
							}
							else
							{
								// A child such as <EFileX Value="1"/> becomes EFileX="1" on the
								// open EFile element. Attributes must come before any EFile
								// content, or XmlTextWriter throws.
								optsWriter.WriteAttributeString(xtr.Name, xtr.GetAttribute("Value"));
							}
						}
						xtr.Read();
					}
					optsWriter.Close();
				}


				if(xtr.Name == "Form" && xtr.NodeType!=XmlNodeType.EndElement)
				{
					using(StreamWriter ano = new StreamWriter(outdir + afnames[0], true))
					{
						if(stFilesAdded==false)
						{
							ano.WriteLine("<br><br><b>The following forms are requested by your filing agency:</b>");
							stFilesAdded=true;
						}
						while(!(xtr.Name == "Form" && xtr.NodeType == XmlNodeType.EndElement))
						{
							// An empty <Form/> has no end tag, so without this the loop would run
							// on past it.
							if(xtr.Name == "Form" && xtr.IsEmptyElement)
								break;
							if(xtr.Name.StartsWith("Form") && xtr.Name!="Form" &&
								xtr.NodeType==XmlNodeType.Element)
								ano.WriteLine(xtr.GetAttribute("Value"));
							xtr.Read();
						}
						ano.WriteLine();
						ano.WriteLine();
					}
				}
					//submitter info needs to be processed specially
				else if(xtr.Name == "SubInfo" && xtr.NodeType!=XmlNodeType.EndElement) 
				{
					using(StreamWriter sw = new StreamWriter(outdir + afnames[1], false))
					{
						sw.WriteLine("<br><br><strong>Submitter Information:</strong>");
						VanillaProcess(xtr, null, "SubInfo", sw);
					}
					// Skips the Read at the bottom of the loop, so the node VanillaProcess stopped
					// on is examined again.
					continue;
				}
				else if(xtr.Name == "SyvetixInfo" &&xtr.NodeType!=XmlNodeType.EndElement) 
				{
					using(StreamWriter sw = new StreamWriter(outdir + afnames[3], false))
					{
						sw.WriteLine("<br><strong>This electronic media was created by a program provided by: </strong>");
						VanillaProcess(xtr, null, "SyvetixInfo", sw);
					}
					continue;
				}
				else if(xtr.Name == "AgencyInfo"  &&xtr.NodeType!=XmlNodeType.EndElement) 
				{
					using(StreamWriter sw = new StreamWriter(outdir + afnames[2], false))
					{
						sw.WriteLine("<strong>The agency to which this electronic media should be reported is:</strong>");
						VanillaProcess(xtr, null, "AgencyInfo", sw);
					}
					continue;
				}
				xtr.Read();
			}	
			
			if(xtr.NodeType == XmlNodeType.EndElement)
			{
				xtr.Read();
			}
			
			for(int m = 0; m<afnames.Length; m++)
			{
				string p = afnames[m];
				if(File.Exists(outdir + p) == false)
					continue;
				if(m==1)
				{//then we need to add an info header, since these xml stamps mark the end of previous nodes
					htmlOutput.WriteLine("<h3>Transmittal Information</h3>");
				}
				string pout = null;
				using(StreamReader sr = new StreamReader(outdir + p))
				{
					pout = (string) sr.ReadToEnd();
				}
				// Leading and trailing runs of <br> or <br /> are stripped so only the fixed
				// <br><br> below separates fragments. "<br><br><b>X</b><br>" becomes "<b>X</b>".
				pout = Regex.Replace(pout, @"^(<br(\s/)?>\s*)*", string.Empty, RegexOptions.IgnoreCase|RegexOptions.Singleline);
				pout = Regex.Replace(pout, @"(<br(\s/)?>\s*)*$", string.Empty, RegexOptions.IgnoreCase|RegexOptions.Singleline);

				htmlOutput.WriteLine(pout);
				htmlOutput.WriteLine("<br><br>");
			}

			try
			{
				htmlOutput.WriteLine("</font>");
				htmlOutput.Close();
			}
			catch
			{
			}
		}
	}
	
	public class LabelPreProcessor : PreProcessor
	{
		private string outdir;

		public LabelPreProcessor(string outdir)
		{
			try
			{
				outdir = Path.GetDirectoryName(outdir);
			}
			catch(Exception)
			{
				//do nothing
			};

			if(!outdir.EndsWith(@"\"))
				outdir += @"\";

			this.outdir = outdir;
		}


		public override void PreProcess(XmlTextReader xtr)
		{
			// Fires on any element whose name begins with label, in any case.
			if(xtr.Name.ToLower().StartsWith("label") == false)
				return;

			//begin label specific code
			try
			{
				File.Delete("label.html");
				File.Delete("label.tmp");
			}
			catch(Exception)
			{
				//do nothing
			}
			StreamWriter htmlOutput = null;
			try
			{
				htmlOutput = new StreamWriter(outdir+"label.html", false);
				htmlOutput.WriteLine("<font size=\"2\" color=\"black\">");
			}
			catch(Exception e)
			{
				e.ToString();
				throw new Exception("There was a problem while processing the data to make the label.  A temporary file could not be created.");
			}
			//fetching form dat

			VanillaProcess(xtr, "Label", "Label", htmlOutput);

			if(xtr.NodeType == XmlNodeType.EndElement)
			{
				xtr.Read();
			}

			/*end label specific code*/
			htmlOutput.WriteLine("</font>");
			htmlOutput.Close();
			
			//we're almost there, but we need to remove the html tags and make the breaks "\n" instead
			try
			{
				// Second pass into label.tmp. The first line and any line containing <font or
				// <body are dropped, and each <br> becomes a line break.
				StreamReader sr = new StreamReader(outdir+"label.html");
				StreamWriter sw = new StreamWriter(outdir+"label.tmp");
				sr.ReadLine();
				string chicken = null;
				while((chicken = sr.ReadLine()) != null)
				{
					
					if(chicken.IndexOf("<font") != -1 || chicken.IndexOf("<body") != -1)
						continue;
					chicken = chicken.Replace("<br>","\n").Trim();
					chicken = chicken.Replace("</body>","");
					chicken = chicken.Replace("</font>","");
					sw.WriteLine(chicken);
				}
				sw.WriteLine(chicken);
				sr.Close();
				sw.Close();
			}
			catch
			{

			}
		}
	}

	//takes a start tag name (in lower case with spaces stripped),
	//finds that element and grabs it's children as an
	//xml fragment (creating it), and then generates the disks.
	//NOTE:  this code is insanely linked with the label generator
	public class ExtractPreProcessor : PreProcessor
	{
		/// <summary>
		/// Shared by all instances. The first extraction in the process truncates
		/// TransmittalForms.dat and later ones append to it.
		/// </summary>
		public static bool doneyet = false;
		string name;
		string outdir;
		public ExtractPreProcessor(string name, string outdir)
		{
			this.name = name.ToLower().Trim();
			this.outdir = outdir + "\\";
		}
		public override void PreProcess(XmlTextReader xtr)
		{
			// Matches by prefix; the copy loop below ends at the end tag of the matched element.
			if(xtr.Name.ToLower().StartsWith(name) == false)
				return;
			string elemName = xtr.Name.ToLower().Trim();
			if(xtr.IsEmptyElement == true)
				return;

			string label = xtr.GetAttribute("DefineVals");
			string desc = xtr.GetAttribute("DefineNames");

			string tempSaveFile = "tempxml.xml";

			//create a magnetic media xml fragment
			//struction:  <SubmitFile><Header ..Code.../><Label>...</Label><Company>...</Company><Person>...</Person><Detail>&</Detail></SubmitFile>
			StreamWriter mediaLogFile;
			if(!doneyet)
			{
				mediaLogFile = new StreamWriter(outdir+"TransmittalForms.dat");
				doneyet = true;
			}
			else
			{
				mediaLogFile = new StreamWriter(outdir+"TransmittalForms.dat", true);
			}
			// One line per extracted element: DefineNames, a tab, then DefineVals. DefineVals also
			// names the media file written below.
			mediaLogFile.WriteLine(xtr.GetAttribute("DefineNames") + "\t" + label);

			// Relative to the working directory and overwritten by every extraction.
			FileStream fs = new FileStream(tempSaveFile, FileMode.Create);
			XmlTextWriter xtw = new XmlTextWriter(fs, Encoding.ASCII);

			//write SubmitFile start tag
			xtw.WriteStartElement(xtr.Name);
			xtw.WriteAttributeString("IsRecord", "True");

			// Reads before copying, so the start tag is not copied twice. The closing tag is
			// copied last and closes the element written above.
			while(xtr.NodeType != XmlNodeType.EndElement || xtr.Name.ToLower().Trim() != elemName)
			{
				xtr.Read();
				Pruner.CopyXML(xtr, xtw);
			}

			xtr.Read();
			xtw.Close();
			fs.Close();
			mediaLogFile.Close();

			try
			{
				// A failure is passed on to the caller; by this point the reader has already moved
				// past the element.
				Extractor.WriteMagMedia(tempSaveFile, outdir + label, "logfile.dat", new ProgressDelegate(NoProgress));
			}
			catch (Exception e)
			{
				e.ToString();
				throw;
			}
		}

		
		public void NoProgress(string note, long val, long tot)
		{
			//no-op
		}




	}

	public class SquashPreProcessor : PreProcessor
	{
		string name;
		public SquashPreProcessor(string name)
		{
			this.name = name.ToLower().Trim();
		}
		/// <summary>
		/// Drops the matching element, everything inside it and its end tag from the stream.
		/// </summary>
		public override void PreProcess(XmlTextReader xtr)
		{
			if(xtr.Name.ToLower().StartsWith(name) == false)
				return;
			string elemName = xtr.Name.ToLower().Trim();
			if(xtr.IsEmptyElement == true)
				return;
			while(xtr.NodeType != XmlNodeType.EndElement || xtr.Name.ToLower().Trim() != elemName)
			{
				xtr.Read();
			}
			xtr.Read(); //grab the xml end tag so it doesn't get processed below me
		}
		
	}
}
