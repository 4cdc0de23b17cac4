/*
 * A home-screen panel that turns each row of the Links table, a caption and a target, into a link
 * label stacked under a bold title. A click opens that row's target with iexplore.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syvetix.GSUtils;

namespace Syvetix.TalreVia.Customizable_Controls
{
	/// <summary>The home screen's panel of links to the help library and the maker's support pages.</summary>
	public class HelpfulLinks : UserControl
	{
		private static readonly string[,] Links = {
			{ "Tax Filing Center help", "http://www.syvetix.example/TalreViaHelp/FilingCenterHome.html" },
			{ "Frequently asked questions", "http://www.syvetix.example/TalreViaHelp/FAQ.html" },
			{ "Contact support", "https://www.syvetix.example/support/" },
			{ "Federal and state tax agencies", "http://www.syvetix.example/TalreViaHelp/Agencies.html" }
		};

		public HelpfulLinks()
		{
			Label labTitle = new Label();
			labTitle.Text = "Helpful Links";
			labTitle.Font = new Font(Font, FontStyle.Bold);
			labTitle.Location = new Point(3, 3);
			labTitle.Size = new Size(190, 18);
			Controls.Add(labTitle);
			int top = 24;
			for (int i = 0; i < Links.GetLength(0); i++)
			{
				LinkLabel link = new LinkLabel();
				link.Text = Links[i, 0];
				// Tag carries the target, so one click handler serves every link.
				link.Tag = Links[i, 1];
				link.Location = new Point(8, top);
				link.Size = new Size(185, 18);
				link.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
				Controls.Add(link);
				top += 20;
			}
			Name = "HelpfulLinks";
			// The height follows the number of rows: four rows leave top at 104, so the panel is
			// 108 high.
			Size = new Size(196, top + 4);
		}

		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string url = (string)((LinkLabel)sender).Tag;
			try
			{
				System.Diagnostics.Process.Start("iexplore", url);
			}
			catch (Exception ex)
			{
				// A failed start is only logged, and the user sees nothing.
				Logger.WriteToLog(ex, "Could not open the link " + url);
			}
		}
	}
}
