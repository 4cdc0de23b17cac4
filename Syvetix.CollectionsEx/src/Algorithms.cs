using System.Collections;

namespace Syvetix.CollectionsEx
{
	public delegate void UnaryFunction(object o);

	public delegate bool UnaryPredicate(object o);

	/// <summary>An output that hands every object written to it to a function.</summary>
	public class FunctionOutputIterator
	{
		private readonly UnaryFunction function;

		public FunctionOutputIterator(UnaryFunction function)
		{
			this.function = function;
		}

		public void Write(object o)
		{
			function(o);
		}
	}

	public static class Algorithms
	{
		/// <summary>Writes to the output, in order, each object of the collection that the predicate accepts.</summary>
		public static void CopyIf(ICollection source, FunctionOutputIterator output, UnaryPredicate predicate)
		{
			foreach (object o in source)
			{
				if (predicate(o))
					output.Write(o);
			}
		}
	}
}
