// STAND-IN for AxSHDocVw.AxWebBrowser and SHDocVw's command enums (the ActiveX wrappers of Internet
// Explorer's browser), which no package registry serves: the members the program uses, on WebBrowser.
using System.ComponentModel;
using System.Windows.Forms;

namespace SHDocVw
{
	public enum OLECMDID
	{
		OLECMDID_PRINT = 6,
		OLECMDID_PRINTPREVIEW = 7,
		OLECMDID_PAGESETUP = 8
	}

	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DODEFAULT = 0,
		OLECMDEXECOPT_PROMPTUSER = 1,
		OLECMDEXECOPT_DONTPROMPTUSER = 2
	}
}

namespace AxSHDocVw
{
	public class AxWebBrowser : WebBrowser, ISupportInitialize
	{
		/// <summary>The saved state of the ActiveX control; kept, as there is no ActiveX control to hand it to.</summary>
		public AxHost.State OcxState { get; set; }

		/// <summary>Enables the browser as any control is enabled (WebBrowser refuses the setting).</summary>
		public new bool Enabled
		{
			get { return ((Control)this).Enabled; }
			set { ((Control)this).Enabled = value; }
		}

		public void Navigate(string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers)
		{
			Navigate(url);
		}

		/// <summary>Runs a browser command: print (with or without the dialog), print preview or page setup.</summary>
		public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
			switch (cmdID)
			{
				case SHDocVw.OLECMDID.OLECMDID_PRINT:
					if (cmdexecopt == SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER)
						Print();
					else
						ShowPrintDialog();
					break;
				case SHDocVw.OLECMDID.OLECMDID_PRINTPREVIEW:
					ShowPrintPreviewDialog();
					break;
				case SHDocVw.OLECMDID.OLECMDID_PAGESETUP:
					ShowPageSetupDialog();
					break;
			}
		}

		void ISupportInitialize.BeginInit()
		{
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			ResumeLayout();
		}
	}
}
