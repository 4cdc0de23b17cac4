/*
 * Cuts a data XML file down to the elements that a magnetic media XSL stylesheet actually reads,
 * so the later transform has less to process. GetPathTree walks the stylesheet and builds a
 * PathNode tree from the select and test expressions of its xsl:for-each, xsl:value-of and xsl:if
 * elements, with one node per path step and at most one attribute condition per node. FilterXML
 * then streams the data, keeping a frontier of tree nodes for the open element: it copies elements
 * that match a child of the frontier and skips whole subtrees that match none. Prune ties the two
 * together, first running SuperPrune on inputs over 100,000,000 bytes, and reports progress steps
 * 1 and 2 of 4. ExtractPreProcessor also calls CopyXML to write a single reader node.
 */
using System;
using System.Xml;
using System.Collections;
using System.Text;
using System.IO;
using System.Reflection;

namespace SyveTix
{
	/// <summary>
	/// One path step used by the stylesheet: an element name plus an optional attribute=value
	/// condition. The parent link lets FilterXML and ".." steps climb back up.
	/// </summary>
	class PathNode : IComparable
	{
		/// <summary>
		/// Shared by every node; Print writes only while this is set, so the caller must assign it
		/// and close it.
		/// </summary>
		public static StreamWriter sw;
		
		public PathNode parent;
		public string name;
		public string attribute;
		public string val;
	


		/// <summary>
		/// Keyed by child element name. Each value is an ArrayList of variants with that name that
		/// differ in attribute or value, e.g. "Company" maps to [Company[Type=A], Company[Type=B]].
		/// </summary>
		public Hashtable  children = new Hashtable();

		public PathNode(string name, string attribute, string val)
		{
			this.name = name;
			this.attribute = attribute;
			this.val = val;
		}

		public PathNode(string name)
		{
			this.name =name;
			this.attribute = null;
			this.val = null;
		}

		/// <summary>
		/// Flattens every name group into one list. Group order follows Hashtable enumeration, not
		/// insertion order.
		/// </summary>
		ArrayList GetKids(bool t)
		{
			ArrayList ret = new ArrayList();
			ArrayList lists = new ArrayList(children.Values);
			foreach(ArrayList kids in lists)
			{
				ret.AddRange(kids);
			}
			return ret;
		}

		public PathNode[] GetKids()
		{
			ArrayList lists = GetKids(true);
			return (PathNode[])lists.ToArray(typeof(PathNode));
		}

		/// <summary>
		/// Depth-first dump with one line per node, indented one space per level, e.g. "
		/// Company[Type=A]" at tab 2.
		/// </summary>
		public void Print(int tab)
		{
			string maggle= new string(' ', tab) + name;
			if(attribute != null)
			{
				maggle += "["+ attribute+"="+val+"]";
			}
			if(sw != null)
				sw.WriteLine(maggle);
			PathNode[] kids = this.GetKids();//to print a node, print its attr (if any)
			//print its vale, then print all of its kids
			foreach(PathNode kid in kids)
			{
				kid.Print(tab+1);
			}	
		}

		public int CompareTo(object o)
		{
			PathNode us = (PathNode)o;
			if(this.name == us.name && 
			   this.attribute == us.attribute &&
			   this.val == us.val)
			   return 0;
			else
				return -1; //this is ONLY so that it ends up in the list
		}

		public override bool Equals(object o)
		{
			PathNode us = (PathNode)o;
			return (this.name == us.name && 
			        this.attribute == us.attribute &&
			        this.val == us.val);
		}

		/// <summary>
		/// Hashes the name only, which stays consistent with Equals because equal nodes always
		/// share a name.
		/// </summary>
		public override int GetHashCode()
		{
			return this.name.GetHashCode();
		}

		/// <summary>
		/// Returns the existing equal child instead of adding a duplicate, so callers must continue
		/// from the returned node. Only a newly added node gets its parent set here.
		/// </summary>
		public PathNode AddChild(PathNode child)
		{
			string group = child.name;
			if(!children.Contains(group))
			{
				children[group] = new ArrayList();
			}
			// !!! An assumption:  there will never be multiple 
			//nodes with same name and attr
			ArrayList nodes = (ArrayList)(children[group]);
			foreach(PathNode node in nodes)
			{
				if(node.Equals(child))
					return node;
			}

			child.parent = this;
			nodes.Add(child);

			return child; //Note the assumption..if the intial child passed
			//into this ie "Company", then we DO want to record it, since
			//we now have Company/Employee, it does not mean that we don't 
			//want Company data.
		}

