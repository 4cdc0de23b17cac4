using System;
using System.Globalization;

namespace Syvetix.GSUtils
{
	public static class MathUtils
	{
		private static readonly string[] DateFormats = { "yyyy-MM-dd", "yyyyMMdd", "MM/dd/yyyy", "M/d/yyyy", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss" };

		/// <summary>Reads a date written by the program (ISO, compact or US order) in any culture; false when it is no real date.</summary>
		public static bool TryDate(string text, out DateTime date)
		{
			date = DateTime.MinValue;
			if (string.IsNullOrWhiteSpace(text))
				return false;
			return DateTime.TryParseExact(text.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date);
		}

		/// <summary>Reads an amount such as "1234.5", "$1,234.50" or "(12.00)" (negative); 0 and false when it is none.</summary>
		public static bool TryDecimal(string text, out decimal value)
		{
			value = 0M;
			if (string.IsNullOrWhiteSpace(text))
				return false;
			return decimal.TryParse(text.Trim().Replace("$", ""), NumberStyles.Number | NumberStyles.AllowParentheses, CultureInfo.InvariantCulture, out value);
		}
	}
}
