using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml;
using System.Xml.Linq;
using XmlExecutor;

namespace Syvetix.EFP
{
	/// <summary>
	/// The spec engine. A spec is XML that the maker's server sends for a filing; it calls the creator's public
	/// methods by name (those marked [Method], [ConditionalMethod] or [LoopingMethod]) with named arguments:
	/// <code>
	/// &lt;Spec Jurisdiction="US" AtlasType="Withholding"&gt;
	///   &lt;Variable Name="RecordSequence" Type="Integer" Value="0" /&gt;
	///   &lt;ForEach Method="ForEachCompany"&gt;                      the row is read while the body runs
	///     &lt;Call Method="Write" Name="EIN" Start="3" Length="9" value="@EIN" Required="true" /&gt;
	///     &lt;Call Method="IfCompanyHasOptionalRecords" Result="HasRO" /&gt;   keeps what it returns in a variable
	///     &lt;If Condition="IfExists" name="ContactName"&gt; ... &lt;Else&gt; ... &lt;/Else&gt;&lt;/If&gt;
	///     &lt;If Field="HasRO"&gt; ... &lt;/If&gt;                     a field or variable read as yes or no
	///   &lt;/ForEach&gt;
	/// &lt;/Spec&gt;
	/// </code>
	/// An argument is text, or "@Field" for a value of the data (a variable, a field of the rows being looped
	/// over, or a parameter), or "@Field:format" for that value as text in a .NET format ("@ReportingDate:yyyy");
	/// "@@" writes a plain "@". An argument may also be an &lt;Arg Name=".."&gt; element holding
	/// a &lt;Call&gt;, whose result is passed.
	/// </summary>
	public abstract partial class EFileCreator
	{
		private Dictionary<string, List<MethodInfo>> methods;
		private Dictionary<string, List<MethodInfo>> conditionalMethods;
		private Dictionary<string, List<MethodInfo>> loopingMethods;

		/// <summary>Finds the creator's methods that a spec may call.</summary>
		public void FillMethodsDictionaries()
		{
			methods = new Dictionary<string, List<MethodInfo>>(StringComparer.OrdinalIgnoreCase);
			conditionalMethods = new Dictionary<string, List<MethodInfo>>(StringComparer.OrdinalIgnoreCase);
			loopingMethods = new Dictionary<string, List<MethodInfo>>(StringComparer.OrdinalIgnoreCase);
			foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (method.IsDefined(typeof(LoopingMethod), true))
					AddMethod(loopingMethods, method);
				else if (method.IsDefined(typeof(ConditionalMethod), true))
					AddMethod(conditionalMethods, method);
				else if (method.IsDefined(typeof(Method), true))
					AddMethod(methods, method);
			}
		}

		private static void AddMethod(Dictionary<string, List<MethodInfo>> dictionary, MethodInfo method)
		{
			List<MethodInfo> list;
			if (!dictionary.TryGetValue(method.Name, out list))
				dictionary[method.Name] = list = new List<MethodInfo>();
			// An override is found with its base's attribute; keep the most derived one only.
			if (!list.Any(m => m.GetBaseDefinition() == method.GetBaseDefinition()))
				list.Add(method);
		}

