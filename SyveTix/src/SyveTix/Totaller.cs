/*
 * Totals a numbered XML data file in two reads and rewrites it with the computed values in place.
 * The first read sums each element's Value under its S key and records which keys depend on which
 * T keys and E variables. It also checks the first CompanyName found against the expected company.
 * Those sums are then re-added through the dependencies until nothing changes. The second read
 * copies the XML to a .tmp file, replacing each Value with a stored total, an evaluated postfix
 * equation or a running count. The .tmp file then replaces the original and the final totals are
 * returned.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Security;

namespace SyveTix
{
	internal class Totaller
	{
		/// <summary>
		/// Totals an XML file of data, performs equation calculations set in the file, and outputs the file with totals already calculated.
		/// </summary>
		/// <param name="compName">Company name to expect in company set in the data file (use null to not check)</param>
		/// <param name="regkey">Use to bypass authorizing a company via it's company name, proving a company owns a specific policy number.</param>
		/// <param name="xmlFile">XML file to total.</param>
		/// <param name="progressCallback">Method to call to update interface.</param>
		/// <param name="actcomp">Actual name of the company.</param>
		/// <param name="actrepdate">The actual reporting date.</param>
		/// <returns></returns>
		public static Hashtable Total( string compName, string regkey, string xmlFile, ProgressDelegate progressCallback, out string actcomp, out string actrepdate )
		{
			// actcomp is only assigned after the first read, so both out values must be set on
			// every path that returns.
			actrepdate = string.Empty;

			// GET THE NUMBER OF ELEMENTS IN THIS FILE
			FileStream fs = new FileStream( xmlFile, FileMode.Open );
			// Reads from 15 bytes before the end. After the comment and tag characters are
			// stripped, the file's tail should hold the element count.
			fs.Seek( fs.Length - 15, SeekOrigin.Begin );
			byte[] bt = new Byte[100];
			fs.Read( bt, 0, 100 );
			string str = System.Text.Encoding.ASCII.GetString( bt, 0, 100 );
			str = str.Replace( "-", "" );
			str = str.Replace( "<", "" );
			str = str.Replace( ">", "" );
			str = str.Replace( "!", "" );
			fs.Close();

			// OPEN IMPORT FILE
			XmlTextReader xtr = new XmlTextReader( new FileStream( xmlFile, FileMode.Open, FileAccess.Read ) );
			// With no resolver, the reader does not fetch external DTDs or entities.
			xtr.XmlResolver = null;

			// REMOVE ANY LEFTOVER OUTFILE
			if ( File.Exists( xmlFile + ".tmp" ) )
			{
				// A .tmp file left by an earlier failed run is removed so the writer starts empty.
				File.Delete( xmlFile + ".tmp" );
			}

			long numelements = 500;
			try
			{
				// For example, a trailing comment holding 1234 gives 1235. If the tail does not
				// parse, the default of 500 stays.
				numelements = long.Parse( str ) + 1; 
				// THIS IS NUMBER OF ELEMENTS IN XML FILE *EACH* NEEDS PASSED OVER 2 TIMES! (But only on the first one do we do a progress)
			}
			catch
			{
			}

			// Doubled because both reads advance the same progress counter toward this total.
			numelements = numelements * 2;
			long element = 0;

			// CALL PROGRESS
			if ( null != progressCallback )
			{
				progressCallback( "Performing Calculations on Data", element, numelements );
			}

			XmlTextWriter outxml = new XmlTextWriter( xmlFile + ".tmp", null );
			outxml.Formatting = Formatting.Indented;

			// cmpname stays true until the first CompanyName attribute is met, so only that one
			// element sets company and ends ReportingDate capture.
			bool cmpnameok = false;
			bool cmpname = true;
			string company = "[No company found]";

			// tots holds every S sum and every C count. deps maps an S key to the names it adds
			// in. nettots holds only the sums from elements without a T attribute, which seed each
			// iteration.
			Hashtable tots = new Hashtable();
			Hashtable deps = new Hashtable();
			Hashtable nettots = new Hashtable();
			while ( xtr.Read() )
			{
				if ( xtr.LinePosition > 440000 )
				{
					string read = xtr.ToString();
				}

				switch ( xtr.NodeType )
				{
					case XmlNodeType.Element:
						{
							// Only elements marked Start="1" advance the progress count, in both
							// reads.
							if ( null != progressCallback && xtr.GetAttribute( "Start" ) == "1" )
							{
								progressCallback( "Performing Calculations on Data", element++, numelements );
							}

							// This first one happens often due to the use of this function in other places in the system.
							if ( cmpname && null != xtr.GetAttribute( "ReportingDate" ) )
							{
								// This is checked before CompanyName, so the reporting date of the
								// element carrying CompanyName is still taken.
								actrepdate = xtr.GetAttribute( "ReportingDate" );
							}

							if ( cmpname && null != xtr.GetAttribute( "CompanyName" ) )
							{
								cmpname = false;
								string cmp = xtr.GetAttribute( "CompanyName" );
								company = cmp;
								if ( null != cmp && cmp != string.Empty )
								{
									// Both names are lowercased and stripped of spaces and , ' ; .
									// : before comparison. For example, "Foo Co., Inc." and "FOO
									// CO INC" both become "foocoinc" and match.
									string compNameLwrd = compName.ToLower().Replace( " ", "" );
									compNameLwrd = compNameLwrd.Replace( ",", "" );
									compNameLwrd = compNameLwrd.Replace( "'", "" );
									compNameLwrd = compNameLwrd.Replace( ";", "" );
									compNameLwrd = compNameLwrd.Replace( ".", "" );
									compNameLwrd = compNameLwrd.Replace( ":", "" );

									string cmplwr = cmp.ToLower();
									cmplwr = cmplwr.Replace( " ", "" );
									cmplwr = cmplwr.Replace( ",", "" );
									cmplwr = cmplwr.Replace( "'", "" );
									cmplwr = cmplwr.Replace( ";", "" );
									cmplwr = cmplwr.Replace( ".", "" );
									cmplwr = cmplwr.Replace( ":", "" );
									if ( cmplwr == compNameLwrd )
									{
										cmpnameok = true;
									}
								}
							}

							// to = total, se = subelement, el = element
							string to = InternalDll.CleanTotalKey( xtr.GetAttribute( "T" ) );
							string se = InternalDll.CleanTotalKey( xtr.GetAttribute( "S" ) );
							string el = InternalDll.CleanTotalKey( xtr.GetAttribute( "E" ) );
							// An element with both S and T makes the S total include the T total
							// during iteration.
							if ( null != to && to != string.Empty && null != se && se != string.Empty ) // Has superelement and total
							{
								if ( deps[se] == null )
								{
									deps[se] = new ArrayList();
								}
								( (ArrayList)deps[se] ).Add( to );
							}
							if ( null != se && se != string.Empty && null != el && el != string.Empty ) // Has superelement and element
							{
								// The E text is split on the operator characters and '~' only to
								// find variable names. Numeric pieces are skipped, and each named
								// variable becomes a dependency of S.
								string[] vars = el.Split( new char[] { '+', '~', '-', '/', '*', '%', '@', '^' } );
								foreach ( string curvar in vars )
								{
									double curvarvar = 0;
									if ( curvar.Trim() == string.Empty )
									{
										continue;
									}
									if ( !double.TryParse( curvar, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out curvarvar ) ) // attempt to reference variable
									{
										if ( deps[se] == null )
										{
											deps[se] = new ArrayList();
										}
										( (ArrayList)deps[se] ).Add( curvar );
									}
								}
							}

							if ( null != se && se != string.Empty )
							{
								try
								{
									string valstr = xtr.GetAttribute( "Value" );
									decimal value;

									try
									{
										// "$" and "%" are removed before parsing. An empty or
										// unparseable Value counts as zero instead of failing.
										value = ( null != valstr && valstr.Replace( "$", "" ).Replace( "%","" ).Trim() != string.Empty ? decimal.Parse( valstr.Replace( "$", "" ).Replace( "%","" ) ) : decimal.Zero );
									}
									catch ( Exception ex )
									{
										ex.ToString();
										value = decimal.Zero;
									}


									string strfmt = xtr.GetAttribute( "Format" );
									if ( null != strfmt && strfmt.ToLower().IndexOf( "money" ) != -1 )
									{
										try
										{
											// Rounds through a two-place string. For example,
											// 12.347 becomes 12.35.
											value = decimal.Parse( value.ToString( "F2" ) ); // Silly, I know, but round result to nearest cent.
										}
										catch ( Exception ) { }
									}
									if ( null != strfmt && strfmt.ToLower().Contains( "decimal1" ) )
									{
										try
										{
											value = decimal.Parse( value.ToString( "F1" ) ); // Round result to one decimal place.
										}
										catch ( Exception ) { }
									}
									// Values from elements carrying T are left out of nettots,
									// because iteration adds the T total itself in their place.
									if ( null == to || to == string.Empty )
									{
										if ( !nettots.ContainsKey( se ) )
										{
											nettots.Add( se, value );
										}
										else
										{
											decimal val = (decimal)nettots[se];
											nettots[se] = val + value;
										}
									}


									if ( !tots.ContainsKey( se ) )
									{
										tots.Add( se, value );
									}
									else
									{
										decimal val = (decimal)tots[se];
										tots[se] = val + value;
									}
								}
								catch ( Exception ex )
								{
									ex.ToString();
									// Any failure while summing is reported with the element name
									// and its raw Value.
									throw new Exception( "Data not in correct format: the value of " + xtr.Name + " was " + xtr.GetAttribute( "Value" ) + " and was expected to be numeric.  Calculations could not be performed." );
								}
							}

							// C = Has element
							el = InternalDll.CleanTotalKey( xtr.GetAttribute( "C" ) );
							string val2 = xtr.GetAttribute( "Value" );
							string isrecord = xtr.GetAttribute( "IsRecord" );
							bool iscount = false;
							// An element with C counts once if IsRecord starts with T or 1, or
							// else if its Value is a yes-like flag such as 1, true, y or x.
							if ( null != el && el != string.Empty && null != isrecord && ( isrecord.ToUpper().StartsWith( "T" ) || isrecord.ToUpper().StartsWith( "1" ) ) )
							{
								iscount = true;
							}
							else if ( null != val2 && null != el && el != string.Empty )
							{
								val2 = val2.Trim().ToLower();
								if ( val2 == "1" || val2 == "true" || val2 == "t" || val2 == "y" || val2 == "yes" || val2 == "x" )
								{
									iscount = true;
								}
							}

							if ( iscount )
							{
								if ( !tots.ContainsKey( el ) )
								{
									// This decimal constructor gives 10 with scale 1, which is
									// 1.0, so each counted element adds one.
									tots.Add( el, new decimal( 10, 0, 0, false, 1 ) );
								}
								else
								{
									tots[el] = (decimal)tots[el] + new decimal( 10, 0, 0, false, 1 );
								}
							}
							else
							{
								if ( el != null )
								{
									el.ToString(); // Breakpoint only
								}
							}
						}
						break;
				}
			}
			xtr.Close();

			// Stays "[No company found]" when no element had a CompanyName attribute.
			actcomp = company;

			// SECURITY CHECK TO BE SURE WE'RE AUTHORIZED TO PRODUCE FOR THIS COMPANY!
			if ( !cmpnameok )
			{
				// Without a name match, the run is still allowed when regkey equals either fixed
				// key, compared ignoring case.
				if (string.Compare(regkey, "REGKEY_PLACEHOLDER_1", true) == 0) //Bridge old runkey code .
				{
					cmpnameok = true;
				}
				else if (string.Compare(regkey, "REGKEY_PLACEHOLDER_2", true) == 0)
				{
					cmpnameok = true;
				}
				else
				{
					try
					{
						// if we're allowed to high-end produce, we're allowed to mag produce. this lets them update company info and still mag produce on that same run key.
						RegistrationValidator rv = new RegistrationValidator();
						// Otherwise the validator's result for this company and key must start
						// with "21". Any exception from it leaves the run unauthorized.
						if (rv.GetAccountingPackage(compName, regkey, -69).ToString().StartsWith("21"))
						{
							cmpnameok = true;
						}
					}
					catch (System.Exception)
					{
						//eat it.
					}
				    
				}
			}

			if ( !cmpnameok )
			{
				throw (new SecurityException( "You are authorized to produce magnetic media for '" + compName + "' but were attempting to produce for '" + company + "'." ));
			}

			// Repeats until no key changes. For example, take (S=A, Value 5), (S=B, Value 2) and
			// (S=B, T=A, Value 3). This gives tots A=5, B=5, nettots A=5, B=2 and deps B→[A]. The
			// first pass yields B=2+5=7, which is one change, and the second yields the same, so
			// it stops.
			Hashtable curhash = tots;
			int nediffs = 1;
			while ( nediffs > 0 )
			{
				Hashtable nexthash = IterateHashes( curhash, deps, nettots );
				nediffs = DiffHashes( curhash, nexthash );
				curhash = nexthash;
			}
			nettots = curhash;


			// The second read starts from the top of the original file; the first reader was
			// closed above.
			xtr = new XmlTextReader( new FileStream( xmlFile, FileMode.Open, FileAccess.Read ) );
			xtr.XmlResolver = null;

			// Counts per C name and per R name. They start empty for this read.
			Hashtable counts = new Hashtable();

			while ( xtr.Read() )
			{
				switch ( xtr.NodeType )
				{
					// Only these node types are copied. Others, such as whitespace, are dropped,
					// and the indented writer lays out the output.
					case XmlNodeType.CDATA:
						outxml.WriteCData( xtr.Value );
						break;
					case XmlNodeType.EndElement:
						outxml.WriteEndElement();
						break;
					case XmlNodeType.EntityReference:
						outxml.WriteEntityRef( xtr.Name );
						break;
					case XmlNodeType.ProcessingInstruction:
						outxml.WriteProcessingInstruction( xtr.Name, xtr.Value );
						break;
					case XmlNodeType.Text:
						outxml.WriteString( xtr.Value );
						break;
					case XmlNodeType.SignificantWhitespace:
						outxml.WriteString( xtr.Value );
						break;
					case XmlNodeType.Comment:
						outxml.WriteComment( xtr.Value );
						break;
					case XmlNodeType.Element:
						{
							if ( null != progressCallback && xtr.GetAttribute( "Start" ) == "1" )
							{
								progressCallback( "Performing Calculations on Data", element++, numelements );
							}

							// used to reset totals for mass-element repeating totals
							string totname = xtr.GetAttribute( "TOT" );
							// The raw Value string is stored under the TOT name, replacing any
							// total held there.
							if ( null != totname )
							{
								nettots[totname] = xtr.GetAttribute( "Value" );
							}

							// Superelement - keeps track of counts
							string supername = InternalDll.CleanTotalKey( xtr.GetAttribute( "C" ) ); // T="Survivors_3-5CE" C="SURVIVORS_3-5"
							// Every element with a C attribute bumps that name's count.
							if ( null != supername )
							{
								if ( !counts.Contains( supername ) )
								{
									counts.Add( supername, 1 );
								}
								else
								{
									int val = (int)counts[supername];
									counts[supername] = val + 1;
								}
							}

							// Handling EmptyElement 
							bool emptyelement = false;
							// An empty element produces no EndElement node, so its end is written
							// explicitly at the bottom.
							if ( xtr.IsEmptyElement )
							{
								emptyelement = true;
							}

							string nodename = xtr.Name;
							// Every element, the root included, must carry at least one attribute.
							if ( !xtr.HasAttributes )
							{
								throw new Exception( "non-attributed node found!" );
							}
							bool rep = false;
							// Repeating detection / value calculation
							string repeating = xtr.GetAttribute( "R" );
							// Each element with R gets the current count for that name as its
							// Value. The count starts at 1, so three R="Row" elements get 1, 2 and
							// 3. Earlier C counts under the same name carry into it.
							if ( null != repeating )
							{
								rep = true;
								if ( !counts.Contains( repeating ) )
								{
									counts[repeating] = 1;
								}

								int num = (int)counts[repeating];
								counts[repeating] = num + 1;

								outxml.WriteStartElement( xtr.Name );
								bool isfirst = true;
								bool ismoney = false;
								while ( true )
								{
									bool more = false;
									if ( isfirst )
									{
										more = xtr.MoveToFirstAttribute();
										isfirst = false;
									}
									else
									{
										more = xtr.MoveToNextAttribute();
									}
									if ( !more )
									{
										break;
									}

									if ( xtr.Name == "Format" && null != xtr.Value )
									{
										ismoney = ( xtr.Value.ToLower().IndexOf( "money" ) != -1 );
									}

									// All other attributes are copied unchanged. Repeating
									// elements skip the T and E handling below.
									if ( xtr.Name != "Value" )
									{
										outxml.WriteAttributeString( xtr.Name, xtr.Value );
									}
									else
										outxml.WriteAttributeString( "Value", num.ToString() );

								}
							}

							// Totals calculation
							string to = InternalDll.CleanTotalKey( xtr.GetAttribute( "T" ) );
							string se = InternalDll.CleanTotalKey( xtr.GetAttribute( "E" ) );

							if ( null == to ) //prevent a null reference issue later with a double string comparison.
							{
								to = string.Empty;
							}
							if ( null == se )//prevent a null reference issue later with a double string comparison.
							{
								se = string.Empty;
							}

							// Elements without T or E are copied with all their attributes as they
							// are.
							if ( to == string.Empty && se == string.Empty )
							{
								if ( !rep )
								{
									outxml.WriteStartElement( xtr.Name );
									outxml.WriteAttributes( xtr, false );
								}
							}
							else if ( !rep )
							{
								// The Value of elements with T or E is recomputed. Format only
								// takes effect when it appears before Value, because the flags are
								// set as the attributes are walked.
								outxml.WriteStartElement( xtr.Name );
								bool isfirst = true;
								bool ismoney = false;
								bool isdec1 = false;
								bool israte = false;
								while ( true )
								{
									bool more = false;
									if ( isfirst )
									{
										more = xtr.MoveToFirstAttribute();
										isfirst = false;
									}
									else
									{
										more = xtr.MoveToNextAttribute();
									}
									if ( !more )
									{
										break; // end of while
									}

									if ( "Format" == xtr.Name && null != xtr.Value )
									{
										if ( "Decimal1" == xtr.Value )
										{
											isdec1 = true;
										}
										else
										{
											ismoney = xtr.Value.ToLower().Contains( "money" );
											israte = xtr.Value.ToLower().Contains( "rate" );

										}
									}

									if ( xtr.Name != "Value" )
									{
										outxml.WriteAttributeString( xtr.Name, xtr.Value );
									}
									else
									{
										string val = "";
										decimal result;
										// A T element takes the final total for that key. An int
										// is allowed because a C count can land under the same
										// key.
										if ( to != string.Empty )
										{
											// Total column, pull from nettots
											if ( !nettots.ContainsKey( to ) || null == nettots[to] )
											{
												// A missing or null total writes "0".
												outxml.WriteAttributeString( xtr.Name, "0" );
												continue;
											}

											try
											{
												if ( nettots[to] is decimal )
												{
													result = (decimal)nettots[to];
												}
												else if ( nettots[to] is int )
												{
													result = (int)nettots[to];
												}
												else throw new Exception( "Unexepected type for a calculation variable." );
											}
											catch ( Exception ex )
											{
												ex.ToString();
												throw;
											}
										}
										else
										{
											// Sub column - do calculations
											result = Eqn( se, nettots );

											// The equation result is stored under the S key, so
											// later elements in document order can use it as a
											// variable.
											string substr = InternalDll.CleanTotalKey( xtr.GetAttribute( "S" ) );
											if ( null != substr )
											{
												nettots[substr] = result;
											}
										}


										// An exact "Decimal1" gives one place. Otherwise a format
										// containing "rate" gives ten places, one containing
										// "money" gives two, and anything else rounds to a whole
										// number.
										if ( isdec1 )
										{
											val = result.ToString( "f1" );
										}
										else if ( israte )
										{
											val = result.ToString( "f10" );
										}
										else if ( ismoney )
										{
											val = result.ToString( "f2" );
										}
										else
											val = result.ToString( "f0" );

										outxml.WriteAttributeString( "Value", val );
									}
								}
							}

							// The closing tag for non-empty elements comes from their EndElement
							// node in the switch above.
							if ( emptyelement )
							{
								outxml.WriteEndElement();
							}
						}
						break;
				}
			}

			xtr.Close();
			outxml.Close();

			if ( null != progressCallback )
			{
				progressCallback( "Performing Calculations on Data", numelements, numelements );
			}

			// The original is deleted first, because File.Move does not overwrite an existing
			// file.
			if ( File.Exists( xmlFile ) )
			{
				File.Delete( xmlFile );
			}
			File.Move( xmlFile + ".tmp", xmlFile );

			// The returned table holds the iterated totals plus the S results and TOT values
			// stored during the second read.
			return nettots;
			}


		/// <summary>
		/// Returns how many keys of oldhash have a different value in newhash. Every key must exist
		/// in both with a decimal value, which IterateHashes guarantees by keeping the same keys.
		/// </summary>
		private static int DiffHashes( Hashtable oldhash, Hashtable newhash )
		{
			int same = 0;
			foreach ( string s in oldhash.Keys )
			{
				decimal oldval = (decimal)oldhash[s];
				decimal newval = (decimal)newhash[s];
				if ( oldval != newval )
				{
					same++;
				}
			}
			return same;
		}

		/// <summary>
		/// Builds the next round of totals. A key without dependencies keeps its value. A key with
		/// dependencies becomes its seed value from orig plus the current value of each listed name
		/// present in oldhash. Names that are not keys of oldhash add nothing.
		/// </summary>
		private static Hashtable IterateHashes( Hashtable oldhash, Hashtable tots, Hashtable orig )
		{
			Hashtable newhash = new Hashtable();
			foreach ( string s in oldhash.Keys )
			{
				object o = tots[s];
				if ( null == o )
				{
					newhash[s] = oldhash[s];
					continue;
				}
				ArrayList vars = (ArrayList)o;
				decimal newval = 0;
 				// A key with no seed starts from zero, so its total comes entirely from its
 				// dependencies.
 				if(orig.Contains(s))
				{
					newval = (decimal)orig[s];
				}
				foreach ( string s2 in vars )
				{
					if ( oldhash.Contains( s2 ) )
					{
						newval += (decimal)oldhash[s2];
					}
				}
				newhash[s] = newval;
			}
			return newhash;
		}

		/// <summary>
		/// Evaluates a postfix expression whose operands are separated by '~'. For example,
		/// "3~4+2*" pushes 3 and 4, adds them to 7, pushes 2 and multiplies to 14. The expression
		/// must leave exactly one value on the stack, and an empty one throws.
		/// </summary>
		private static decimal Eqn( string eqn, Hashtable vars )
		{
			Stack s = new Stack();

			while ( true )
			{
				// Reached once Tok or an operator has consumed the whole expression.
				if ( eqn.Length == 0 )
				{
					if ( s.Count != 1 )
					{
						throw new Exception( "Stack wasn't right." );
					}
					return (decimal)s.Pop();
				}
				else if ( Op.IsOp( eqn[0] ) ) // We have an operator
				{
					if ( s.Count < 2 )
					{
						throw new Exception( "Not enough vars." );
					}
					decimal v1;
					decimal v2;

					object ov2 = s.Pop(); // right
					object ov1 = s.Pop(); // left

					try
					{
						// A name that is not found is added to vars as zero and used as zero. This
						// changes the caller's table.
						if ( ov2 is string ) // need to look-up var!
						{
							if ( !vars.Contains( ov2 ) )
							{
								vars.Add( ov2, 0m );
								v2 = 0;
							}
							else
								v2 = (decimal)vars[ov2];
						}
						else
							v2 = (decimal)ov2;
					}
					catch ( Exception ex )
					{
						ex.ToString();
						throw;
					}

					try
					{
						if ( ov1 is string ) // need to look-up var!
						{
							if ( !vars.Contains( ov1 ) )
							{
								// Auto-add variable making it zero
								vars.Add( ov1, 0m );
								v1 = 0;
							}
							else
								v1 = (decimal)vars[ov1];
						}
						else
							v1 = (decimal)ov1;
					}
					catch ( Exception ex )
					{
						ex.ToString();
						throw;
					}

					// The operator is consumed only after both operands are resolved, with the
					// left operand as the one pushed earlier.
					Op theop = new Op( eqn[0] );
					decimal result = theop.Operate( v1, v2 );
					s.Push( result );
					eqn = eqn.Substring( 1 );
				}
				else
				{
					// Tok returns a decimal for numeric text and the raw string for a variable
					// name, which is looked up when an operator uses it.
					object val = Tok( ref eqn );

					s.Push( val );
				}
			}
		}

		// Reads one token; on output eqn holds the rest starting at the next operator (a '~' separator is dropped), or "" if nothing remains.
		private static object Tok( ref string eqn )
		{
			StringBuilder sb = new StringBuilder();

			int i = 0;
			bool foundop = false;
			for ( i = 0; i < eqn.Length; i++ )
			{
				char c = eqn[i];
				if ( Op.IsOp( c ) || c == '~' )
				{
					eqn = eqn.Substring( i );
					if ( eqn[0] == '~' )
					{
						eqn = eqn.Substring( 1 );
					}

					foundop = true;
					break;
				}
				else
				{
					sb.Append( c );
				}
			}

			if ( !foundop && i == eqn.Length )
			{
				eqn = "";
			}

			double tryval = 0;
			if ( double.TryParse( sb.ToString(), NumberStyles.Number, NumberFormatInfo.InvariantInfo, out tryval ) )
			{
				return (decimal)tryval;
			}
			else
				return sb.ToString();
		}

		/// <summary>
		/// Wraps one operator character. IsOp decides which characters Eqn and Tok treat as
		/// operators, and Operate applies the operator to a left and right value.
		/// </summary>
		private class Op
		{
			private char c;
			public static bool IsOp( char c )
			{
				if ( '+' == c ||
					'*' == c ||
					'/' == c ||
					'-' == c ||
					'%' == c ||
					'^' == c ||
					'@' == c )
				{
					return true;
				}
				else return false;
			}

			public Op( char c )
			{
				this.c = c;
			}

			/// <summary>
			/// The final return is reached only for characters IsOp rejects, because Eqn builds an
			/// Op only after IsOp accepts the character.
			/// </summary>
			public decimal Operate( decimal val1, decimal val2 )
			{
				switch ( c )
				{
					case '+': // Add
						return val1 + val2;
					case '*': // Multiply
						return val1 * val2;
					case '/': // Divide
						return val1 / val2;
					case '-': // Subtract
						return val1 - val2;
					case '%': // Modulo
						return val1 % val2;
					case '^': // power 
						// Power goes through double, so the result carries double precision.
						return (decimal)Math.Pow( (double)val1, (double)val2 );
					case '@': // round
						// Rounds the left value to the number of places given by the right, away
						// from zero on a tie. For example, 2.345@2 gives 2.35.
						return Math.Round( val1, (int)val2, MidpointRounding.AwayFromZero );

				}
				return val1;
			}
		}
	}
}