		public override string ToString()
		{
			return this.name+"["+this.attribute+"="+this.val+"]";
		}
	}

	//all of the functions here are just dumb hacks...but they work, and most
	//of the more stable solutions are waaaay slower
	public class Pruner
	{

		/// <summary>
		/// Throws if either input file is missing. On success outxml is the .prn file and outxsl is
		/// the stylesheet path, which may have been replaced by SuperPrune.
		/// </summary>
		public static void Prune(string inxml, string inxsl, out string outxml, out string outxsl, ProgressDelegate progressCallback)
		{
			outxml = inxml;
			outxsl = inxsl;

			if(File.Exists(inxml) == false || File.Exists(inxsl) == false)
			{
				//then NO pruning can occur since one of its inputs is bad
				throw new Exception("A necessary input file was non-existant; xml pruning could not occur.");
			}

			try
			{
				FileInfo fi = new FileInfo(inxml);
				// A failure in SuperPrune is swallowed. Because inxsl is reassigned before inxml,
				// a failure on the XML leaves the reduced stylesheet paired with the original
				// data.
				if(fi.Length > 100000000)
				{
					inxsl = SuperPrune.Prune(inxsl, true);
					inxml = SuperPrune.Prune(inxml, false);
				}
			}
			catch(Exception)
			{
				//do nothing
			}

			string prunedsl = inxsl; //in actuality it's the same
			PathNode root = null;

			try
			{
				root = GetPathTree(inxsl);
				if(progressCallback != null)
					progressCallback("Merging Data", 1, 4);
			}
			catch(Exception e)
			{
				throw new Exception("Error while generating the magnetic media's path tree.  " + e.Message);
			}

			string prunedxml = inxml;
			//now use the info we've gleaned to filter the xml
			try
			{
				//for some reason, for very long strings, internally XslTransformer workes WAY
				//too slow........ Its apparently stored in a StringBuilder,but at some point
				//it does a ToString.  (this stinks)
				prunedxml = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) 
					+ @"\" + Path.GetFileName(inxml) + ".prn";
				FilterXML(root, inxml, prunedxml);

				if(progressCallback != null)
					progressCallback("Merging Data", 2, 4);
			}
			catch(Exception e)
			{
				throw new Exception("Error while pruning the source xml based on the magnetic media's path tree. " + e.Message);
			}
			outxml = prunedxml;
			outxsl = prunedsl;

		}

