/*
 * Records merge problems per node, saves them as completelist.xml in a working directory, and
 * later uses stored values from that file to fill in a merged XML file. LoadCompletionList reads
 * the file into the shared static list and sets the working directory; AddCompletionItem and
 * AddCriticalError add to that list, and SaveList writes it back to the same directory.
 * CompleteMergedFile reloads the list, copies the merged file node by node, and, where a formatted
 * node's check gives an error, writes the stored Value for a matching item.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Text;
using System.Xml.Serialization;

namespace SyveTix
{
	#region CompleteItem
	[System.Serializable]
	public class CompleteItem
	{
		public string NodeName;
		public string Error;
		public string StackString;
		/// <summary>
		/// Replacement text that CompleteMergedFile writes as the node's Value attribute.
		/// </summary>
		public string Value;
		/// <summary>
		/// How many times AddCompletionItem has seen this item in the current run;
		/// LoadCompletionList resets it to 0.
		/// </summary>
		public int Quantity;

		public CompleteItem()
		{
		}

		public CompleteItem(string nodeName, string error, string stackString, string badval)
		{
			NodeName = nodeName;
			Error = error;
			StackString = stackString;
			// Dollar signs are removed and the text trimmed, so " $12.50 " is stored as "12.50".
			if(badval != null)
				badval = badval.Replace("$", "").Trim();
			Value = badval;
		}

		/// <summary>
		/// Two items match when NodeName and StackString are equal; Error, Value and Quantity are
		/// ignored, so IndexOf finds an entry whatever error text it holds.
		/// </summary>
		public override bool Equals(object obj)
		{
			CompleteItem c = (CompleteItem)obj;
			return c.NodeName == NodeName && c.StackString == StackString;
		}

		/// <summary>
		/// Uses NodeName alone, which stays consistent with Equals because equal items share a
		/// NodeName.
		/// </summary>
		public override int GetHashCode()
		{
			return NodeName.GetHashCode();
		}
	}
	#endregion

	#region Complete

	public class Complete
	{
		/// <summary>
		/// Shared by all static methods; it is created by LoadCompletionList, so it must be loaded
		/// before AddCompletionItem runs.
		/// </summary>
		private static ArrayList completionList;
		/// <summary>
		/// Directory of the last load, where SaveList writes the list.
		/// </summary>
		private static string workingdirectory;

		public Complete()
		{
		}

		public static string CompleteMergedFile(string mergedfile, string targetdirectory)
		{
			// Reloading replaces the shared list and working directory with those of
			// targetdirectory.
			completionList = LoadCompletionList(targetdirectory);

			string newsrcfile;
			
			// Null is returned both when there is nothing stored to fill in and when copying
			// fails.
			if(completionList == null || completionList.Count == 0)
				return null;
			
			// For example, "out.xml" is copied to "out.xml.new.xml".
			newsrcfile = mergedfile + ".new.xml";

		    try
		    {
                using (FileStream fs = new FileStream(mergedfile, FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.Xml.XmlTextReader xmlTextReader = new XmlTextReader(fs);
                    xmlTextReader.XmlResolver = null;

                    using (FileStream fs2 = new FileStream(newsrcfile, FileMode.Create))
                    {
                        XmlTextWriter xmlTextWriter = new XmlTextWriter(fs2,
                            System.Text.Encoding.ASCII);

                        Stack stack = new Stack();

                        while(xmlTextReader.Read())
                        {
                            bool closeoutnode;
                            bool replacedvalue;

                            switch (xmlTextReader.NodeType) 
                            {				    
                                case XmlNodeType.CDATA : xmlTextWriter.WriteCData(xmlTextReader.Value);
                                    break;
                                case XmlNodeType.EndElement : 
                            
                                    // Only the end tag whose name matches the innermost open
                                    // record pops it, so closing tags of plain fields inside a
                                    // record leave the stack unchanged.
                                    if(stack.Count > 0)
                                    {
                                        Extractor.NodeInfo leftStack = (Extractor.NodeInfo) stack.Peek();
                                        if(leftStack.name == xmlTextReader.Name)
                                            stack.Pop();
                                    }
                                    
                                    xmlTextWriter.WriteEndElement();
                                    break;
                                case XmlNodeType.EntityReference : xmlTextWriter.WriteEntityRef( xmlTextReader.Name);
                                    break;
                                case XmlNodeType.ProcessingInstruction : 
                            
                                    xmlTextWriter.WriteProcessingInstruction(
                                        xmlTextReader.Name, xmlTextReader.Value);
                                    break;
                                case XmlNodeType.Text : 
                                    xmlTextWriter.WriteString(xmlTextReader.Value);
                                    break;
                                case XmlNodeType.SignificantWhitespace : 
                                    xmlTextWriter.WriteString(xmlTextReader.Value); 
                                    break;
                                case XmlNodeType.Comment : xmlTextWriter.WriteComment(xmlTextReader.Value);
                                    break;
                                case XmlNodeType.Element : 
                                    // Read while still on the element, because the attribute moves
                                    // below change what IsEmptyElement reports, and an empty
                                    // element gives no EndElement node to close it.
                                    closeoutnode = xmlTextReader.IsEmptyElement;
                                    replacedvalue = false;
                                    xmlTextWriter.WriteStartElement(xmlTextReader.Name);
                               
                                    Extractor.AttributeInfo definfo = new Extractor.AttributeInfo(xmlTextReader);                            

                                    if(definfo.IsRecord)
                                        stack.Push(new Extractor.NodeInfo(definfo.NodeName));

                                    if(definfo.DefineNames != null && definfo.DefineVals != null)
                                    {
                                        // Names and values are parallel '~' lists, so "A~B" with
                                        // "1~2" adds A=1 and B=2 to the innermost record.
                                        string[] defs = definfo.DefineNames.Split('~');
                                        string[] vals = definfo.DefineVals.Split('~');

                                        if(defs.Length != vals.Length)
                                            throw new Exception("The defined names and values for this node are not the same lengths.");

                                        for(int i = 0; i < defs.Length; i++)
                                        {
                                            ((Extractor.NodeInfo)stack.Peek()).AddKey(defs[i], vals[i]);
                                        }
                                    }
                                
                                    // Only nodes with a length or a delimiter are checked.
                                    if(definfo.Length != 0 || definfo.Delimiter != string.Empty)
                                    {
                                        string newval = null;
                                        // FormatNode is given a null value; a result starting with
                                        // "EE*" counts as an error, and only then is a stored item
                                        // looked up.
                                        if(Extractor.FormatNode(
                                            newval, definfo, stack).StartsWith("EE*"))
                                        {
                                            string errstg = Extractor.GetStringFromErrorStack(stack);
                                            
                                            // The error text and null value do not affect the
                                            // lookup, since matching uses only NodeName and
                                            // StackString.
                                            CompleteItem comp = new CompleteItem(definfo.NodeName, "missing", errstg, null);
                                            int loc = completionList.IndexOf(comp);
                                            if(loc >=0)
                                            {
                                                comp = (CompleteItem)completionList[loc];
                                                replacedvalue = true;
                                                // The Value attribute is written before the others,
                                                // so the loop below skips the original Value to
                                                // avoid writing it twice.
                                                xmlTextWriter.WriteAttributeString("Value", comp.Value);
                                            }
                                        }
                                    }

                                    if(replacedvalue)
                                    {
                                        xmlTextReader.MoveToFirstAttribute();
                                        while(true)
                                        {
                                            if(xmlTextReader.Name != "Value")
                                                xmlTextWriter.WriteAttributeString(xmlTextReader.Name, xmlTextReader.Value);
                                            if(!xmlTextReader.MoveToNextAttribute())
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // When nothing was replaced, all attributes are copied as
                                        // they are.
                                        xmlTextWriter.WriteAttributes(xmlTextReader, false);
                                    }
                                
                                    if(closeoutnode)
                                        xmlTextWriter.WriteEndElement();

                                    break;			    
                            }
                        
                        }
                        xmlTextReader.Close();
                        // Closing the writer flushes its buffered output into the new file.
                        xmlTextWriter.Close();
                    }
                }

                return newsrcfile;
            }
		    catch (Exception e)
		    {
                // The exception is discarded, so any failure, including the length mismatch above,
                // makes the method return null.
                e.ToString();
                return null;
            }
		}
		
		public static void SaveList()
		{
			if(completionList == null || completionList.Count == 0)
				return;

            try
            {
                // Written to the directory of the last load, with a backslash separator.
                string stg = string.Format("{0}\\completelist.xml", workingdirectory);

                using (FileStream fs = new FileStream(stg, FileMode.Create))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(CompleteItem[]));

                    // Converted to CompleteItem[] to match the serializer type that
                    // LoadCompletionList reads back.
                    xmlSerializer.Serialize(fs, completionList.ToArray(typeof(CompleteItem)));
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
		}

		public static void StartCompletionList(string directory)
		{
			LoadCompletionList(directory);
		}

		public static void AddCriticalError(string error)
		{
            AddCompletionItem("Overall", "CRITICAL", error, null);
		}

		public static void AddCompletionItem(string nodeName, string error, string stackstring, string badval)
		{
			CompleteItem item = new CompleteItem(nodeName, error, stackstring, badval);
			
			int index;
            // A repeat of the same node and stack increases the count and keeps the newest error;
            // for example, two reports for one node give Quantity 2.
            if ((index = completionList.IndexOf(item)) >= 0)
            {
                // increment by one
                CompleteItem olditem = (CompleteItem)completionList[index];
                olditem.Quantity++;
                olditem.Error = error;
            }
            else
            {
                item.Quantity = 1;
                completionList.Add(item);
            }
		}

		private static void KillCompletionList(string directory)
		{
            try
            {
                string path = directory + "\\completelist.xml";

                if (File.Exists(path))
                    File.Delete(path);
            }
            catch { }
		}

		private static ArrayList LoadCompletionList(string directory)
		{
            workingdirectory = directory;

            // A new empty list is set first, so a missing or unreadable file still leaves an empty
            // list rather than the previous one.
            completionList = new ArrayList();

			if(File.Exists(directory + "\\completelist.xml"))
			{
                try
                {
                    using (FileStream fs = new FileStream(directory + "\\completelist.xml", FileMode.Open))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(CompleteItem[]));

                        object serItems = xmlSerializer.Deserialize(fs);

                        CompleteItem[] items = (CompleteItem[])serItems;
                        completionList = new ArrayList(items);

                        foreach (CompleteItem item in completionList)
                        {
                            // Error and Quantity are cleared so they reflect only this run, while
                            // NodeName, StackString and Value stay for CompleteMergedFile to match
                            // and fill in.
                            item.Error = null;
                            item.Quantity = 0;
                        }
                    }
                }
                catch (Exception e)
                {
                    e.ToString();
                }
			}

			return completionList;
		}
	}
	#endregion
}
