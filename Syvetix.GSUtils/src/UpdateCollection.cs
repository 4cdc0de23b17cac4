using System.Collections.Generic;
using System.Linq;

namespace Syvetix.GSUtils
{
	/// <summary>The files to update.</summary>
	public class UpdateCollection
	{
		private readonly List<NeededUpdate> updates = new List<NeededUpdate>();

		public IList<NeededUpdate> Updates
		{
			get { return updates; }
		}

		public int Count
		{
			get { return updates.Count; }
		}

		/// <summary>True when every update can be made without asking the user.</summary>
		public bool AllUpdatesTransparent
		{
			get { return updates.All(u => u.Transparent); }
		}

		/// <summary>True when an update is a SQL script, which needs the database's password to run.</summary>
		public bool HasSQL
		{
			get { return updates.Any(u => u.FileName.EndsWith(".sql", System.StringComparison.OrdinalIgnoreCase)); }
		}

		public void Add(NeededUpdate update)
		{
			updates.Add(update);
		}
	}
}
