using System;

namespace TFCCommon
{
	/// <summary>What the Tax Filing Center's programs and libraries share while it runs.</summary>
	public static class Common
	{
		/// <summary>The id of this run of the program, set when it starts; empty until then.</summary>
		public static Guid AppGuid { get; set; }
	}
}
