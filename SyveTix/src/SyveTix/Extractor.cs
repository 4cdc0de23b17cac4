using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace SyveTix
{
	/// <summary>
	/// Writes the electronic media from a merged file. An element with IsRecord="True" starts a record (a line of
	/// the media); an element inside it with a Length or a Delimiter is a field: its Value, padded to the Length
	/// (a Format of Money gives cents, right-aligned with zeros, as does Numeric; text is left-aligned with
	/// spaces), or set after the Delimiter. A record's DefineNames / DefineVals ("a~b", "1~2") name it in
	/// errors. A field that is Required and empty, or longer than its Length, is an error: it is logged with
	/// its record's names, kept in the completion list (Complete) for a value to be given, and written blank.
	/// </summary>
	public static class Extractor
	{
		/// <summary>The first line of the media last written.</summary>
		public static string firstline;

		/// <summary>Whether the media last written had no error.</summary>
		public static bool succeeded;

		/// <summary>An open record: its element's name and the names that tell it from the others.</summary>
		public class NodeInfo
		{
			public string name;
			public ArrayList keys = new ArrayList();

			public NodeInfo(string name)
			{
				this.name = name;
			}

			public void AddKey(string key, string val)
			{
				keys.Add(key + "=" + val);
			}

			public override string ToString()
			{
				return keys.Count == 0 ? name : name + "[" + String.Join(", ", (string[])keys.ToArray(typeof(string))) + "]";
			}
		}

		/// <summary>What the merged file's element, where the reader stands, says of a record or field.</summary>
		public class AttributeInfo
		{
			public bool IsRecord;
			public string NodeName;
			public string DefineNames;
			public string DefineVals;
			public string Delimiter;
			public int Length;
			public string Value;
			public string Format;
			public bool Required;

			public AttributeInfo(XmlTextReader xtr)
			{
				NodeName = xtr.Name;
				string isrecord = xtr.GetAttribute("IsRecord");
				IsRecord = isrecord != null && (isrecord.ToUpper().StartsWith("T") || isrecord.StartsWith("1"));
				DefineNames = xtr.GetAttribute("DefineNames");
				DefineVals = xtr.GetAttribute("DefineVals");
				Delimiter = xtr.GetAttribute("Delimiter") ?? String.Empty;
				Int32.TryParse(xtr.GetAttribute("Length"), out Length);
				Value = xtr.GetAttribute("Value");
				Format = (xtr.GetAttribute("Format") ?? String.Empty).ToLower();
				Required = String.Compare(xtr.GetAttribute("Required"), "True", true) == 0;
			}
		}

		/// <summary>
		/// The field's text in the media (the field's own Value when value is null), or "EE*" and the error when
		/// it is missing, not an amount or too long.
		/// </summary>
		public static string FormatNode(string value, AttributeInfo info, Stack stack)
		{
			value = (value ?? info.Value ?? String.Empty).Trim();
			string where = GetStringFromErrorStack(stack);
			if (value == String.Empty && info.Required)
				return "EE*" + info.NodeName + " is missing in " + where;
			bool numeric = info.Format.IndexOf("numeric") != -1;
			if (info.Format.IndexOf("money") != -1 && value != String.Empty)
			{
				decimal amount;
				if (!Decimal.TryParse(value.Replace("$", "").Replace(",", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
					return "EE*" + info.NodeName + " (" + value + ") is not an amount in " + where;
				value = Math.Round(amount * 100, MidpointRounding.AwayFromZero).ToString("0", CultureInfo.InvariantCulture);
				numeric = true;
			}
			if (info.Length > 0)
			{
				if (value.Length > info.Length)
					return "EE*" + info.NodeName + " (" + value + ") is longer than " + info.Length + " in " + where;
				value = numeric ? value.PadLeft(info.Length, '0') : value.PadRight(info.Length);
			}
			return value;
		}

		/// <summary>Where an error is: the open records, outermost first, with their names ("RE[EIN=1] / RW[SSN=2]").</summary>
		public static string GetStringFromErrorStack(Stack stack)
		{
			object[] nodes = stack.ToArray();
			Array.Reverse(nodes);
			string[] names = new string[nodes.Length];
			for (int i = 0; i < nodes.Length; i++)
				names[i] = nodes[i].ToString();
			return String.Join(" / ", names);
		}

		/// <summary>
		/// Writes the records of the merged file inXml to outFile, one line each, and its errors to logFile. The
		/// transmittal, label and clone pre-processors take the elements they handle first.
		/// </summary>
		public static void WriteMagMedia(string inXml, string outFile, string logFile, ProgressDelegate progressCallback)
		{
			firstline = null;
			succeeded = true;
			string outdir = Path.GetDirectoryName(Path.GetFullPath(outFile));
			PreProcessor[] preprocessors = new PreProcessor[] {
				new FormsPreProcessor(outFile), new LabelPreProcessor(outFile), new ClonePreProcessor(outdir) };
			Complete.StartCompletionList(outdir);

			Stack stack = new Stack();
			StringBuilder record = null;
			using (XmlTextReader xtr = new XmlTextReader(inXml))
			using (StreamWriter media = new StreamWriter(outFile, false, Encoding.ASCII))
			using (StreamWriter log = new StreamWriter(logFile, true))
			{
				xtr.XmlResolver = null;
				xtr.WhitespaceHandling = WhitespaceHandling.None;
				xtr.Read();
				while (!xtr.EOF)
				{
					if (xtr.NodeType == XmlNodeType.Element)
					{
						// A pre-processor that handles the element reads past it: the node it stops on is looked at anew.
						int line = xtr.LineNumber, position = xtr.LinePosition;
						foreach (PreProcessor preprocessor in preprocessors)
							if (xtr.NodeType == XmlNodeType.Element && xtr.LineNumber == line && xtr.LinePosition == position)
								preprocessor.PreProcess(xtr);
						if (xtr.LineNumber != line || xtr.LinePosition != position)
							continue;

						AttributeInfo info = new AttributeInfo(xtr);
						if (info.IsRecord)
						{
							WriteRecord(media, record);
							stack.Push(new NodeInfo(info.NodeName));
							record = new StringBuilder();
						}
						if (info.DefineNames != null && info.DefineVals != null && stack.Count > 0)
						{
							string[] names = info.DefineNames.Split('~');
							string[] vals = info.DefineVals.Split('~');
							for (int i = 0; i < names.Length && i < vals.Length; i++)
								((NodeInfo)stack.Peek()).AddKey(names[i], vals[i]);
						}
						if ((info.Length != 0 || info.Delimiter != String.Empty) && record != null)
						{
							string text = FormatNode(null, info, stack);
							if (text.StartsWith("EE*"))
							{
								succeeded = false;
								log.WriteLine("Error: " + text.Substring(3));
								Complete.AddCompletionItem(info.NodeName, (info.Value ?? "").Trim() == "" ? "missing" : "invalid",
									GetStringFromErrorStack(stack), info.Value);
								text = new string(' ', info.Length);
							}
							if (info.Delimiter != String.Empty && record.Length > 0)
								record.Append(info.Delimiter);
							record.Append(text);
						}
						if (info.IsRecord && xtr.IsEmptyElement)
							record = EndRecord(media, record, stack);
					}
					else if (xtr.NodeType == XmlNodeType.EndElement && stack.Count > 0 && ((NodeInfo)stack.Peek()).name == xtr.Name)
					{
						record = EndRecord(media, record, stack);
					}
					xtr.Read();
				}
				WriteRecord(media, record);
			}
			Complete.SaveList();
		}

		private static StringBuilder EndRecord(StreamWriter media, StringBuilder record, Stack stack)
		{
			WriteRecord(media, record);
			stack.Pop();
			// The fields of an outer record that follow an inner one make a line of their own.
			return stack.Count > 0 ? new StringBuilder() : null;
		}

		private static void WriteRecord(StreamWriter media, StringBuilder record)
		{
			if (record == null || record.Length == 0)
				return;
			string line = record.ToString();
			if (firstline == null)
				firstline = line;
			media.Write(line + "\r\n");
			record.Length = 0;
		}
	}
}
