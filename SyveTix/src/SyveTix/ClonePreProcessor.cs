/*
 * Copies an element marked Clone="True" into a UTF-8 file named by its FileName attribute in the
 * output folder, moving the shared reader forward as it goes.
 */
using System;
using System.Xml;
using System.Text;

namespace SyveTix
{
    /// <summary>
    /// Summary description for ClonePreProcessor.
    /// </summary>
    public class ClonePreProcessor : PreProcessor
    {
        private string outdir = null;
        public ClonePreProcessor(string outdir)
        {
            this.outdir = outdir;
        }
        public override void PreProcess(XmlTextReader xtr)
        {
			
            if (xtr.GetAttribute("Clone") != "True") return;
            
			string parentname = xtr.Name;
            
			string nodestart = null;
            
			// A name longer than five letters gives a prefix, such as "Ticke" from "Ticket";
			// copying stops before the first later element not starting with it, ignoring case.
			if (xtr.Name.Length > 5)
			{
				nodestart = xtr.Name.Substring(0, 5);
			}
			XmlTextWriter xtw = new XmlTextWriter(outdir + "\\" + xtr.GetAttribute("FileName"), Encoding.UTF8);
            
			bool close = xtr.IsEmptyElement && nodestart == null;
            
			while (true)
			{
				if (xtr.Name == parentname && xtr.NodeType == XmlNodeType.EndElement)
				{
					close = true;
				}
				if (xtr.NodeType == XmlNodeType.Element) 
				{
					xtw.WriteRaw("\r\n");
					if (nodestart != null && !xtr.Name.ToLower().StartsWith(nodestart.ToLower())) break;
				}
				Pruner.CopyXML(xtr, xtw);
				if (!xtr.Read()) break;
				// Checked after Read, so the closing tag is written and the reader is left past
				// it.
				if (close) break;
			}
			xtw.Close();
		}
    }
}
