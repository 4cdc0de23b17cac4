using System;
using System.Text;
using System.IO;
using System.Xml;
using XmlExecutor;
using Syvetix.EFP;
using System.Linq;
using System.Collections.Generic;
using System.Dynamic;
using System.Data;
using Syvetix.EFP.Nine41Classes;

namespace Syvetix.EFP
{
    public partial class EFileCreatorText : EFileCreator
    {
        /// <summary>Enum was originally made for WriteDelimiter in the EFileCreatorText class.</summary>
        /// <remarks>Eventually, the Delimiter class will not be used because Standard File format no longer uses Delimiters.</remarks>
        public enum Delimiter { Comma, Tab, Space, OtherCharacter};

        /// <summary>Enum was originally made for WriteDelimiter in the EFileCreatorText class.</summary>
        /// <remarks>Eventually, the DelimiterQualifier enum will not be used because Standard File format no longer uses Delimiter Qualifiers.</remarks>
        public enum DelimiterQualifier {None, Quotes, AlwaysQuotes, OtherCharacter, AlwaysOtherCharacter};

        /// <summary>In order to get CNY_023, all 92 with all INs counties with their accompanying order</summary>
        public enum InCounties {Adams, Allen, Bartholomew, Benton, Blackford, Boone, Brown, Carroll, Cass, Clark, Clay, Clinton, Crawford, Daviess, Dearborn, Decatur, DeKalb, Delaware, Dubois, Elkhart, Fayette, Floyd, Fountain, Franklin, Fulton, Gibson, Grant, Greene, Hamilton, Hancock, Harrison, Hendricks, Henry, Howard1, Huntington, Jackson, Jasper, Jay, Jefferson, Jennings, Johnson, Knox, Kosciusko, LaGrange, Lake, LaPorte, Lawrence, Madison, Marion, Marshall, Martin, Miami, Monroe, Montgomery, Morgan, Newton, Noble, Ohio, Orange, Owen, Parke, Perry, Pike, Porter, Posey, Pulaski, Putnam, Randolph, Ripley, Rush, StJoseph, Scott, Shelby, Spencer, Starke, Steuben, Sullivan, Switzerland, Tippecanoe, Tipton, Union, Vanderburgh, Vermillion, Vigo, Wabash, Warren, Warrick, Washington, Wayne, Wells, White, Whitley }

        /// <summary>Position in output that is representing the number of total characters written to the output buffer.</summary>
        /// <remarks>For Delimited output, this can be used to determine when to write the Delimiter character.</remarks>
        protected int outputPosition = 0;
        /// <summary>The StreamWriter that the EFileCreatorText object uses to write Text with</summary>
        protected System.IO.StreamWriter writer;

        /// <summary>True if an XmlNode Begin node is waiting to close the node.</summary>
        /// <remarks>Useful for determining if a > needs to prefix the next Xml node.</remarks>
        protected bool isOpenBeginNode = false;

        /// <summary>Stores the File delimiter to use for Delimited text files.</summary>
        protected EFileCreatorText.Delimiter delimiter;

        /// <summary>Stores the delimiter qualifer that should of the Delimiter Qualifier to be placed around any strings that contain a Delimiter.</summary>
        protected EFileCreatorText.DelimiterQualifier delimiterQualifier;

        /// <summary>Used to store begin tags but only close them when the appropriate end tag arrives.</summary>
        protected Stack<string> xmlNodeStack = new Stack<string>();

        /// <summary>Output Xml should have end tags that are on their own line indented by two characters</summary>
        protected bool writeXmlIndentation = false;

        /// <summary>Amount of indentation to use.  X indentation * Number of tags deep the tag is = the number of undentation characters put at the begninning of the Xml tag.</summary>
        protected int indentationSize = 2;

        protected Dictionary<char, string> invalidXmlCharacterSubstitutes = new Dictionary<char, string>
        {
            {'<', "&lt;"},
            {'>', "&gt;"},
            {'&', "&amp;"},
            {'\'', "&apos;"},
            {'"', "&quot;"}
        };



        protected char delimiterChar;
        protected char delimiterQualifierChar;

        /// <summary>Writes the first line of a well formed Xml Document</summary>
        /// <param name="Version">Xml version to write.  Almost a guarantee that you want 1.0.</param>
        /// <param name="Encoding">Xml encoding to write.  Various types exist, but Unicode is probably the most common unless you are working at the primitive bits level.</param>
        /// <example>EFileCreatorText.WriteXmlHeader("1.0", "UTF-8")</example>
        [Method("Writes a Xml header tag like <?xml version=\"Version\" encoding=\"Encoding\" ?>.")]
        public void WriteXmlHeader(String Version, String Encoding)
        {
            writer.Write(String.Format("<?xml version=\"{0}\" encoding=\"{1}\"?>", Version, Encoding));
        }

