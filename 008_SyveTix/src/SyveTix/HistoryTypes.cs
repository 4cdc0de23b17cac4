using System;
using System.IO;
using System.IO.Compression;

namespace SyveTix
{
	/// <summary>Where an older build's spec came from (the first object of its history.dat).</summary>
	[Serializable]
	public class LocalInfo
	{
		public int SpecId;
	}

	/// <summary>A spec file (the second object of an older build's history.dat).</summary>
	[Serializable]
	public class SpecType
	{
		public string filename;

		public SpecType(string filename)
		{
			this.filename = filename;
		}
	}

	public static partial class Utils
	{
		/// <summary>Writes a report's XML, kept compressed in a string (base64 of its gzip), to a file.</summary>
		public static void DeCompRess(string compressed, string outputFile)
		{
			using (MemoryStream input = new MemoryStream(Convert.FromBase64String(compressed)))
			using (GZipStream gzip = new GZipStream(input, CompressionMode.Decompress))
			using (FileStream output = File.Create(outputFile))
				gzip.CopyTo(output);
		}
	}
}
