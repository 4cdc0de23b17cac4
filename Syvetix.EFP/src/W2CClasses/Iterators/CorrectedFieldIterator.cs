/*
 * Uses reflection to find the target's public fields that carry CorrectedValueToCompareForW2C, and
 * pairs each with the sibling field it names, its DisplayName label and its optional TotalField
 * name. Monetary pairs come from decimal? fields, and non-monetary pairs come from string fields
 * and then bool? fields. Each list is built on first request and then cached; it holds field
 * metadata, not values, so values are read later through the FieldInfo objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvetix.EFP.W2CClasses.Attributes;

namespace Syvetix.EFP.W2CClasses.Iterators
{
	public class CorrectedFieldIterator : FieldIteratorBase
	{
		#region fields
		private List<FieldPair> monetaryCorrectableFieldPairs;
		private List<FieldPair> nonMonetaryCorrectableFieldPairs;
		#endregion

		#region constructors
		public CorrectedFieldIterator(object target) : base(target)
		{
		}
		#endregion

		#region methods
		/// <summary>
		/// The list is assigned before FillMonetaryFieldPairs runs because that method adds into
		/// this field.
		/// </summary>
		public IEnumerable<FieldPair> GetMonetaryCorrectableFields()
		{
			if (this.monetaryCorrectableFieldPairs == null)
			{
				this.monetaryCorrectableFieldPairs = new List<FieldPair>();
				FillMonetaryFieldPairs();
			}

			return this.monetaryCorrectableFieldPairs;
		}

		public IEnumerable<FieldPair> GetNonMonetaryCorrectableFields()
		{
			if (this.nonMonetaryCorrectableFieldPairs == null)
			{
				this.nonMonetaryCorrectableFieldPairs = new List<FieldPair>();
				FillNonMonetaryFieldPairs();
			}

			return this.nonMonetaryCorrectableFieldPairs;
		}

		private void FillMonetaryFieldPairs()
		{
			// The type must match exactly, so a field declared as plain decimal is not picked up,
			// only decimal?.
			var decimalFields = GetOriginalFieldsForType(typeof(decimal?));
			foreach (FieldInfo field in decimalFields)
			{
				FieldPair fieldInfo = ExtractFieldPair(field);
				this.monetaryCorrectableFieldPairs.Add(fieldInfo);
			}
		}

		private void FillNonMonetaryFieldPairs()
		{
			// Union keeps the string fields first and then the bool? fields; the two sets cannot
			// overlap because their types differ.
			var nonNullableFields = GetOriginalFieldsForType(typeof(String)).Union(GetOriginalFieldsForType(typeof(bool?)));
			foreach (FieldInfo field in nonNullableFields)
			{
				FieldPair fieldInfo = ExtractFieldPair(field);
				this.nonMonetaryCorrectableFieldPairs.Add(fieldInfo);
			}
		}

		private IEnumerable<FieldInfo> GetOriginalFieldsForType(Type typeToFind)
		{
			return GetFieldsOfType(typeToFind).Where(x => x.CustomAttributes.Any(a => a.AttributeType == typeof(CorrectedValueToCompareForW2C)));
		}

		private FieldPair ExtractFieldPair(FieldInfo originalField)
		{
			string displayName = GetDisplayName(originalField);
			FieldInfo correctedField = GetAccompanyingCorrectedField(originalField);
			string totalName = GetTotalName(originalField);

			return new FieldPair
			{
				DisplayName = displayName,
				OriginalField = originalField,
				CorrectedField = correctedField,
				TotalName = totalName
			};
		}

		private string GetDisplayName(FieldInfo originalField)
		{
			// Single throws if the marked field has no DisplayName, so every marked field must
			// carry one.
			Attribute attribute = originalField.GetCustomAttributes(typeof(DisplayName)).Single();
			DisplayName attributeObject = attribute as DisplayName;

			return attributeObject.FieldName;
		}

		/// <summary>
		/// The corrected field must have the same declared type as the original and exactly the
		/// stored name, or Single throws; for example, a decimal? original that names a plain
		/// decimal field fails.
		/// </summary>
		private FieldInfo GetAccompanyingCorrectedField(FieldInfo originalField)
		{
			Attribute attribute = originalField.GetCustomAttributes(typeof(CorrectedValueToCompareForW2C)).Single();
			CorrectedValueToCompareForW2C attributeObject = attribute as CorrectedValueToCompareForW2C;

			//find the field on the target that matches the name being stored
			FieldInfo correctedField = GetFieldsOfType(originalField.FieldType).Single(x => x.Name == attributeObject._propertyNameOfComparer);
			return correctedField;
		}

		private string GetTotalName(FieldInfo originalField)
		{
			Attribute attribute = originalField.GetCustomAttributes(typeof(TotalField)).SingleOrDefault();
			TotalField attributeObject = attribute as TotalField;

			return attributeObject?.TotalName;
		}
		#endregion
	}
}