        /// <summary>
        /// Call this before writing any new tag or end tag. It finishes a pending "&lt;Name" with
        /// "&gt;" so that attributes can no longer be added to it. When indentation is on, it
        /// starts a new line indented by indentationSize times the current stack depth; for
        /// example, depth 3 with size 2 gives 6 spaces.
        /// </summary>
        protected void HandlePriorXmlNodes()
        {
            if (isOpenBeginNode)
            {
                writer.Write(">");
                isOpenBeginNode = false;
            }
            if (writeXmlIndentation)
            {
                writer.WriteLine();
                // The depth used here is the stack count at the time of the call. WriteXmlEndNode
                // pops the stack before calling this, so end tags come out one level shallower
                // than the content inside them.
                writer.Write(String.Empty.PadLeft(indentationSize * xmlNodeStack.Count));
            }
        }

        /// <summary>
        /// Returns null for null input. Any character found as a key of
        /// invalidXmlCharacterSubstitutes is dropped unless substitue is true, in which case its
        /// entity is appended instead. The output has every double space collapsed once, so "a
        /// b" (four spaces) becomes "a  b", not "a b".
        /// </summary>
        public string RemoveInvalidXmlCharacters(string value, bool substitue = false)
        {
            var output = new StringBuilder();
            if (value == null)
            {
                return null;
            }

            bool passedTooManyCharacters = false;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (invalidXmlCharacterSubstitutes.ContainsKey(c))
                {
                    // Reset per character so that one match earlier in the string does not carry
                    // over to this position.
                    passedTooManyCharacters = false;
                    // Checks whether this position already begins an entity from the table
                    // (case-insensitive), such as the '&' of "&amp;". If it does, the character is
                    // copied unchanged, so text that was escaped before is not escaped twice. Only
                    // '&' can start one of these entities, so in practice this only affects
                    // ampersands.
                    foreach(string res in invalidXmlCharacterSubstitutes.Values)
                    {
                        // The length check keeps Substring from running past the end when the
                        // entity is longer than the text that is left.
                        if (i + res.Length <= value.Length && value.Substring(i, res.Length).ToLower() == res.ToLower())
                        {
                            passedTooManyCharacters = true;
                            break;
                        }
                    }
                    if (passedTooManyCharacters)
                    {
                        output.Append(c);
                        continue;
                    }

                    // Without substitution the character is removed rather than escaped. Node
                    // names are handled this way, so "A<B" becomes "AB".
                    if (substitue)
                    {
                        output.Append(invalidXmlCharacterSubstitutes[c]);
                    }
                    continue;
                }
                output.Append(c);
            }

            // One pass of Replace is not repeated until no double spaces remain. Three spaces
            // become two, and four spaces become two.
            output.Replace(@"  ", " ");
            return output.ToString();
        }

        /// <summary>Writes an empty Xml node with no attributes or value.</summary>
        /// <param name="value">Xml node name.</param>
        /// <example>EFileCreatorText.WriteXmlEmptyNode("Node")</example>
        [Method("Writes an empty Xml node like <Node />.")]
        public void WriteXmlEmptyNode(string value)
        {
            HandlePriorXmlNodes();
            value = RemoveInvalidXmlCharacters(value);

            string output = String.Format("<{0} />", value);
            outputPosition += output.Length;
            writer.Write(output);
        }


        /// <summary>Writes an empty Xml node with an attribute that contains no value.</summary>
        /// <param name="Name">Xml node name.</param>
        /// <param name="AttributeName">Name of the attribute for the Xml node.</param>
        /// <param name="value">Value of the attribute for the Xml node.</param>
        /// <example>EFileCreatorText.WriteXmlEmptyNodeWithAttribute("Node", "AttributeName", AttributeValue")</example>
        [Method("Writes an empty Xml node with an attribute like <Node AttributeName=\"AttributeValue\" />.")]
        public void WriteXmlEmptyNodeWithAttribute(string Name, string AttributeName, string value)
        {
            HandlePriorXmlNodes();
            value = RemoveInvalidXmlCharacters(value);

            string output = String.Format("<{0} {1}=\"{2}\" />", Name, AttributeName, value);
            outputPosition += output.Length;
            writer.Write(output);
        }