		private static void FilterXML(PathNode root, string inxml, string outxml)
		{
        	XmlTextReader poop = new XmlTextReader(inxml);
			// A null resolver stops the reader from fetching external DTDs or entities.
			poop.XmlResolver = null;
			XmlTextWriter res = new XmlTextWriter(outxml, Encoding.ASCII);

			bool hokeypokey = false;  //the employee hack!!
			try
			{
				// poo is the frontier: the tree nodes that stand for the element now open in the
				// input. It starts at ROOT, so top-level elements are looked up among the root's
				// children.
				ArrayList poo = new ArrayList();
				poo.Add(root);
			
				try
				{
					if(root.children["NewDataSet"] != null)
					{
						PathNode ndn = (PathNode)((ArrayList)root.children["NewDataSet"])[0];
						if(((ArrayList)ndn.children["Company"]).Count >2)
						{
							hokeypokey = true;
						}
					}
				}
				catch
				{
				}

				while(poop.Read())
				{
					if(poop.Name.ToLower().IndexOf("lastname") != -1)
					{
						poop.ToString();
					}
					if(poop.NodeType == XmlNodeType.Element)
					{
						string name = poop.Name;
						if(name.IndexOf("mploye") != -1)
						{
							name.ToString();
						}
						bool foundone = false;
						ArrayList ret = new ArrayList();

						for(int i =0; i<poo.Count; i++)
						{
							PathNode current = (PathNode)poo[i];
							ArrayList lsts = (ArrayList)current.children[name];
							if(lsts==null)
								continue;
							foreach(PathNode kiddo in lsts)
							{
								// A node with no attribute matches any element with that name.
								// Otherwise the element's attribute must equal the node's value
								// exactly.
								if(kiddo.attribute == null ||kiddo.val == poop.GetAttribute(kiddo.attribute))
								{
									ret.Add(kiddo);
									foundone = true;
								}
							}
						}
						if(foundone)
						{
							CopyXML(poop, res);
							// Empty elements produce no EndElement, so the frontier must not move
							// down into them.
							if(!poop.IsEmptyElement)
								poo = ret;
						}
						else
						{
							// An unmatched element is skipped whole, with no output and no
							// frontier change, so its end tag never reaches the EndElement branch
							// below.
							ConsumeNode(poop);
						}
					}
					else if(poop.NodeType == XmlNodeType.EndElement)
					{
						// On an end tag the frontier climbs one level. Each node's parent is
						// replaced by every same-named variant that the grandparent holds, so a
						// following sibling with a different attribute value can still match.
						// Reaching ROOT puts ROOT itself back.
						ArrayList ret = new ArrayList();
						for(int i =0; i < poo.Count; i++)
						{
							PathNode parent = ((PathNode)poo[i]).parent; //this has all of the kids and grandkids we want to keep
							if(parent.parent == null)
							{
								ret.Add(parent);
								continue;
							}
							ArrayList lsts = (ArrayList)parent.parent.children[parent.name];
							foreach(PathNode aunts in lsts)
							{

								// A new variant is always added. One already in ret is added again
								// only when the parent is named Employees or its child count
								// differs from that of ret[0].
								bool ugg = false;
								if(ret.Contains(aunts))
								{
									ugg = parent.name=="Employees";
									hokeypokey = ugg;
								}
								else
									ugg = true;

								if(ugg)
								{
									ret.Add(aunts);
									continue;
								}

								if(ret.Count > 0 && aunts.children.Count != ((PathNode)ret[0]).children.Count)
								{
									ret.Add(aunts);
								}
							}
						}
						poo = ret;
						// Closes the element that CopyXML opened when its start tag matched.
						res.WriteEndElement();
					}
					else
					{
						CopyXML(poop, res);
					}
				}
				
				poop.Close();
				res.Close();
			}
			catch(Exception e)
			{
				e.ToString();
				// Both streams are closed before the exception is rethrown, so Prune can wrap it
				// with its own message.
				try
				{
					poop.Close();
				}
				catch
				{
				}
				try
				{
					res.Close();
				}
				catch
				{
				}
				throw;
			}
		}

		//i hate this, but .write all doesn't handle surrogates and chokes with an arg ex
		public static void CopyXML(XmlTextReader xtr, XmlTextWriter xtw)
		{
			// Writes only the node the reader is on. An empty element is closed at once because
			// the reader gives it no EndElement. Plain Whitespace and unlisted types, such as the
			// XML declaration or a DOCTYPE, are dropped, while SignificantWhitespace is kept as
			// text.
			switch(xtr.NodeType)
			{
				case XmlNodeType.Element:
					xtw.WriteStartElement(xtr.Name);
					xtw.WriteAttributes(xtr, true);
					if (xtr.IsEmptyElement)
						xtw.WriteEndElement();
					break;
				case XmlNodeType.CDATA:
					xtw.WriteCData(xtr.Value);
					break;
				case XmlNodeType.EndElement:
					xtw.WriteEndElement();
					break;
				case XmlNodeType.EntityReference:
					xtw.WriteEntityRef(xtr.Name);
					break;
				case XmlNodeType.ProcessingInstruction:
					xtw.WriteProcessingInstruction(xtr.Name, xtr.Value);
					break;
				case XmlNodeType.Text:
					xtw.WriteString(xtr.Value);
					break;
				case XmlNodeType.SignificantWhitespace:
					xtw.WriteString(xtr.Value);
					break;
				case XmlNodeType.Comment:
					xtw.WriteComment(xtr.Value);
					break;
				case XmlNodeType.Whitespace:
					break;
				default:
					break;
			}
		}


		//reads until the node ends, includes nested stuff, eg if <x><x></x></x> is being consumed and
		//it reads to <x></x>, it'll keep going until <x></x></x>
		private static void ConsumeNode(XmlTextReader xtr)
		{
			// Leaves the reader on the closing tag so the caller's next Read moves past it. It
			// stops at the first end tag with the same name, or at the end of input.
			if(xtr.IsEmptyElement)
				return;
			string me = xtr.Name;
			while(xtr.Read())
			{
				if(xtr.NodeType == XmlNodeType.EndElement && xtr.Name == me)
					return;
			}
		}

