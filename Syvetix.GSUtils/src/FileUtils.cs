using System.Linq;
using System.Text;

namespace Syvetix.GSUtils
{
	public static class FileUtils
	{
		/// <summary>The characters that no file or folder name may hold on Windows (the history is kept there too).</summary>
		private static readonly char[] Unsafe = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

		/// <summary>
		/// A name (a company's, say) made fit to be a file or folder name: characters that a name can't hold are
		/// dropped, and so are spaces and dots at its end (Windows drops those).
		/// </summary>
		public static string GetFileSafeName(string name)
		{
			if (name == null)
				return null;
			var safe = new StringBuilder(name.Length);
			foreach (char c in name.Where(c => !char.IsControl(c) && !Unsafe.Contains(c)))
				safe.Append(c);
			return safe.ToString().Trim().TrimEnd('.', ' ');
		}
	}
}
