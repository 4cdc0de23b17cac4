using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
	/// <summary>
	/// Tells the user that the computer's .NET Framework must be upgraded (level 1: updates go on; level 2: updates
	/// are blocked until it is), with the service's message and a link to the download.
	/// </summary>
	public class DotNetUpgrade : Form
	{
		private string link;

		public DotNetUpgrade(int level, string text, string link)
		{
			this.link = link;
			Label labText = new Label();
			labText.Location = new Point(12, 12);
			labText.Size = new Size(396, 110);
			labText.Text = (text ?? "") + (level >= 2 ? "\r\n\r\nUpdates of the " + GeneralProperties.GlobalThemeInfo.ProductName + " are blocked until you upgrade." : "");
			Controls.Add(labText);
			if (!string.IsNullOrEmpty(link))
			{
				LinkLabel linkDownload = new LinkLabel();
				linkDownload.Location = new Point(12, 126);
				linkDownload.Size = new Size(396, 18);
				linkDownload.Text = link;
				linkDownload.LinkClicked += new LinkLabelLinkClickedEventHandler(linkDownload_LinkClicked);
				Controls.Add(linkDownload);
			}
			Button bClose = new Button();
			bClose.Text = "Close";
			bClose.Location = new Point(333, 152);
			bClose.Click += delegate { Close(); };
			Controls.Add(bClose);
			CancelButton = bClose;
			ClientSize = new Size(420, 186);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Name = "DotNetUpgrade";
			Text = level >= 2 ? "Upgrade Required" : "Upgrade Recommended";
		}

		private void linkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(link);
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Unable to open the upgrade link " + link, ex);
			}
		}
	}
}
