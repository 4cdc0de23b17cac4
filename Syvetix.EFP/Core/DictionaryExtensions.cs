/*
 * Typed readers over a row dictionary that the checks and totalers use to read columns by name.
 * The numeric, boolean and date readers all go through Value, which also treats a blank string as
 * missing. GetString does not, so it returns whitespace as it is.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Syvetix.EFP
{
	/// <summary>Typed reads of a data row; a missing or empty value reads as the type's empty value.</summary>
	public static class DictionaryExtensions
	{
		public static string GetString(this Dictionary<string, object> row, string key)
		{
			object value;
			if (row == null || !row.TryGetValue(key, out value) || value == null || value is DBNull)
				return null;
			// Formattable values are written with the invariant culture, so 1.5m gives "1.5"
			// whatever the machine's culture is.
			return value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}

		public static decimal GetDecimal(this Dictionary<string, object> row, string key)
		{
			object value = Value(row, key);
			if (value == null)
				return 0m;
			if (value is string)
				return decimal.Parse((string)value, NumberStyles.Number, CultureInfo.InvariantCulture);
			return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
		}

		public static int GetInt(this Dictionary<string, object> row, string key)
		{
			object value = Value(row, key);
			if (value == null)
				return 0;
			if (value is string)
				return (int)decimal.Parse((string)value, NumberStyles.Number, CultureInfo.InvariantCulture);
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static bool GetBoolean(this Dictionary<string, object> row, string key)
		{
			object value = Value(row, key);
			if (value == null)
				return false;
			if (value is bool)
				return (bool)value;
			string text = value.ToString().Trim();
			// Only these spellings read as true, ignoring case and surrounding spaces. Any other
			// text, such as "no" or "2", reads as false.
			return text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("yes", StringComparison.OrdinalIgnoreCase)
				|| text.Equals("y", StringComparison.OrdinalIgnoreCase) || text == "1";
		}

		public static DateTime GetDateTime(this Dictionary<string, object> row, string key)
		{
			object value = Value(row, key);
			if (value == null)
				return DateTime.MinValue;
			if (value is DateTime)
				return (DateTime)value;
			// A string that DateTime.Parse cannot read with the invariant culture throws
			// FormatException instead of giving MinValue.
			return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
		}

		private static object Value(Dictionary<string, object> row, string key)
		{
			object value;
			if (row == null || !row.TryGetValue(key, out value) || value == null || value is DBNull || (value is string && ((string)value).Trim().Length == 0))
				return null;
			return value;
		}
	}

	public static class StringExtensions
	{
		public static bool IsNullOrWhiteSpace(this string value)
		{
			return string.IsNullOrWhiteSpace(value);
		}
	}
}
