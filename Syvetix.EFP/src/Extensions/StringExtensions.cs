/*
 * Turns compact identifiers into readable phrases and applies culture-aware title casing. Phrasify
 * adds a space before an uppercase letter that follows a lowercase letter, so "myValue" becomes
 * "my Value". With preserveAcronyms it also splits where an acronym ends, so "HTMLParser" becomes
 * "HTML Parser".
 */
using System.Globalization;
using System.Linq;
using System.Text;

namespace Syvetix.EFP.Extensions
{
	public static class StringExtensions
	{
		public static string Phrasify(this string text, bool preserveAcronyms = false)
		{
			// Null stays null, but a whitespace-only string comes back empty.
			if (string.IsNullOrWhiteSpace(text))
				return text != null ? string.Empty : null;

			var sb = new StringBuilder();
			sb.Append(text[0]);
			for (int i = 1; i < text.Length; ++i)
			{
				if (char.IsUpper(text[i]))
				{
					if (text[i - 1] != ' ' && !char.IsUpper(text[i - 1]) ||
						preserveAcronyms && char.IsUpper(text[i - 1]) &&
						i < text.Length - 1 && !char.IsUpper(text[i + 1]))
					{
						sb.Append(' ');
					}
				}
				sb.Append(text[i]);
			}
			return sb.ToString();
		}

		public static string ToTitleCase(this string input, CultureInfo cultureInfo = null)
		{
			if (input == null) return null;
			// Without a culture, casing follows the thread's current culture.
			if (cultureInfo == null) cultureInfo = CultureInfo.CurrentCulture;
			return cultureInfo.TextInfo.ToTitleCase(input);
		}
	}
}
