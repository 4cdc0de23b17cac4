/*
 * Enumerates five node kinds; declaration order gives Beginning 0 through Raw 4.
 */
namespace Syvetix.EFP.Nine41Classes
{
	public enum NodeType { Beginning, Standard, End, Header, Raw }
}
