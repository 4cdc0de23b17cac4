/*
 * Base class for reflection over one target object: it lists the target's public fields and
 * filters them by exact declared type, and FieldPair bundles an original field with its corrected
 * partner and their labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvetix.EFP.Nine41Classes;

namespace Syvetix.EFP.W2CClasses.Iterators
{
	public class FieldIteratorBase
	{
		#region fields
		protected object target;
		#endregion

		#region constructors
		public FieldIteratorBase(object target)
		{
			this.target = target;
		}
		#endregion

		#region methods
		protected IEnumerable<FieldInfo> GetFields()
		{
			return this.target.GetType().GetFields();
		}

		protected IEnumerable<FieldInfo> GetFieldsOfType(Type typeToFind)
		{
			// Types are compared by equality, so decimal? and decimal differ and a field of a
			// subclass type does not match a base type.
			return this.GetFields().Where(field => field.FieldType == typeToFind);
		}
		#endregion
	}

	public class FieldPair
	{
		#region override
		public override string ToString()
		{
			return DisplayName;
		}
		#endregion

		#region properties

		public string DisplayName { get; set; }
		public FieldInfo OriginalField { get; set; }
		public FieldInfo CorrectedField { get; set; }
		public string TotalName { get; set; }
		#endregion
	}
}
