using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Syvetix.GSUtils
{
	public static class WebUtils
	{
		/// <summary>
		/// Shows a text (plain, or HTML when isHtml) in a small window of the given size, with the help keyword as its
		/// help topic; modal waits until the user closes it.
		/// </summary>
		public static void ShowWebPopup(string text, string title, bool modal, bool isHtml, string helpKeyword, bool topMost, Size size)
		{
			var popup = new Form { Text = title, ClientSize = size, StartPosition = FormStartPosition.CenterParent, TopMost = topMost,
				MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, Tag = helpKeyword };
			var browser = new WebBrowser { Dock = DockStyle.Fill, AllowNavigation = false, IsWebBrowserContextMenuEnabled = false };
			browser.DocumentText = "<html><body style=\"font-family: Tahoma, sans-serif; font-size: 9pt\">" +
				(isHtml ? text : "<p>" + WebUtility.HtmlEncode(text ?? "").Replace("\n", "<br>") + "</p>") + "</body></html>";
			popup.Controls.Add(browser);
			if (modal)
			{
				using (popup)
					popup.ShowDialog();
			}
			else
			{
				popup.Show();
			}
		}
	}
}
