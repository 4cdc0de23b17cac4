using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.Controls
{
	/// <summary>A group box whose frame is drawn in Bordercolor; an empty colour keeps the system frame.</summary>
	public class GPGroupBox : GroupBox
	{
		private Color bordercolor = Color.Empty;

		public Color Bordercolor
		{
			get { return bordercolor; }
			set { bordercolor = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (bordercolor.IsEmpty)
			{
				base.OnPaint(e);
				return;
			}
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			Size text = TextRenderer.MeasureText(g, Text, Font);
			int top = text.Height / 2;
			using (Pen pen = new Pen(bordercolor))
				g.DrawRectangle(pen, 0, top, Width - 1, Height - top - 1);
			if (Text.Length > 0)
			{
				Rectangle label = new Rectangle(6, 0, text.Width, text.Height);
				using (SolidBrush brush = new SolidBrush(BackColor))
					g.FillRectangle(brush, label);
				TextRenderer.DrawText(g, Text, Font, label, ForeColor);
			}
		}
	}

	/// <summary>A label in the look of Dynamics GP: bold, dark blue, on a clear background.</summary>
	public class GPLabel : Label
	{
		public GPLabel()
		{
			Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			ForeColor = Color.FromArgb(21, 66, 139);
			BackColor = Color.Transparent;
		}
	}
}