        /// <summary>Writes a begin Xml node.  The next time WriteXmlAttribue is called, the WriteXmlAttribue will use its Attribute as an attribute of the previous open Xml node.  Otherwise WriteXmlBeginNode will close the Xml node.</summary>
        /// <param name="Name">Node name of the beginning Xml node.</param>
        /// <example>EFileCreatorText.WriteXmlAttribute(Node")</example>
        [Method("Writes a begin Xml node like <Node>")]
        public void WriteXmlBeginNode(string value)
        {
            HandlePriorXmlNodes();
            value = RemoveInvalidXmlCharacters(value);

            // The name is pushed so that WriteXmlEndNode and WriteXmlAllEndNodes can close it
            // later. The ">" is left off until the next write, so WriteXmlAttribute can still
            // append to this tag.
            xmlNodeStack.Push(value);
            string output = String.Format("<{0}", value);
            outputPosition += output.Length;
            writer.Write(output);
            isOpenBeginNode = true;
        }


        /// <summary>Writes an attribute to the previous open Xml node, or throws an NotValidStateException Exception if no Xml nodes are open.</summary>
        /// <param name="Name">Xml attribute name.</param>
        /// <param name="value">Xml attribute value.</param>
        /// <example>EFileCreatorText.WriteXmlAttribute("AttributeName, AttributeValue")</example>
        [Method("Writes an attribute to the last begin Xml node like <Node Attribute=\"value\">")]
        public void WriteXmlAttribute(string Name, string value)
        {
            // The name is stripped of special characters, while the value is escaped. An attribute
            // value such as a&b is written as a&amp;b.
            Name = RemoveInvalidXmlCharacters(Name);
            value = RemoveInvalidXmlCharacters(value, true);

            // Attributes are only valid while the begin tag is still open. Once any other write
            // has gone through HandlePriorXmlNodes, this records a critical error and writes
            // nothing.
            if (isOpenBeginNode)
            {
                string output = String.Format(" {0}=\"{1}\"", Name, value);
                outputPosition += output.Length;
                writer.Write(output);
            }
            else
            {
                Errors.Add(new EFPError(String.Format("Attempted to write an Attribute (Name: {0}, Value:{1}) to an Xml node, but there was no open Xml node.", Name, value), EFPErrorType.InternalError, EFPErrorSeverity.Critical, this.GetString("CompanyID"), this.GetString("EmployeeID"), GetFriendlyEmployeeOrCompany(), null, null, 5021));
            }
        }

        [Method("Writes the CoverageDates Nodes for MA 1099")]
        public void WriteCoverageDatesforMA1099(int ReportingYear)
        {
            // Turns the twelve CoverageMonthNIndicator flags into runs of consecutive months. For
            // example, months 1, 2, 3, 7 and 8 with a ReportingYear of 2021 give two ranges:
            // 2021-01-01 to 2021-03-31, and 2021-07-01 to 2021-08-31.
            List<Tuple<DateTime, DateTime>> DateIntervals = new List<Tuple<DateTime, DateTime>>();

            int startMonth = 0, endMonth = 0;
            List<int> CoveredMonths = new List<int>();

            for (int month = 1; month <= 12; month++)
            {
                if (GetBool($"CoverageMonth{month}Indicator"))
                {
                    CoveredMonths.Add(month);
                }
            }

            foreach (int month in CoveredMonths)
            {
                // A startMonth of 0 means no run has started yet. This is safe because real months
                // are always in the range 1 to 12.
                if (startMonth == 0)
                {
                    startMonth = month;
                    endMonth = month;
                }
                else
                {
                    // A gap in the months closes the current run and starts a new one at this
                    // month.
                    if (endMonth == month - 1)
                    {
                        endMonth = month;
                    }
                    else
                    {
                        DateIntervals.Add(Tuple.Create(new DateTime(ReportingYear, startMonth, 1), new DateTime(ReportingYear, endMonth, DateTime.DaysInMonth(ReportingYear, endMonth))));
                        startMonth = month;
                        endMonth = month;
                    }
                }
            }

            // The last run is never closed inside the loop, so it is added here. If no month is
            // flagged, endMonth stays at 0 and no CoverageDates nodes are written at all.
            if (endMonth > 0)
            {
                // DaysInMonth takes leap years into account, so a run ending in February of 2020
                // ends on the 29th.
                DateIntervals.Add(Tuple.Create(new DateTime(ReportingYear, startMonth, 1), new DateTime(ReportingYear, endMonth, DateTime.DaysInMonth(ReportingYear, endMonth))));

                foreach (var d in DateIntervals)
                {
                    WriteXmlBeginNode("CoverageDates");
                    WriteXmlNode("CoverageEffectiveDate", d.Item1);
                    WriteXmlNode("CoverageThroughDate", d.Item2);
                    WriteXmlEndNode("CoverageDates");
                }
            }
        }