		/// <summary>Runs a spec.</summary>
		public void ProcessXml(byte[] spec)
		{
			if (methods == null)
				FillMethodsDictionaries();
			XElement root;
			using (var reader = XmlReader.Create(new MemoryStream(spec), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
				root = XDocument.Load(reader).Root;
			if ((string)root.Attribute("Jurisdiction") != null)
				SpecJurisdiction = (string)root.Attribute("Jurisdiction");
			// The filing's parameters lie under every row.
			if (dataStack.Count == 0)
				dataStack.Push(EParametersDictionary());
			else
				EParametersDictionary();
			RunSteps(root.Elements());
		}

		private void RunSteps(IEnumerable<XElement> steps)
		{
			foreach (XElement step in steps)
			{
				switch (step.Name.LocalName)
				{
					case "Variable":
						SetVariable((string)step.Attribute("Name"), (VariableType)Enum.Parse(typeof(VariableType), (string)step.Attribute("Type") ?? "String", true),
							ArgumentText(step.Attribute("Value")));
						break;
					case "Call":
						Call(step);
						break;
					case "ForEach":
						var rows = (IEnumerable<Dictionary<string, object>>)Invoke(loopingMethods, step, (string)step.Attribute("Method"));
						foreach (Dictionary<string, object> row in rows ?? Enumerable.Empty<Dictionary<string, object>>())
						{
							dataStack.Push(row);
							try
							{
								RunSteps(step.Elements());
							}
							finally
							{
								dataStack.Pop();
							}
						}
						break;
					case "If":
						bool condition = step.Attribute("Condition") != null
							? (bool)Invoke(conditionalMethods, step, (string)step.Attribute("Condition"))
							: GetBool((string)step.Attribute("Field"));
						if ((string)step.Attribute("Not") == "true")
							condition = !condition;
						if (condition)
							RunSteps(step.Elements().Where(e => e.Name.LocalName != "Else"));
						else
							RunSteps(step.Elements("Else").Elements());
						break;
					default:
						throw new InvalidOperationException(string.Format("The spec has a step '{0}' that the engine does not know.", step.Name.LocalName));
				}
			}
		}

		private object Call(XElement step)
		{
			string name = (string)step.Attribute("Method");
			object result = Invoke(methods.ContainsKey(name) ? methods : conditionalMethods, step, name);
			string variable = (string)step.Attribute("Result");
			if (variable != null)
				variables[variable] = result;
			return result;
		}

		private static readonly string[] StepAttributes = { "Method", "Condition", "Field", "Not", "Result" };

		/// <summary>Calls the method of the name whose parameters the step's arguments fit.</summary>
		private object Invoke(Dictionary<string, List<MethodInfo>> dictionary, XElement step, string name)
		{
			List<MethodInfo> candidates;
			if (name == null || !dictionary.TryGetValue(name, out candidates))
				throw new InvalidOperationException(string.Format("The spec calls '{0}', which {1} has no spec method for.", name, GetType().Name));

			var arguments = new Dictionary<string, Func<Type, object>>(StringComparer.OrdinalIgnoreCase);
			foreach (XAttribute attribute in step.Attributes().Where(a => !StepAttributes.Contains(a.Name.LocalName)))
			{
				XAttribute a = attribute;
				arguments[a.Name.LocalName] = type => Argument(a.Value);
			}
			foreach (XElement arg in step.Elements("Arg"))
			{
				XElement a = arg;
				arguments[(string)a.Attribute("Name")] = type => a.Element("Call") != null ? Call(a.Element("Call")) : Argument((string)a.Attribute("Value") ?? a.Value);
			}

			foreach (MethodInfo method in candidates.OrderByDescending(m => m.GetParameters().Length))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (arguments.Keys.Any(k => !parameters.Any(p => string.Equals(p.Name, k, StringComparison.OrdinalIgnoreCase)))
					|| parameters.Any(p => !p.IsOptional && !arguments.ContainsKey(p.Name)))
					continue;
				object[] values = parameters.Select(p => arguments.ContainsKey(p.Name) ? ToParameter(arguments[p.Name](p.ParameterType), p.ParameterType) : p.DefaultValue).ToArray();
				try
				{
					return method.Invoke(this, values);
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					throw;
				}
			}
			throw new InvalidOperationException(string.Format("The spec calls '{0}' with arguments ({1}) that none of its forms takes.", name, string.Join(", ", arguments.Keys)));
		}

		private string ArgumentText(XAttribute attribute)
		{
			if (attribute == null)
				return null;
			object value = Argument(attribute.Value);
			return value == null ? null : value is IFormattable ? ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value.ToString();
		}

		private object Argument(string text)
		{
			if (text != null && text.StartsWith("@@"))
				return text.Substring(1);
			if (text != null && text.StartsWith("@"))
			{
				int colon = text.IndexOf(':');
				return colon < 0 ? Get(text.Substring(1)) : Format(Get(text.Substring(1, colon - 1)), text.Substring(colon + 1));
			}
			return text;
		}

		private object ToParameter(object value, Type type)
		{
			if (type == typeof(object))
				return value;
			if (type == typeof(string))
				return value == null || value is string ? value : value is IFormattable ? ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value.ToString();
			if (type == typeof(char) && value is string)
				return ((string)value).Length == 0 ? ' ' : ((string)value)[0];
			return ObjectExtensions.Convert(value, type);
		}
	}
}
