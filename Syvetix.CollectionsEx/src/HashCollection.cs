using System.Collections;

namespace Syvetix.CollectionsEx
{
	/// <summary>
	/// A multi-map: each key holds a list of values, kept in the order they were added; keys keep
	/// the order of their first value.
	/// </summary>
	public class HashCollection
	{
		private readonly Hashtable lists = new Hashtable();
		private readonly ArrayList keys = new ArrayList();

		public void Add(object key, object value)
		{
			ArrayList list = (ArrayList)lists[key];
			if (list == null)
			{
				list = new ArrayList();
				lists[key] = list;
				keys.Add(key);
			}
			list.Add(value);
		}

		public bool Contains(object key)
		{
			return lists.ContainsKey(key);
		}

		/// <summary>The values of a key; an empty list for an unknown key.</summary>
		public ArrayList this[object key]
		{
			get { return (ArrayList)lists[key] ?? new ArrayList(); }
		}

		/// <summary>Every value, key by key.</summary>
		public ArrayList GetAllValues()
		{
			ArrayList all = new ArrayList();
			foreach (object key in keys)
				all.AddRange((ArrayList)lists[key]);
			return all;
		}
	}
}
