/*
 * Marks an original-value field with the name of its corrected-value field; it is allowed once per
 * field, on fields only, and is not inherited.
 */
using System;

namespace Syvetix.EFP.W2CClasses.Attributes
{
	[AttributeUsage(AttributeTargets.Field, Inherited = false)]
	public class CorrectedValueToCompareForW2C : Attribute
	{
		#region constructors
		public CorrectedValueToCompareForW2C(string comparer)
		{
			this._propertyNameOfComparer = comparer;
		}
		#endregion

		#region properties

		public string _propertyNameOfComparer { get; set; }
		#endregion
	}
}
