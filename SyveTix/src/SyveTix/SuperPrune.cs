using System.IO;
using System.Text;
using System.Xml;

namespace SyveTix
{
	/// <summary>Shrinks the inputs of a very large merge before Pruner builds its path tree and filters the data.</summary>
	public static class SuperPrune
	{
		/// <summary>The attribute that holds a value in the package's data (and in the merged file).</summary>
		public static string valmap = "Value";

		/// <summary>
		/// Writes a copy of the data file or stylesheet without comments and insignificant whitespace, as
		/// Pruner.CopyXML copies a node, and returns its name.
		/// </summary>
		public static string Prune(string file, bool isXsl)
		{
			string pruned = file + (isXsl ? ".sp.xsl" : ".sp.xml");
			XmlTextReader xtr = new XmlTextReader(file);
			xtr.XmlResolver = null;
			xtr.WhitespaceHandling = WhitespaceHandling.Significant;
			XmlTextWriter xtw = new XmlTextWriter(pruned, Encoding.UTF8);
			try
			{
				while (xtr.Read())
				{
					if (xtr.NodeType != XmlNodeType.Comment)
						Pruner.CopyXML(xtr, xtw);
				}
			}
			finally
			{
				xtr.Close();
				xtw.Close();
			}
			return pruned;
		}
	}
}
