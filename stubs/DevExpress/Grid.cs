// STAND-IN for DevExpress XtraGrid (commercial, not served by any package registry): a GridControl
// with one GridView, built on a DataGridView, with the members, options and events the program uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public OptionsColumn() { AllowEdit = true; AllowFocus = true; }
		public bool AllowEdit { get; set; }
		public bool AllowFocus { get; set; }
		public bool FixedWidth { get; set; }
	}

	public class OptionsColumnFilter
	{
		public OptionsColumnFilter() { AllowAutoFilter = true; AllowFilter = true; }
		/// <summary>
		/// These flags are kept but never read, so the stub offers no column filtering, unlike
		/// XtraGrid, which shows a filter button in a column's header when AllowFilter is true.
		/// </summary>
		public bool AllowAutoFilter { get; set; }
		public bool AllowFilter { get; set; }
	}

	/// <summary>A column: the Caption over the values of the rows' FieldName member.</summary>
	public class GridColumn : Component
	{
		public GridColumn()
		{
			OptionsColumn = new OptionsColumn();
			OptionsFilter = new OptionsColumnFilter();
			DisplayFormat = new FormatInfo();
			Width = 75;
		}

		public string Name { get; set; }
		public string Caption { get; set; }
		public string FieldName { get; set; }
		public RepositoryItem ColumnEdit { get; set; }
		public OptionsColumn OptionsColumn { get; private set; }
		public OptionsColumnFilter OptionsFilter { get; private set; }
		public FormatInfo DisplayFormat { get; private set; }
		public bool Visible { get; set; }
		public int VisibleIndex { get; set; }
		public int Width { get; set; }
	}

	public class GridColumnCollection : List<GridColumn>
	{
		public void AddRange(GridColumn[] columns)
		{
			base.AddRange(columns);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	[Flags]
	public enum GridRowCellState
	{
		Default = 0,
		Focused = 1,
		Selected = 2,
		FocusedCell = 4,
		Dirty = 8
	}

	public class RowAllowEventArgs : EventArgs
	{
		public RowAllowEventArgs(int rowHandle, bool allow)
		{
			RowHandle = rowHandle;
			Allow = allow;
		}

		public int RowHandle { get; private set; }
		public bool Allow { get; set; }
	}

	public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cell, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Column = column;
			Cell = cell;
			Appearance = appearance;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public object Cell { get; private set; }
		public AppearanceObject Appearance { get; private set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public class BaseView : Component, ISupportInitialize
	{
		public string Name { get; set; }

		/// <summary>The grid that shows this view.</summary>
		public GridControl GridControl { get; set; }

		void ISupportInitialize.BeginInit() { }

		/// <summary>Once the designer has set the view up, its grid shows it.</summary>
		void ISupportInitialize.EndInit()
		{
			if (GridControl != null)
				GridControl.Bind();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridCellInfo
	{
		public GridCellInfo(GridRowCellState state)
		{
			State = state;
		}

		public GridRowCellState State { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsSelection
	{
		public bool UseIndicatorForSelection { get; set; }
	}

	public class GridOptionsView
	{
		public GridOptionsView() { ShowGroupPanel = true; ShowIndicator = true; }
		public bool EnableAppearanceEvenRow { get; set; }
		/// <summary>
		/// The stub never shows a group panel, whatever ShowGroupPanel says, whereas XtraGrid shows
		/// one when it is true, which is its default.
		/// </summary>
		public bool ShowGroupPanel { get; set; }
		public bool ShowIndicator { get; set; }
	}

	public class GridView : BaseView
	{
		public GridView()
		{
			Columns = new GridColumnCollection();
			OptionsSelection = new GridOptionsSelection();
			OptionsView = new GridOptionsView();
		}

		public GridColumnCollection Columns { get; private set; }
		public GridOptionsSelection OptionsSelection { get; private set; }
		public GridOptionsView OptionsView { get; private set; }

		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event RowAllowEventHandler BeforeLeaveRow;
		public event MouseEventHandler MouseDown;

		public void ClearSelection()
		{
			if (GridControl != null)
				GridControl.Grid.ClearSelection();
		}

		internal void OnCustomDrawCell(RowCellCustomDrawEventArgs e) { if (CustomDrawCell != null) CustomDrawCell(this, e); }
		internal void OnBeforeLeaveRow(RowAllowEventArgs e) { if (BeforeLeaveRow != null) BeforeLeaveRow(this, e); }
		internal void OnMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
	}
}

namespace DevExpress.XtraGrid
{
	public class ViewRepositoryCollection : List<BaseView>
	{
		public void AddRange(BaseView[] views)
		{
			base.AddRange(views);
		}
	}

	/// <summary>Shows its DataSource (any list or sequence of objects) through its MainView's visible columns.</summary>
	public class GridControl : UserControl, ISupportInitialize
	{
		internal readonly DataGridView Grid = new DataGridView();
		private object dataSource;
		private List<object> rows = new List<object>();
		private List<GridColumn> shown = new List<GridColumn>();

		public GridControl()
		{
			RepositoryItems = new RepositoryItemCollection();
			ViewCollection = new ViewRepositoryCollection();
			Grid.Dock = DockStyle.Fill;
			Grid.AllowUserToAddRows = false;
			Grid.AllowUserToDeleteRows = false;
			Grid.AutoGenerateColumns = false;
			Grid.BackgroundColor = Color.White;
			Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
			Grid.CellContentClick += Grid_CellContentClick;
			Grid.CellPainting += Grid_CellPainting;
			Grid.RowValidating += Grid_RowValidating;
			Grid.MouseDown += (s, e) => { if (View != null) View.OnMouseDown(e); };
			Grid.Click += (s, e) => OnClick(e);
			Controls.Add(Grid);
		}

		public BaseView MainView { get; set; }
		public RepositoryItemCollection RepositoryItems { get; private set; }
		public ViewRepositoryCollection ViewCollection { get; private set; }

		private GridView View { get { return MainView as GridView; } }

		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; Bind(); }
		}

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit()
		{
			Bind();
		}

		internal void Bind()
		{
			Grid.Rows.Clear();
			Grid.Columns.Clear();
			GridView view = View;
			if (view == null)
				return;
			view.GridControl = this;
			Grid.RowHeadersVisible = view.OptionsView.ShowIndicator;
			Grid.AlternatingRowsDefaultCellStyle.BackColor = view.OptionsView.EnableAppearanceEvenRow ? Color.FromArgb(240, 244, 250) : Color.Empty;
			shown = view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
			foreach (GridColumn column in shown)
			{
				RepositoryItemHyperLinkEdit link = column.ColumnEdit as RepositoryItemHyperLinkEdit;
				DataGridViewColumn c = link == null ? (DataGridViewColumn)new DataGridViewTextBoxColumn() : new DataGridViewLinkColumn();
				c.Name = column.Name;
				c.HeaderText = column.Caption;
				c.Width = column.Width;
				c.ReadOnly = !column.OptionsColumn.AllowEdit;
				c.Resizable = column.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
				// Columns here never sort, unlike XtraGrid, whose columns sort on a header click
				// by default.
				c.SortMode = DataGridViewColumnSortMode.NotSortable;
				Grid.Columns.Add(c);
			}
			// Values are copied into the cells once per Bind, and edits made in a cell are never
			// written back to the row objects, whereas XtraGrid posts edits to its data source.
			rows = dataSource is IEnumerable && !(dataSource is string) ? ((IEnumerable)dataSource).Cast<object>().ToList() : new List<object>();
			foreach (object row in rows)
			{
				DataGridViewRow line = Grid.Rows[Grid.Rows.Add()];
				for (int i = 0; i < shown.Count; i++)
				{
					object value = ValueOf(row, shown[i].FieldName);
					RepositoryItemHyperLinkEdit link = shown[i].ColumnEdit as RepositoryItemHyperLinkEdit;
					// A link cell shows the Caption and keeps the row's value behind it.
					line.Cells[i].Value = link == null ? shown[i].DisplayFormat.Format(value) : (link.Caption ?? value);
					line.Cells[i].Tag = value;
				}
			}
		}

		/// <summary>The value of a row's property or field of that name.</summary>
		private static object ValueOf(object row, string fieldName)
		{
			if (row == null || string.IsNullOrEmpty(fieldName))
				return null;
			PropertyInfo p = row.GetType().GetProperty(fieldName);
			if (p != null)
				return p.GetValue(row, null);
			FieldInfo f = row.GetType().GetField(fieldName);
			return f == null ? null : f.GetValue(row);
		}

		private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			RepositoryItemHyperLinkEdit link = shown[e.ColumnIndex].ColumnEdit as RepositoryItemHyperLinkEdit;
			if (link != null)
				link.ClickLink(Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag);
		}

		private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || View == null)
				return;
			GridRowCellState state = GridRowCellState.Default;
			DataGridViewCell current = Grid.CurrentCell;
			if (current != null && current.RowIndex == e.RowIndex)
				state |= GridRowCellState.Focused;
			if (current != null && current.RowIndex == e.RowIndex && current.ColumnIndex == e.ColumnIndex)
				state |= GridRowCellState.FocusedCell;
			if ((e.State & DataGridViewElementStates.Selected) != 0)
				state |= GridRowCellState.Selected;
			AppearanceObject appearance = new AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor };
			View.OnCustomDrawCell(new RowCellCustomDrawEventArgs(e.RowIndex, shown[e.ColumnIndex], new GridCellInfo(state), appearance));
			e.CellStyle.BackColor = appearance.BackColor;
			e.CellStyle.SelectionBackColor = (state & GridRowCellState.Focused) != 0 ? appearance.BackColor : e.CellStyle.SelectionBackColor;
			e.CellStyle.ForeColor = appearance.ForeColor;
		}

		private void Grid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (View == null)
				return;
			RowAllowEventArgs args = new RowAllowEventArgs(e.RowIndex, true);
			View.OnBeforeLeaveRow(args);
			e.Cancel = !args.Allow;
		}
	}
}
