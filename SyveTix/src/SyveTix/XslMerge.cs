namespace SyveTix
{
	/// <summary>
	/// The extension object of the spec stylesheets: DataMerge binds it to the namespace "urn:objs", where a spec
	/// reaches its public methods. The specs served now call none.
	/// </summary>
	public class XslMerge
	{
		public XslMerge()
		{
		}
	}
}
