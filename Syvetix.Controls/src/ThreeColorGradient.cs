using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syvetix
{
	/// <summary>
	/// A background of three colours: Top fading into Middle over the TopFade part of the height
	/// (0.6 = the upper 60 %), then Middle into Bottom over the rest.
	/// </summary>
	public class ThreeColorGradient
	{
		public ThreeColorGradient()
		{
			Top = Color.FromArgb(231, 239, 255);
			Middle = Color.FromArgb(189, 215, 255);
			Bottom = Color.FromArgb(132, 170, 231);
			TopFade = 0.5F;
		}

		public Color Top { get; set; }
		public Color Middle { get; set; }
		public Color Bottom { get; set; }
		public float TopFade { get; set; }

		/// <summary>Fills the rectangle; a Vertical mode fades from top to bottom, Horizontal from left to right.</summary>
		public void Fill(Graphics g, Rectangle r, LinearGradientMode mode)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			Color middle = Middle.IsEmpty ? Blend(Top, Bottom) : Middle;
			bool vertical = mode != LinearGradientMode.Horizontal;
			int length = vertical ? r.Height : r.Width;
			int first = (int)(length * TopFade);
			if (first > 0)
				FillPart(g, vertical ? new Rectangle(r.X, r.Y, r.Width, first) : new Rectangle(r.X, r.Y, first, r.Height), Top, middle, vertical);
			if (length - first > 0)
				FillPart(g, vertical ? new Rectangle(r.X, r.Y + first, r.Width, length - first) : new Rectangle(r.X + first, r.Y, length - first, r.Height), middle, Bottom, vertical);
		}

		private static void FillPart(Graphics g, Rectangle part, Color from, Color to, bool vertical)
		{
			// The brush rectangle is one pixel longer so GDI+ does not wrap the first colour onto the last row.
			Rectangle brushArea = vertical ? new Rectangle(part.X, part.Y - 1, part.Width, part.Height + 1) : new Rectangle(part.X - 1, part.Y, part.Width + 1, part.Height);
			using (LinearGradientBrush brush = new LinearGradientBrush(brushArea, from, to, vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
				g.FillRectangle(brush, part);
		}

		private static Color Blend(Color a, Color b)
		{
			return Color.FromArgb((a.R + b.R) / 2, (a.G + b.G) / 2, (a.B + b.B) / 2);
		}
	}
}
