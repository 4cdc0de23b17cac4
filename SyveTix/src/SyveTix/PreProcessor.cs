using System;
using System.IO;
using System.Xml;

namespace SyveTix
{
	/// <summary>
	/// Summary description for PreProcessor.
	/// </summary>
	public abstract class PreProcessor
	{
		public abstract void PreProcess(XmlTextReader xtr);
        
        /// <summary>
        /// Writes each element's trimmed Value attribute to sw until the parentname end tag, an
        /// element not starting with nodestart, or the end of input.
        /// </summary>
        public static void VanillaProcess(XmlTextReader xtr, string nodestart, string parentname, StreamWriter sw)
        {
            // An empty parent has no end tag to stop on, so it is skipped here.
            if (nodestart == null && xtr.Name == parentname && xtr.IsEmptyElement)
            {
                xtr.Read();
                return;
            }
			while (true)
			{
				if (xtr.Name == parentname && xtr.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				if (xtr.NodeType != XmlNodeType.Element) 
				{
					if (!xtr.Read()) break;
					continue;
				}
				// The prefix test ignores case, and an element that fails it is left unread for
				// the caller.
				if (nodestart != null && !xtr.Name.ToLower().StartsWith(nodestart.ToLower())) break;
				bool writeLine = false;
				string write = xtr.GetAttribute("WriteLine");
				if (write != null && write == "True")
				{
					writeLine = true;
				}
				string value = xtr.GetAttribute("Value");
				// An element with a blank or missing Value is skipped.
				if (value == null || value.Trim() == "")
				{
					xtr.Read();
					continue;
				}
				sw.Write(value.Trim());
				if (writeLine)
				{
					sw.WriteLine();
				}
				xtr.Read();
				
			}
			
			// Consumes the closing tag so reading resumes after it.
			if (xtr.NodeType == XmlNodeType.EndElement) xtr.Read();            
        }
	}
}
