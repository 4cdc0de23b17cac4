using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syvetix.WizardControl
{
	/// <summary>The colours and fonts of the wizard's top bar.</summary>
	public class Style
	{
		public Image TopBarBackgroundImage { get; set; }
		public Image TopBarLogo { get; set; }
		public Color TopBarTitleColor { get; set; }
		public Color TopBarDescColor { get; set; }
		public Font TopBarTitleFont { get; set; }
		public Font TopBarDescFont { get; set; }
		public Color ButtonBarColor { get; set; }
	}

	/// <summary>The looks the wizard takes on to match the accounting package it runs with.</summary>
	public static class Styling
	{
		public static Style GetDynamics2013Style()
		{
			return new Style
			{
				TopBarBackgroundImage = Gradient(Color.FromArgb(0, 114, 198), Color.FromArgb(0, 84, 148)),
				TopBarTitleColor = Color.White,
				TopBarDescColor = Color.FromArgb(222, 235, 247),
				TopBarTitleFont = new Font("Segoe UI", 12F, FontStyle.Bold),
				TopBarDescFont = new Font("Segoe UI", 9F),
				ButtonBarColor = Color.FromArgb(240, 240, 240)
			};
		}

		public static Style GetCmicRedStyle()
		{
			return new Style
			{
				TopBarBackgroundImage = Gradient(Color.FromArgb(196, 30, 36), Color.FromArgb(140, 18, 24)),
				TopBarTitleColor = Color.White,
				TopBarDescColor = Color.FromArgb(250, 225, 225),
				TopBarTitleFont = new Font("Arial", 12F, FontStyle.Bold),
				TopBarDescFont = new Font("Arial", 9F),
				ButtonBarColor = Color.FromArgb(245, 242, 242)
			};
		}

		/// <summary>A top-to-bottom gradient as tall as the top bar; tiled across its width.</summary>
		private static Image Gradient(Color top, Color bottom)
		{
			Bitmap image = new Bitmap(8, 60);
			using (Graphics g = Graphics.FromImage(image))
			using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 8, 60), top, bottom, LinearGradientMode.Vertical))
				g.FillRectangle(brush, 0, 0, 8, 60);
			return image;
		}
	}
}
