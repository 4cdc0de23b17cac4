using System;

namespace XmlExecutor
{
	/// <summary>Marks a public method of a creator that a spec may call by name (a <c>&lt;Call Method="..."&gt;</c> step).</summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = true)]
	public class Method : Attribute
	{
		public Method(string description)
		{
			Description = description;
		}

		public string Description { get; }
	}

	/// <summary>Marks a public method returning bool that a spec may test (an <c>&lt;If Condition="..."&gt;</c> step).</summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = true)]
	public class ConditionalMethod : Attribute
	{
		public ConditionalMethod(string description)
		{
			Description = description;
		}

		public string Description { get; }
	}

	/// <summary>Marks a public method returning rows that a spec may loop over (a <c>&lt;ForEach Method="..."&gt;</c> step).</summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = true)]
	public class LoopingMethod : Attribute
	{
		/// <summary>What the rows of the loop are told apart by, for the spec editor.</summary>
		public enum AvailableFieldType
		{
			None,
			Company,
			Employee,
			Vendor,
			Jurisdiction
		}

		public LoopingMethod(string description, AvailableFieldType availableFields = AvailableFieldType.None)
		{
			Description = description;
			AvailableFields = availableFields;
		}

		public string Description { get; }

		public AvailableFieldType AvailableFields { get; }
	}

	/// <summary>The jurisdiction ("US", "US-CA", ...) that a spec method is written for.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
	public class Jurisdiction : Attribute
	{
		public Jurisdiction(string value)
		{
			Value = value;
		}

		public string Value { get; }
	}

	/// <summary>
	/// The kind of form (atlas type: "Withholding", "Unemployment", ...) that a spec method is written for. Written
	/// [AtlasType(..)]; the class keeps the Attribute suffix so that it is found beside Syvetix.EFP's AtlasType names.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
	public class AtlasTypeAttribute : Attribute
	{
		public AtlasTypeAttribute(string value)
		{
			Value = value;
		}

		public string Value { get; }
	}
}
