/*
 * Enumerates four value kinds; DateTime is 0 and String is 3.
 */
namespace Syvetix.EFP.Nine41Classes
{
	public enum DataType
	{
		DateTime,
		Decimal,
		Integer,
		String
	}
}