		//also used in combination with SuperPrune.Prune()
		private static PathNode GetPathTree(string inxsl)
		{
			// The active node is pushed at each xsl:for-each start and popped at its end, so paths
			// inside a loop hang under the loop's last node.
			Stack ret = new Stack();
			XmlTextReader inxr = new XmlTextReader(inxsl);
			inxr.XmlResolver = null;
			try
			{
				PathNode root = new PathNode("ROOT");
				PathNode active = root;
				while (inxr.Read())
				{
					if (inxr.NodeType == XmlNodeType.EndElement)
					{
						if(inxr.Name.StartsWith("xsl:for-each"))
						{
							active = (PathNode)ret.Pop();
						}
					}
					else if(inxr.NodeType == XmlNodeType.Element)
					{
						if(inxr.Name.StartsWith("xsl:for-each"))
						{
							ret.Push(active);
							// Each '/' step goes one level down from active, and ".." climbs to
							// the parent.
							string sol = inxr.GetAttribute("select");
							if(sol == null)
							{
								sol.ToString();
							}
							char[] ikes = new char[]{'/'};

							foreach(string igg in sol.Split(ikes))
							{
								if(igg == "..")
								{
									active = active.parent;
									continue;
								}
								int icksb = -1;
								string spliff = null;
								// A predicate joined by " and" (checked first) or " or" becomes
								// two nodes. E.g. "Company[@Type='A' or @Type='B']" splits into
								// "Company[@Type='A'" and " @Type='B']", and the second is rebuilt
								// as "Company[@Type='B']".
								icksb = igg.IndexOf(" and");
								if(icksb != -1)
									spliff = " and";
								if(icksb == -1)
								{
									icksb = igg.IndexOf(" or");
									if(icksb != -1)
										spliff = " or";
								}
								string[] poop = new string[] {igg};
								if(icksb != -1)
								{
									string cogs = igg.Replace(spliff, "~");
									poop = cogs.Split(new char[] {'~'});
									string poo = poop[0].Split(new char[] {'['})[0];
									poop[1] = poo + "[" + poop[1].Trim();
								}

								//other splitting
								PathNode drop = active;
								foreach(string poose in poop)
								{
									active = drop;
									// Every part is added under the same parent drop, and active
									// ends on the last part.
									active = active.AddChild(GetNodeFromPath(poose));
								}
							}
						}
						else if(inxr.Name.StartsWith("xsl:value-of") ||
							inxr.Name.StartsWith("xsl:if"))
						{
							// value-of and if paths must not move the context, so active is reset
							// to olda after each PathVal.
							PathNode olda = active;
							string gucci = null;
							bool iffie = false;
							if(inxr.Name.StartsWith("xsl:if"))
								iffie = true;
							if(iffie)
								gucci = inxr.GetAttribute("test");
							else
								gucci = inxr.GetAttribute("select").Replace("sum", "").Replace("count", "");
							if(gucci.IndexOf("You will need to submit") != -1)
							{
								gucci.ToCharArray();
							}

							// Terms are peeled off at the earliest " or" or " and". Each term that
							// mentions SuperPrune.valmap has "!=" and "<" turned into ">" and must
							// split into exactly two sides. Each side holding "@"+valmap is cut
							// right after that step, and the final term goes to PathVal whole.
							if(gucci.IndexOf(" or") != -1 || gucci.IndexOf (" and") != -1)
							{
								//we go thru twice b/c if we have an ife followed by trailing text, we need 2 list entires
								string reducer = gucci;
								while(true)
								{
									int indexa = reducer.IndexOf(" or");
									int indexb = reducer.IndexOf(" and");
									string op = " or";
									if(indexa == -1 && indexb == -1)
									{
										PathVal(reducer, ref active);
										active = olda;
										break;
									}
									if(indexa == -1 || (indexa > indexb && indexb !=-1))
									{
										indexa = indexb;
										op = " and";
									}
									gucci = reducer.Substring(0, indexa);
									reducer = reducer.Substring(indexa + op.Length);

									//turn the cool if into nodes similar to at tthe toplevel
									gucci = gucci.Trim();//crop whitespace
									if(gucci.IndexOf(SuperPrune.valmap) == -1)
									{
										continue;
									}
									gucci = gucci.Replace("!=", ">").Replace("<", ">");
									string[] boofis = gucci.Split(new char[] {'>'});
									if(boofis.Length != 2)
										continue;
									string woofis = "@"+SuperPrune.valmap;
									if(boofis[0].IndexOf(woofis) != -1)
									{
										gucci = boofis[0].Substring(0, boofis[0].IndexOf("/"+woofis)+ 1 + woofis.Length).Trim();
										PathVal(gucci, ref active);
										active = olda;
									}
									if(boofis[1].IndexOf(woofis) != -1)
									{
										gucci = boofis[1].Substring(0, boofis[1].IndexOf("/"+woofis) + 1 + woofis.Length).Trim();
										PathVal(gucci, ref active);
										active = olda;
									}
								}
							}
							else
							{         
								if(gucci.IndexOf("myFunc") != -1)
								{
									gucci = gucci.Split(new char[] {'(', ')'}) [1];
								}
								// Takes the text between the first parentheses. E.g.
								// "sum(Detail/@Amt + Detail/@Tax)" minus "sum" gives "Detail/@Amt
								// + Detail/@Tax", and the "+" split below records each side as its
								// own path.
								if(gucci.IndexOf("(") != -1 && gucci.IndexOf(")") != -1)
								{
									gucci = gucci.Split(new char[] {'(', ')'}) [1];
								}

								// The second argument of a two-argument test is recorded as a
								// separate path.
								if(iffie && gucci.IndexOf(",") != -1)//good enough
								{
									string boo = gucci.Split(',')[1];
									gucci = gucci.Split(',')[0];
									PathVal(boo, ref active);
									active = olda; 
								}
								if(gucci.IndexOf("+") != -1)
								{
									string doo = gucci.Substring(gucci.IndexOf("+")+1);
									gucci = gucci.Substring(0, gucci.IndexOf("+"));
									PathVal(doo, ref active);
									active = olda; 
								}
								if(gucci.IndexOf("!=") != -1)
								{
									string doo = gucci.Substring(gucci.IndexOf("!=")+2);
									gucci = gucci.Substring(0, gucci.IndexOf("!="));
									PathVal(doo, ref active);
									active = olda; 
								}
								PathVal(gucci, ref active);
								active = olda; 
							}
							
						}
					}
				}
				inxr.Close();
				return root;
			}
			catch(Exception e)
			{
				e.ToString();
				try
				{
					inxr.Close();
				}
				catch(Exception)
				{}
				throw;
			}
		}

		
			//represents a bunch of questions that ask for the same value
		private static void PathVal(string sel, ref PathNode cur)
		{
			// Records a path only when it mentions SuperPrune.valmap. It walks the '/' steps from
			// cur, reusing or adding children and climbing on "..", and stops at the "@"+valmap
			// step, so that attribute never becomes a node. cur moves through ref, which is why
			// callers restore it.
			if(sel.IndexOf(SuperPrune.valmap) == -1)
			{
				return;
			}
			foreach(string agafg in sel.Split('/'))
			{
				string asd = agafg.Trim();
				if(asd == "..")
				{
					cur = cur.parent;
					continue;
				}
				if(asd.StartsWith("@"+SuperPrune.valmap))
				{
					break;
				}
				cur = cur.AddChild(GetNodeFromPath(asd));
				if(cur.name.IndexOf(SuperPrune.valmap) != -1)
					cur.name.ToString();
			}
		}

		private static PathNode GetNodeFromPath(string path)
		{
			// E.g. "Company[@Type='A'" splits on '@' and '=' to give attribute "Type", on quotes
			// to give value "A", and keeps "Company" as the name. A step without "[@" gets a null
			// attribute and matches any element with that name.
			int ps = path.IndexOf(@"[@");
			string attr = null;
			string attb = null;
			string path2 = path;
			if(ps != -1)
			{
				attr = path.Split(new char[] {'@', '='})[1];
				attb = path.Split(new char[] {'\''})[1];
				path2 = path.Substring(0, ps);
			}
			return new PathNode(path2, attr, attb);
		}
	}
}
