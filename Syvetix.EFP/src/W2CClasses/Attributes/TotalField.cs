/*
 * Attribute that names the total a field adds to; it is optional, and is read as null when absent.
 */
using System;

namespace Syvetix.EFP.W2CClasses.Attributes
{
	public class TotalField : Attribute
	{
		#region constructors
		public TotalField(string totalName)
		{
			this.TotalName = totalName;
		}
		#endregion

		#region properties

		public string TotalName { get; }
		#endregion
	}
}
