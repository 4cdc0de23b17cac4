// STAND-IN for the CodeProject XPListView (a ListView that groups its rows by a column's text), which
// no package registry serves: the members the program uses, on the ListView's own groups.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace XPListview
{
	public class XPListView : ListView
	{
		private ColumnHeader autoGroupColumn;
		private bool autoGroupMode;

		public XPListView()
		{
			View = View.Details;
		}

		/// <summary>The column whose text groups the rows.</summary>
		public ColumnHeader AutoGroupColumn
		{
			get { return autoGroupColumn; }
			set { autoGroupColumn = value; Regroup(); }
		}

		/// <summary>Setting it (again) groups the rows as they are now by AutoGroupColumn; false drops the groups.</summary>
		public bool AutoGroupMode
		{
			get { return autoGroupMode; }
			set { autoGroupMode = value; Regroup(); }
		}

		public Color AlternatingBackColor { get; set; }
		public Color SelectedBackColor { get; set; }
		public Color SelectedForeColor { get; set; }

		private void Regroup()
		{
			BeginUpdate();
			Groups.Clear();
			ShowGroups = autoGroupMode && autoGroupColumn != null;
			if (ShowGroups)
			{
				int index = autoGroupColumn.Index;
				var groups = new Dictionary<string, ListViewGroup>();
				foreach (ListViewItem item in Items)
				{
					string key = index < item.SubItems.Count ? item.SubItems[index].Text : "";
					ListViewGroup group;
					if (!groups.TryGetValue(key, out group))
					{
						group = new ListViewGroup(key, key);
						groups.Add(key, group);
						Groups.Add(group);
					}
					item.Group = group;
				}
			}
			for (int i = 0; i < Items.Count; i++)
				Paint(Items[i]);
			EndUpdate();
		}

		private void Paint(ListViewItem item)
		{
			bool alternate = !AlternatingBackColor.IsEmpty && item.Index % 2 == 1;
			if (item.Selected && !SelectedBackColor.IsEmpty)
			{
				item.BackColor = SelectedBackColor;
				item.ForeColor = SelectedForeColor.IsEmpty ? ForeColor : SelectedForeColor;
			}
			else
			{
				item.BackColor = alternate ? AlternatingBackColor : BackColor;
				item.ForeColor = ForeColor;
			}
		}

		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
		{
			Paint(e.Item);
			base.OnItemSelectionChanged(e);
		}
	}

	public class XPListViewItem : ListViewItem
	{
		public XPListViewItem(string[] items, int imageIndex) : base(items, imageIndex)
		{
		}
	}
}
