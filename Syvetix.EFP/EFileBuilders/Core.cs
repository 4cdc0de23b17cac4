using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Syvetix.EFP.EFileBuilders.Core
{
	/// <summary>Writes a schema object as its XML document (with the declaration on the first line).</summary>
	public static class SchemaSerializer
	{
		public static string Serialize(object document, string defaultNamespace)
		{
			var serializer = new XmlSerializer(document.GetType(), defaultNamespace);
			var namespaces = new XmlSerializerNamespaces();
			namespaces.Add("", defaultNamespace);
			var text = new StringWriterWithEncoding();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8 }))
				serializer.Serialize(writer, document, namespaces);
			return text.ToString();
		}

		private class StringWriterWithEncoding : StringWriter
		{
			public override Encoding Encoding
			{
				get { return Encoding.UTF8; }
			}
		}
	}
}

namespace Syvetix.EFP.EFileBuilders.Core.Exceptions
{
	/// <summary>A builder was given no value for a required field; the message is the field's name.</summary>
	public class MissingValueException : Exception
	{
		public MissingValueException(string field) : base(field)
		{
		}
	}

	/// <summary>A builder was given a value that the schema does not allow for the field.</summary>
	public class InvalidValueException : Exception
	{
		public InvalidValueException(string field, object value) : base(string.Format("{0} is an invalid {1}.", value, field))
		{
			Field = field;
			Value = value;
		}

		public string Field { get; }
		public object Value { get; }
	}

	internal static class Check
	{
		/// <summary>An EIN as nine digits; missing or of another form throws.</summary>
		public static string Ein(string ein, string field)
		{
			if (string.IsNullOrWhiteSpace(ein))
				throw new MissingValueException(field);
			string digits = ein.Replace("-", "").Trim();
			if (digits.Length != 9 || !long.TryParse(digits, out _))
				throw new InvalidValueException(field, ein);
			return digits;
		}

		public static string Required(string value, string field)
		{
			if (string.IsNullOrWhiteSpace(value))
				throw new MissingValueException(field);
			return value.Trim();
		}
	}
}
