// STAND-IN for DevExpress XtraEditors and DevExpress.Utils/Data (commercial, not served by any package
// registry): the repository items, hyperlink editor, formats and event arguments the program uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum FormatType
	{
		None,
		Numeric,
		DateTime,
		Custom
	}

	/// <summary>How a column shows its values: a .NET format string for numbers or dates.</summary>
	public class FormatInfo
	{
		public string FormatString { get; set; }
		public FormatType FormatType { get; set; }

		public string Format(object value)
		{
			if (value == null)
				return "";
			IFormattable formattable = value as IFormattable;
			if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString) || formattable == null)
				return value.ToString();
			return formattable.ToString(FormatString, null);
		}
	}

	public class AppearanceObject
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
	}
}

namespace DevExpress.Data
{
	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs(int controllerRow)
		{
			ControllerRow = controllerRow;
		}

		public int ControllerRow { get; private set; }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public class OpenLinkEventArgs : EventArgs
	{
		public OpenLinkEventArgs(object editValue)
		{
			EditValue = editValue;
		}

		public object EditValue { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors
{
	/// <summary>The editor of a hyperlink cell: its Text is the cell's value.</summary>
	public class HyperLinkEdit : Control
	{
		public HyperLinkEdit(string text)
		{
			Text = text;
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public bool AutoHeight { get; set; }

		// A repository item has nothing to defer while the designer sets it up.
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A cell shown as a link with the Caption; a click raises OpenLink, opens the value unless handled, then raises Click.</summary>
	public class RepositoryItemHyperLinkEdit : RepositoryItem
	{
		public string Caption { get; set; }
		public event DevExpress.XtraEditors.Controls.OpenLinkEventHandler OpenLink;
		public event EventHandler Click;

		internal void ClickLink(object value)
		{
			HyperLinkEdit editor = new HyperLinkEdit(value == null ? "" : value.ToString());
			DevExpress.XtraEditors.Controls.OpenLinkEventArgs args = new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(editor.Text);
			if (OpenLink != null)
				OpenLink(editor, args);
			if (!args.Handled && args.EditValue != null && args.EditValue.ToString().Length > 0)
				System.Diagnostics.Process.Start(args.EditValue.ToString());
			if (Click != null)
				Click(editor, EventArgs.Empty);
		}
	}

	public class RepositoryItemCollection : List<RepositoryItem>
	{
		public void AddRange(RepositoryItem[] items)
		{
			base.AddRange(items);
		}
	}
}
