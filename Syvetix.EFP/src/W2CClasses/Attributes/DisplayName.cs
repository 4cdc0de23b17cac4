/*
 * Attribute that holds a readable label for a field; CorrectedFieldIterator requires exactly one
 * on each marked field.
 */
using System;

namespace Syvetix.EFP.W2CClasses.Attributes
{
	public class DisplayName : Attribute
	{
		#region constructors
		public DisplayName(string fieldName)
		{
			this.FieldName = fieldName;
		}
		#endregion

		#region properties

		public string FieldName { get; }
		#endregion
	}
}
