using System;
using System.IO;
using System.Xml;
using Syvetix.GSUtils;

namespace SyveTix
{
	/// <summary>Where an older build's spec came from (the first object of its history.dat).</summary>
	[Serializable]
	public class LocalInfo
	{
		public int SpecId;
	}

	/// <summary>
	/// A spec, from its descriptor "id~abbreviation~media type~file name" as the MagNET service lists it and the
	/// merged file names it (the second object of an older build's history.dat). An empty file name lets the
	/// media be named after the company, the abbreviation and the media type.
	/// </summary>
	[Serializable]
	public class SpecType
	{
		public int id;
		public string Abbrev;
		public string magmediaType;
		public string filename;

		public SpecType(string descriptor)
		{
			if (descriptor == null)
				return;
			string[] fields = descriptor.Split('~');
			id = Int32.Parse(fields[0]);
			Abbrev = fields.Length > 1 ? fields[1] : String.Empty;
			magmediaType = fields.Length > 2 ? fields[2] : String.Empty;
			filename = fields.Length > 3 ? fields[3] : String.Empty;
		}
	}

	public static class Utils
	{
		/// <summary>The spec that a merged file was made from: the SpecType attribute of its first element.</summary>
		public static SpecType GetSpecType(string mergedFile)
		{
			using (XmlTextReader xtr = new XmlTextReader(mergedFile))
			{
				xtr.XmlResolver = null;
				xtr.MoveToContent();
				return new SpecType(xtr.GetAttribute("SpecType"));
			}
		}

		/// <summary>Writes a report's XML, kept in a string as the base64 of its compressed bytes (Crypto.CompressFileToBytes), to a file.</summary>
		public static void DeCompRess(string compressed, string outputFile)
		{
			using (MemoryStream input = new MemoryStream(Convert.FromBase64String(compressed)))
				Crypto.DeCompRess(input, outputFile);
		}
	}
}