        /// <summary>Writes an Xml node that has a value, but no attributes.  The value does not use special formatting.</summary>
        /// <param name="Name">Xml node name.</param>
        /// <param name="value">Xml node value.</param>
        /// <example>EFileCreatorText.WriteXmlNode("Node", value)</example>
        [Method("Writes an Xml node with a value like <Node>value</Node>")]
        public void WriteXmlNode(string Name, object value, string FriendlyName = null)
        {
            HandlePriorXmlNodes();
            Name = RemoveInvalidXmlCharacters(Name);

            // The value is formatted first and then passed through the name-specific formatting.
            // Escaping comes last, with substitution on, so characters added by formatting are
            // also escaped.
            string output = this.FormatTypedValue(value);
            output = SpecialNodeNameFormatting(Name, output);

            output = RemoveInvalidXmlCharacters(output, true);

            // When dontWrite is set, the call returns without output. HandlePriorXmlNodes has
            // already run by then, so a pending ">" or indentation may still have been written.
            if (dontWrite)
                return;

            string outputstring = String.Format("<{0}>{1}</{0}>", Name, output);
            outputPosition += outputstring.Length;
            writer.Write(outputstring);
            WriteToFriendlyFile(FriendlyName, value);
        }

        /// <summary>Writes an Xml node that has a value, but no attributes.  The value does not use special formatting.</summary>
        /// <param name="Name">Xml node name.</param>
        /// <param name="value">Xml node value.</param>
        /// <example>EFileCreatorText.WriteXmlNode("Node", value)</example>
        [Method("Writes an Xml node with a value like <Node>value</Node>, but does not do any formatting")]
        public void WriteXmlNodeNoFormatting(string Name, object value, string FriendlyName = null)
        {
            HandlePriorXmlNodes();
            Name = RemoveInvalidXmlCharacters(Name);

            // ToString is called on value directly, so a null value throws here. No typed
            // formatting or name-specific formatting is applied.
            string output = value.ToString();

            output = RemoveInvalidXmlCharacters(output, true);

            if (dontWrite)
                return;

            string outputstring = String.Format("<{0}>{1}</{0}>", Name, output);
            outputPosition += outputstring.Length;
            writer.Write(outputstring);
            WriteToFriendlyFile(FriendlyName, value);
        }


        [Method("Writes an entire FSET XML document using the schema objects")]
        public void WriteEntireXmlDocument(FsetSchemaType schema, FsetFilingType filingType, FsetSubmissionType submissionType, string State, string value, Severity Severity = Severity.Normal, int ErrorID = 5015)
        {
            // The Severity and ErrorID parameters, and value, are not passed on. CreateFset always
            // receives "", Severity.Normal and 5015.
            var wholeFile = CreateFset(schema, filingType, submissionType, State, "", Severity.Normal, 5015);
            // A Utah resend is written exactly as CreateFset returned it. Every other case is
            // re-parsed into a fresh XML declaration followed by indented XML. Parsing throws if
            // wholeFile is not well-formed XML.
            if(State == "UT" && submissionType == FsetSubmissionType.Resend)
            {
                writer.Write(wholeFile);
            }
            else
            {
                string fsetToWrite = @"<?xml version=""1.0"" encoding=""utf-8""?>" + "\r\n" + System.Xml.Linq.XDocument.Parse(wholeFile).ToString();
                writer.Write(fsetToWrite);
            }
        }

