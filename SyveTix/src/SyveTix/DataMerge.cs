using System;
using System.Xml;
using System.IO;
using System.Threading;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Net;
using System.Drawing.Printing;
using System.Xml.Xsl;

namespace SyveTix
{
	public class DataMerge
	{
		/// <summary>
		/// This function does the main work of dataMerge.  No matter what the source, through streams or direct
		/// file access, it all funnels through this function before being outputted to a data file.
		/// </summary>
		/// <param name="specReader"> This XmlReader will retrieve the spec a read-only forward streaming manner </param>
		/// <param name="dataXml"> This reader supplies all the data to be merged with the spec </param>
		/// <returns>The temp file name to be used for futher garnish</returns>
		public static String Merge(XmlReader specReader, String dataXml)
		{
			var output = Merge(specReader, dataXml, new byte[0]);
			var proc = System.Diagnostics.Process.GetCurrentProcess();
			Console.WriteLine($"I:{proc.PrivateMemorySize64}");
			return output;
		}

		public static String Merge(XmlReader specReader, String dataXml, byte[] suffix)
		{
			XslCompiledTransform xComp = new XslCompiledTransform();
			Evidence xsltEvidence = XmlSecureResolver.CreateEvidenceForUrl("http://www.syvetix.example");
			PermissionSet xsltPermSet = new PermissionSet(PermissionState.None);

			// These are some permissions for transform objects.  Any permission that
			// is granted must be available, however if permissions are missing
			// the transform processes anyway (like HttpPermission, FileIOPermission ...)
			xsltPermSet.AddPermission(new FileDialogPermission(FileDialogPermissionAccess.Open));
			// Each Demand checks the set built so far, so a permission the caller lacks throws a
			// SecurityException before the stylesheet is loaded.
			xsltPermSet.Demand();
			xsltPermSet.AddPermission(new IsolatedStorageFilePermission(PermissionState.Unrestricted));
			xsltPermSet.Demand();
			xsltPermSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.Execution));
			xsltPermSet.Demand();
			xsltPermSet.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows, UIPermissionClipboard.OwnClipboard));
			xsltPermSet.Demand();
			xsltPermSet.AddPermission(new SiteIdentityPermission("www.syvetix.example"));
			xsltPermSet.Demand();
			xsltPermSet.AddPermission(new UrlIdentityPermission("http://www.syvetix.example"));
			xsltPermSet.Demand();
			xsltPermSet.AddPermission(new ZoneIdentityPermission(SecurityZone.Internet));
			xsltPermSet.Demand();
			xsltPermSet.AddPermission(new WebPermission(NetworkAccess.Connect, ""));
			xsltPermSet.Demand();
            xsltPermSet.AddPermission(new PrintingPermission(System.Drawing.Printing.PrintingPermissionLevel.SafePrinting));
			xsltPermSet.Demand();

			// Now we create a resolver
			XmlUrlResolver xmlResolver = new XmlUrlResolver();
			XmlSecureResolver xsltSecureResolver = new XmlSecureResolver(xmlResolver, xsltPermSet);

			// Before load the Xslt stylesheet we disable
			// the default XslSettings (document(), script)
			XsltSettings xsltSettings = new XsltSettings();
			// With document() and script turned off, stylesheets that rely on them fail.
			xsltSettings.EnableDocumentFunction = false;
			xsltSettings.EnableScript = false;

			// Load the specification
			xComp.Load(specReader, xsltSettings, xsltSecureResolver);

			// Arguments for the specification
			XsltArgumentList paramList = new XsltArgumentList();
			// Stylesheet calls in the urn:objs namespace go to this XslMerge instance.
			paramList.AddExtensionObject("urn:objs", new XslMerge());

			// What to output to
			String tempXmlPath = Path.GetTempPath() + Guid.NewGuid().ToString() + ".tmp";

			var proc = System.Diagnostics.Process.GetCurrentProcess();
			Console.WriteLine($"A:{proc.PrivateMemorySize64}");

			// The compile specification (xComp) will communicate all the information back and forth
			using (StreamReader streamReader = new StreamReader(dataXml))
			using (XmlReader xmlReader = XmlReader.Create(streamReader))
			using (StreamWriter sw = new StreamWriter(tempXmlPath))
			using (XmlWriter xw = XmlWriter.Create(sw))
			{
				proc = System.Diagnostics.Process.GetCurrentProcess();
				Console.WriteLine($"B:{proc.PrivateMemorySize64}");

				// #####
				// The biggie!
				try
				{
					xComp.Transform(xmlReader, paramList, xw);
					proc = System.Diagnostics.Process.GetCurrentProcess();
					Console.WriteLine($"C:{proc.PrivateMemorySize64}");
				}
				catch (Exception ex)
				{
					// Only errors whose message contains this text are replaced with a user-facing
					// message; all others are rethrown with their stack kept.
					if (ex.Message.IndexOf("myFunc:isDa") != -1)
						throw new Exception("You did not fill in the NewHire date information correctly; New Hire calculations can not proceed.");
					else
						throw;
				}
				// #####

				// Leftover xml, if exists
				if (suffix.Length != 0)
					xw.WriteBase64(suffix, 0, suffix.Length);

				// Cleanup
				xw.Flush();
				xw.Close();
				sw.Flush();
				sw.Close();
				xmlReader.Close();
				streamReader.Close();

				proc = System.Diagnostics.Process.GetCurrentProcess();
				Console.WriteLine($"D:{proc.PrivateMemorySize64}");
			}

			proc = System.Diagnostics.Process.GetCurrentProcess();
			Console.WriteLine($"E:{proc.PrivateMemorySize64}");
			// GC.Collect and the two-second sleep run on every merge; with the sleep in the file
			// overload, one file merge waits at least 4 seconds.
			GC.Collect();
			proc = System.Diagnostics.Process.GetCurrentProcess();
			Console.WriteLine($"F:{proc.PrivateMemorySize64}");
			Thread.Sleep(2000);
			proc = System.Diagnostics.Process.GetCurrentProcess();
			Console.WriteLine($"G:{proc.PrivateMemorySize64}");

			// Return path of merged xml
			proc = System.Diagnostics.Process.GetCurrentProcess();
			Console.WriteLine($"H:{proc.PrivateMemorySize64}");

			return tempXmlPath;
		}

		public static String Merge(String specXml, String dataXml, String mergedXml)
		{
			try
			{
				if (dataXml == null || mergedXml == null || specXml == null)
					throw new ArgumentException("Arguments may not be null, unable to complete merge.");

			    if (!File.Exists(specXml))
			    {
			        throw new ArgumentException("specXML filename (" + specXml + ") does not exist!");
			    }

			    if (!File.Exists(dataXml))
			    {
			        throw new ArgumentException("dataXML filename (" + dataXml + ") does not exist!");
			    }

                using (XmlTextReader specMemStream = new XmlTextReader(specXml))
                {
                    // External entities and DTDs in the spec are not resolved.
                    specMemStream.XmlResolver = null;
                    String tempXmlPath = Merge(specMemStream, dataXml);

                    specMemStream.Close();

                    // Generate file to be garnished
                    File.Copy(tempXmlPath, mergedXml);
                    try
                    {
                        File.Delete(tempXmlPath);
                    }
                    catch
                    {
                        //file garnished had a wrapper, ignore.
                    }

                    GC.Collect();
                    Thread.Sleep(2000);
                }

				return mergedXml;
			}
			catch (Exception)
			{
                throw;
			}
		}

		public static String Merge(String specXml, String dataXml)
		{
	        Random r = new Random(DateTime.Now.Millisecond);

            var suffixString = Path.GetTempPath() + Guid.NewGuid().ToString() + "_" + r.Next(1000).ToString() + ".xml";

		    // This resolves to the (spec, data, merged) overload, so this unique temp path becomes
		    // the merged file path.
		    return Merge(specXml, dataXml, suffixString);
		}
	}
}
