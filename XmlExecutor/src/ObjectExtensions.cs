using System;
using System.Globalization;

namespace XmlExecutor
{
	public static class ObjectExtensions
	{
		/// <summary>
		/// A value read from a spec's data, converted to whatever it is assigned to or added to: a number, a flag, a date
		/// or text. A missing value gives the empty value of that type (0, false, the minimum date).
		/// </summary>
		public static dynamic GetValueOrDefault(this object value)
		{
			return new SpecValue(value);
		}

		/// <summary>The value as the type; null or empty text gives the type's empty value.</summary>
		public static object Convert(object value, Type type)
		{
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null || (value is string && ((string)value).Trim().Length == 0 && target != typeof(string)))
				return target.IsValueType && target == type ? Activator.CreateInstance(target) : null;
			if (target.IsInstanceOfType(value))
				return value;
			if (target == typeof(bool))
			{
				string text = value.ToString().Trim();
				if (text == "1" || text.Equals("Y", StringComparison.OrdinalIgnoreCase) || text.Equals("yes", StringComparison.OrdinalIgnoreCase))
					return true;
				if (text == "0" || text.Equals("N", StringComparison.OrdinalIgnoreCase) || text.Equals("no", StringComparison.OrdinalIgnoreCase))
					return false;
				return bool.Parse(text);
			}
			if (target.IsEnum)
				return Enum.Parse(target, value.ToString(), true);
			if (target == typeof(DateTime) && value is string)
				return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
			if (value is string && (target == typeof(int) || target == typeof(long) || target == typeof(short)))
				return System.Convert.ChangeType(decimal.Parse((string)value, NumberStyles.Number, CultureInfo.InvariantCulture), target, CultureInfo.InvariantCulture);
			return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>A value of a spec's data that converts to the type it is used as (see ObjectExtensions.GetValueOrDefault).</summary>
	public sealed class SpecValue
	{
		private readonly object value;

		public SpecValue(object value)
		{
			this.value = value is DBNull ? null : value;
		}

		public static implicit operator bool(SpecValue v) { return (bool)ObjectExtensions.Convert(v.value, typeof(bool)); }
		public static implicit operator decimal(SpecValue v) { return (decimal)ObjectExtensions.Convert(v.value, typeof(decimal)); }
		public static implicit operator int(SpecValue v) { return (int)ObjectExtensions.Convert(v.value, typeof(int)); }
		public static implicit operator DateTime(SpecValue v) { return (DateTime)ObjectExtensions.Convert(v.value, typeof(DateTime)); }
		public static implicit operator string(SpecValue v) { return v.ToString(); }

		public override string ToString()
		{
			return value == null ? "" : value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}
	}
}