        [Method("Writes the 941 for whatever reporting year is passed in. Returns if this method actually wrote the file or not")]
        public bool WriteMultiYear941(int reportingYear)
        {
            // Only 2020 and 2021 have form classes here. For any other year nothing is written and
            // false is returned, so the caller can fall back to another writer.
            if (new List<int>() { 2020, 2021 }.Contains(reportingYear))
            {
                // Switches the money format for the rest of this writer's output, not only for the
                // 941 nodes.
                SetDefaultMoneyFormat(MoneyFormat.AsInputted);
                foreach (Dictionary<string, object> CompanyRec in ForEachSubmitter())
                {
                    foreach (Dictionary<string, object> rec in ForEach941Company())
                    {
                        // This instance is only kept if the switch below matches no case. Because
                        // of the year check above, it is always replaced.
                        Nine41_Base form941 = new Nine41_Base(dataProvider);
                        switch (reportingYear)
                        {
                            case 2020:
                                form941 = new Nine41_2020(rec, dataProvider, (Dictionary<string, object>)EParameters);
                                break;
                            case 2021:
                                form941 = new Nine41_2021(rec, dataProvider, (Dictionary<string, object>)EParameters);
                                break;

                        }
                        // Nodes are written before the form's errors and totals are copied across,
                        // so a form that reports errors still produces output.
                        Write941(form941.nodes);

                        foreach (var error in form941.eFPErrors)
                        {
                            Errors.Add(error);
                        }

                        foreach (var t in form941.Totals)
                        {
                            Totals.Add(t);
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private void Write941(List<Nine41XmlNode> nodes)
        {
            foreach (Nine41XmlNode node in nodes)
            {
                switch (node.nodeType)
                {
                    case NodeType.Beginning:
                        WriteXmlBeginNode(node.nodeName);
                        // Attributes follow the begin tag while it is still open, so they land
                        // inside it.
                        foreach (Nine41XmlAttributes att in node.AttributeList)
                        {
                            WriteXmlAttribute(att.name, att.value);
                        }
                        break;
                    case NodeType.Standard:
                        // A node with one attribute is written with it inside its tag.
                        if (node.AttributeList != null && node.AttributeList.Count == 1)
                        {
                            WriteXmlNodeWithAttribute(node.nodeName, node.AttributeList[0].name, node.AttributeList[0].value, node.dataValue);
                            break;
                        }
                        switch (node.dataType)
                        {
                            case DataType.Decimal:
                                WriteXmlNode(node.nodeName, (decimal)node.dataValue);
                                break;
                            case DataType.DateTime:
                                WriteXmlNode(node.nodeName, node.dataValue.ToString());
                                break;
                            case DataType.Integer:
                                WriteXmlNode(node.nodeName, (int)node.dataValue);
                                break;
                            case DataType.String:
                                WriteXmlNode(node.nodeName, node.dataValue.ToString());
                                break;
                        }
                        // After a Standard node is written, no begin tag is open, so any further
                        // attribute here is recorded as an error rather than written. The same
                        // applies after End nodes.
                        foreach (Nine41XmlAttributes att in node.AttributeList)
                        {
                            WriteXmlAttribute(att.name, att.value);
                        }
                        break;
                    case NodeType.Raw:
                        // Raw data bypasses escaping, the node stack and outputPosition, and is
                        // written exactly as given.
                        writer.Write(node.dataValue);
                        break;
                    case NodeType.End:
                        WriteXmlEndNode(node.nodeName);
                        foreach (Nine41XmlAttributes att in node.AttributeList)
                        {
                            WriteXmlAttribute(att.name, att.value);
                        }
                        break;
                    case NodeType.Header:
                        WriteXmlHeader("1.0", "UTF-8");
                        break;
                }
            }
        }

        /// <summary>Writes an Xml node that has an attribute and a value, but no attributes.  The value does not use special formatting.</summary>
        /// <param name="Name">Xml node name.</param>
        /// <param name="AttributeName">Xml attribute name.</param>
        /// <param name="AttributeValue">Xml attribute value.</param>
        /// <param name="value">Xml node value.</param>
        /// <example>EFileCreatorText.WriteXmlNodeWithAttribute("Node", Attribute, "Value", "Node_Value"</example>
        [Method("Writes an Xml node with an Attribute and a value like <Node AttributeName=\"AttributeValue\">value</Node>")]
        public void WriteXmlNodeWithAttribute(string Name, string AttributeName, string AttributeValue, object value)
        {
            HandlePriorXmlNodes();
            Name = RemoveInvalidXmlCharacters(Name);

            string output = this.FormatTypedValue(value);
            output = SpecialNodeNameFormatting(Name, output);

            output = RemoveInvalidXmlCharacters(output, true);

            AttributeName = RemoveInvalidXmlCharacters(AttributeName);
            AttributeValue = RemoveInvalidXmlCharacters(AttributeValue, true);

            

            string result = String.Format("<{0} {2}=\"{3}\">{1}</{0}>", Name, output, AttributeName, AttributeValue);
            outputPosition += result.Length;
            writer.Write(result);
        }


        /// <summary>Writes an Xml node that has an attribute and a value, but no attributes.  The value does not use special formatting.</summary>
        /// <param name="Name">Xml node name.</param>
        /// <param name="AttributeName">Xml attribute name.</param>
        /// <param name="AttributeValue">Xml attribute value.</param>
        /// <param name="value">Xml node value.</param>
        /// <example>EFileCreatorText.WriteXmlNodeWithAttribute("Node", Attribute, "Value", "Node_Value"</example>
        [Method("Writes an Xml node with an Attribute and a value like <Node AttributeName=\"AttributeValue\">value</Node>")]
        public void WriteXmlNodeWith2Attributes(string Name, string AttributeName1, string AttributeValue1, string AttributeName2, string AttributeValue2, object value)
        {
            HandlePriorXmlNodes();
            Name = RemoveInvalidXmlCharacters(Name);

            string output = this.FormatTypedValue(value);
            output = SpecialNodeNameFormatting(Name, output);

            output = RemoveInvalidXmlCharacters(output, true);

            AttributeName1 = RemoveInvalidXmlCharacters(AttributeName1);
            AttributeValue1 = RemoveInvalidXmlCharacters(AttributeValue1, true);
            AttributeName2 = RemoveInvalidXmlCharacters(AttributeName2);
            AttributeValue2 = RemoveInvalidXmlCharacters(AttributeValue2, true);


            string result = String.Format("<{0} {2}=\"{3}\" {4}=\"{5}\">{1}</{0}>", Name, output, AttributeName1, AttributeValue1, AttributeName2, AttributeValue2);
            outputPosition += result.Length;
            writer.Write(result);
        }


        /// <summary>Insert an end tag for the passed in node name.  All nested Xml nodes will also be closed.  Example: WriteXmlBeginNode("Nested1"); WriteXmlBeignNode("Nested2"); WriteXmlBeginNode("Nested3"); WriteXmlEndNode("Nested1"); results in outputting "<Nested1><Nested2><Nested3></Nested3></Nested2></Nested1>".</summary>
        /// <param name="value">Name of the node to close.</param>
        /// <example>EFileCreatorText.WriteXmlEndNode("Node")</example>
        [Method("Writes an end Xml node (as well as closing all other nodes nested within that node) like </Node>")]
        public void WriteXmlEndNode(string value)
        {
            value = RemoveInvalidXmlCharacters(value);

            // Pops the stack until it reaches the named node, collecting every node opened after
            // it. They are then closed innermost first. For the stack A, B, C, closing A writes
            // </C></B></A>.
            Queue<string> XmlNodesToEnd = new Queue<string>();
            bool foundMatch = false;
            while(xmlNodeStack.Count > 0)
            {
                string node = xmlNodeStack.Pop();
                if(node == value)
                {
                    foundMatch = true;
                    XmlNodesToEnd.Enqueue(node);
                    while(XmlNodesToEnd.Count > 0)
                    {
                        HandlePriorXmlNodes();
                        string nodeToEnd = XmlNodesToEnd.Dequeue();

                        string output = "";
                        if(writeXmlIndentation)
                        {
                            // The indentation shrinks as the queue empties, so the outermost end
                            // tag gets no extra padding here.
                            output += String.Empty.PadLeft(indentationSize * XmlNodesToEnd.Count);
                        }
                        output += String.Format("</{0}>", nodeToEnd);
                        outputPosition += output.Length;
                        writer.Write(output);
                    }
                    break;
                }
                XmlNodesToEnd.Enqueue(node);
            }

            // If the name is not open, the popped nodes are put back in their original order and
            // only an error is recorded. The queue is reversed through a temporary stack so the
            // first node popped, the innermost one, goes back on top.
            if (!foundMatch)
            {
                //nodes that we pulled off to try to find are now being put back because they don't match.
                Errors.Add(new EFPError(String.Format("Attempted to write an End Xml Node with a name {0}, but there was no beginning Xml node to associated it with.", value), EFPErrorType.InternalError, EFPErrorSeverity.Critical, this.GetString("CompanyID"), this.GetString("EmployeeID"), GetFriendlyEmployeeOrCompany(), null, null, 0));
                Stack<string> temp = new Stack<string>();
                while(XmlNodesToEnd.Count > 0)
                {
                    temp.Push(XmlNodesToEnd.Dequeue());
                }
                while(temp.Count > 0)
                {
                    xmlNodeStack.Push(temp.Pop());
                }
            }
        }

        /// <summary>Writes end tags for all Xml nodes every opened but not closed.</summary>
        [Method("Writes an end Xml node for any begin nodes that have not been closed like </Node>")]
        public void WriteXmlAllEndNodes()
        {
            while(xmlNodeStack.Count > 0)
            {
                string value = xmlNodeStack.Pop();

                HandlePriorXmlNodes();

                string output = String.Format("</{0}>", value);
                outputPosition += output.Length;
                writer.Write(output);
            }
        }


        /// <summary>Sets the delimiter for a delimited file.  If you choose OtherCharacter, you must set the other character using SetOtherCharacterDelimiter().</summary>
        /// <param name="value">Delimiter flag.</param>
        /// <example>EFileCreatorText.SetDelimiter(EFileCreatorText.SetDelimiter.Comma)</example>
        [Method("Sets the delimiter for a delimited file.  If you choose OtherCharacter, you must set the other character using SetOtherCharacterDelimiter().")]
        public void SetDelimiter(EFileCreatorText.Delimiter value)
        {
            // OtherCharacter does not change delimiterChar here; it has to be set through
            // SetOtherCharacterDelimiter. If it is not, the previous character, or '\0', is kept.
            switch(value)
            {
                case EFileCreatorText.Delimiter.Comma:
                    this.delimiterChar = ',';
                    break;
                case EFileCreatorText.Delimiter.Tab:
                    this.delimiterChar = '\t';
                    break;
                case EFileCreatorText.Delimiter.Space:
                    this.delimiterChar = ' ';
                    break;
            }
            this.delimiter = value;
        }

        /// <summary>Sets the Delimiter to any character you want.</summary>
        /// <param name="value">Character to set the delimiter to.</param>
        /// <example>EFileCreatorText.SetOtherCharacterDelimiter('~')</example>
        [Method("Sets the delimited as a special character you choose.")]
        public void SetOtherCharacterDelimiter(char value)
        {
            this.delimiter = EFileCreatorText.Delimiter.OtherCharacter;
            this.delimiterChar = value;
        }

        /// <summary>Sets the Delimiter Qualifier, which is the character that would go around the value if the written value had the delimiter in it</summary>
        /// <param name="value">Delimiter Qualifier Flag.</param>
        /// <example>EFileCreatorText.SetDelimiterQualifier(EFileCreatorText.DelimiterQualifier.Quotes)</example>
        [Method("Sets the Delimiter Qualifier (the character that would go around the value if the written value had the delimiter in it).  For Example, if the field value was 'Last, First' in a CSV file None would write the field as 'Last First', Quotes would write the field as '\"Last, First\"'")]
        public void SetDelimiterQualifier(EFileCreatorText.DelimiterQualifier value)
        {
            // The OtherCharacter options keep whatever delimiterQualifierChar already held.
            // SetOtherCharacerDelimiterQualifier sets that character.
            if (value == DelimiterQualifier.AlwaysQuotes || value == DelimiterQualifier.Quotes)
            {
                this.delimiterQualifierChar = '"';
            }
            this.delimiterQualifier = value;
        }


        /// <summary>Sets the Delimiter qualifer to any character you want.</summary>
        /// <param name="value">Character to set delimiter qualifer to.</param>
        /// <example>EFileCreatorText.SetOtherCharacterDelimiterQualifier('\"')</example>
        [Method("Sets the Delimiter Qualifier as a specified character you desire.")]
        public void SetOtherCharacerDelimiterQualifier(char value)
        {
            // An "Always" choice made earlier is kept, and only the character changes.
            if (this.delimiterQualifier != DelimiterQualifier.OtherCharacter && this.delimiterQualifier != DelimiterQualifier.AlwaysOtherCharacter)
            {
                this.delimiterQualifier = DelimiterQualifier.OtherCharacter;
            }
            this.delimiterQualifierChar = value;
        }

        private static List<string> columnsToIgnore = new List<string>() { "RecordID", "RecordId", "Blank", "Blanks", "Ignore" };

        /// <summary>Writes the value to the underlying file in a delimited file using the delimiter and the delimiter qualifier that was previously specified.  It will format all input values as a string.</summary>
        /// <param name="Name">Field name, use for error reporting and output file mapping help</param>
        /// <param name="value">The object to write to the file.  Usually a string</param>
        /// <param name="Required">True to error out if the string being output is an empty string.</param>
        /// <example>EFileCreatorText.WriteDelimiter("FirstName", value, false);</example>
        [Method("Writes the value to the underlying file in a delimited file using the delimiter and the delimiter qualifier that was previously specified.")]
        public void WriteDelimiter(string Name, object value, bool Required = false)
        {
            string output = this.FormatTypedValue(value);
            output = SpecialNodeNameFormatting(Name, output);

            // For SSN and EIN, the required-field error is not raised even when the value is
            // empty.
            if (Required && output.Length == 0 && Name != "SSN" && Name != "EIN")
            {
                Errors.Add(new EFPError($"The required field '{Name}' is missing.", EFPErrorType.ValueError, EFPErrorSeverity.Critical, GetString("CompanyID"), GetEmployeeOrVendorID(), GetFriendlyEmployeeOrCompany(), LastGetValue, null, 5019));
            }

            // With no qualifier, delimiter characters are deleted from the value, so "Last, First"
            // becomes "Last First" in a comma-delimited file.
            if (this.delimiterQualifier == DelimiterQualifier.None)
            {
                output = output.Replace(delimiterChar.ToString(), "");
            }
            else if (delimiterQualifier.ToString().StartsWith("Always"))
            {
                output = delimiterQualifierChar.ToString() + output.Replace(delimiterQualifierChar.ToString(), "") + delimiterQualifierChar.ToString();
            }
            else if (output.Contains(delimiterChar))
            {
                output = delimiterQualifierChar.ToString() + output.Replace(delimiterQualifierChar.ToString(), "") + delimiterQualifierChar.ToString();
            }
               
            // outputPosition is a running 1-based character position, in which an empty field
            // counts as one character, so every field after the first gets a leading delimiter;
            // for example, "" followed by "B" gives ",B". outputPosition is never reset here when
            // a record ends.
            if(outputPosition > 1)
            {
                output = delimiterChar.ToString() + output;
            }
            // The count grows even when dontWrite skips the write, so the delimiter decision for
            // later fields still treats this field as written.
            outputPosition += Math.Max(output.Length, 1);

            if (dontWrite)
                return;

            writer.Write(output);
            WriteToFriendlyFile(Name, value);
        }

        /// <summary>Writes the county breakdown of liabilites for the applicable indiana forms</summary>
        [Method("Write the county breakdown of liabilities for the WH1 form.")]
        [XmlExecutor.Jurisdiction("US-IN")]
        public void WriteINCountyBreakdown()
        {
            decimal totalCountyLiability = .00M;
            decimal totalLiability = .00M;

            // A county's code is its 1-based position in InCounties, with Adams as 1. The enum
            // member Howard1 is matched as "Howard". A name that is not in the enum gets IndexOf
            // -1, which becomes code 0.
            string[] counties = Enum.GetNames(typeof(InCounties)).Select(c => c == InCounties.Howard1.ToString() ? "Howard" : c).ToArray();
            string companyID = (string)this.Get("CompanyID");
            // Liabilities cover the period from getFirstDayOfPeriod up to ReportingDate. For an
            // unknown PaymentFrequency the start date is DateTime.MinValue.
            IEnumerable<Dictionary<string, object>> countyLiabilities = dataProvider.LiabilitiesBetweenDates((string)this.Get("CompanyID"), "US-IN", "Withholding", "", getFirstDayOfPeriod(), (DateTime)this.Get("ReportingDate"));
            WriteXmlBeginNode("FormWH1");
            foreach (Dictionary<string, object> liablity in countyLiabilities)
            {
                foreach (KeyValuePair<string, object> kvp in liablity)
                {
                    // Every field of the record is scanned, and any field value containing
                    // "county" produces an AmountByCounty node. A record with two such fields is
                    // written, and totalled, twice. A null field value throws here.
                    if (kvp.Value.ToString().ToLower().Contains("county"))
                    {
                        totalCountyLiability += (decimal)liablity["LiabilityAmount"];
                        WriteXmlBeginNode("AmountByCounty");
                        // " County" and ". " are removed to match enum names, so "St. Joseph
                        // County" becomes "StJoseph".
                        WriteXmlNode("CountyCd", ((Array.IndexOf(counties, kvp.Value.ToString().Replace(" County", "").Replace(". ", ""))+1)).ToString(), "CountyCd");
                        WriteXmlNode("CountyWithheldAmt", (decimal)liablity["LiabilityAmount"], "CountyWithheldAmt");
                        WriteXmlEndNode("AmountByCounty");
                    }
                }
                // Every record counts toward totalLiability, whether or not it names a county.
                // Both totals are only accumulated within this method.
                totalLiability += (decimal)liablity["LiabilityAmount"];

            }
            WriteXmlEndNode("FormWH1");
        }

        private DateTime getFirstDayOfPeriod()
        {
            switch ((string)this.Get("PaymentFrequency"))
            {
                case "Monthly":
                    return GetRelativeDate((DateTime)this.Get("ReportingDate"), RelativeDateType.MonthToDate);
                case "Quarterly":
                    return GetRelativeDate((DateTime)this.Get("ReportingDate"), RelativeDateType.QuarterToDate);
                case "Annual":
                    // Annual filers start from the prior year-to-date date relative to
                    // ReportingDate, while Early filers use month-to-date, the same as Monthly.
                    return GetRelativeDate((DateTime)this.Get("ReportingDate"), RelativeDateType.Prior_YearToDate);
                case "Early":
                    return GetRelativeDate((DateTime)this.Get("ReportingDate"), RelativeDateType.MonthToDate);
                default:
                    return DateTime.MinValue;
            }
        }

        /// <summary>Gets the applicable GS BSO ID</summary>
        [Method("Get the GS BSO User ID of your choice. Current options are 1 and 2. Everything else returns an empty string.")]
        public string GetBSOUserID(int IDToUse)
        {

            string bsoUserID = "BSO_USER_ID_1";
            string bsoUserID2 = "BSO_USER_ID_2";

            switch (IDToUse)
            {
                case 1:
                    return bsoUserID;
                case 2:
                    return bsoUserID2;
                default:
                    return String.Empty;
            }
        }
    }
}
