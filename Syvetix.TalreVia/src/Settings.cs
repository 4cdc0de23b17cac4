/*
 * Builds the settings dialog in code, fills the proxy boxes from an XML file in the user's
 * application directory when constructed, and fills the key box from TFCSettings each time it is
 * shown, if the box is still empty. OK sends a new or required key to MainForm.ResolveRegInfo and
 * keeps the dialog open when it is refused; otherwise it saves the proxy values, sets cancelled to
 * false and closes. AcceptRegKey is the one member that writes the key to TFCSettings, and nothing
 * in the dialog calls it; cancelled and RegInfo carry the outcome out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
	/// <summary>
	/// The settings screen: the registration key (checked against the registration service before it is taken)
	/// and the web proxy the program goes through. MainForm shows it from the Settings link, and on start when
	/// there is no valid registration.
	/// </summary>
	public class Settings : Form
	{
		public CheckBox useproxy;
		public TextBox txtadd;
		public TextBox txtport;
		public TextBox txtPost;
		public TextBox txtuser;
		public TextBox txtPass;
		public TextBox txtDomain;
		public TextBox txtRegKey;
		private Label labNeedRegistration;
		private Button bOK;
		private Button bCancel;

		/// <summary>False when the screen was left with OK.</summary>
		public bool cancelled = true;

		/// <summary>The registration of the key entered, when it was checked and accepted.</summary>
		public Syvetix.Registration.RegistrationInfo RegInfo;

		/// <summary>
		/// Forces OK to check the key even when it equals the stored one.
		/// </summary>
		private bool needRegistration;
		private string argString;

		/// <summary>
		/// InitializeComponent has to come first, since it creates the boxes LoadProxySettings
		/// fills.
		/// </summary>
		public Settings(string argString)
		{
			this.argString = argString;
			InitializeComponent();
			LoadProxySettings();
		}

		/// <summary>True when the program can't go on without a registration key.</summary>
		public bool NeedRegistration
		{
			get { return needRegistration; }
			set
			{
				// The label exists only after InitializeComponent, which the constructor runs
				// before any caller can set this.
				needRegistration = value;
				labNeedRegistration.Visible = value;
			}
		}

		private static string ProxySettingsXML
		{
			get { return Path.Combine(GeneralProperties.TFCUserApplicationDirectory, "TFCProxySettings.xml"); }
		}

		private void LoadProxySettings()
		{
			try
			{
				Dictionary<string, string> proxy = GeneralProperties.GetApplicationSettings(ProxySettingsXML);
				string value;
				// Only the exact text of bool.TrueString, which SaveProxySettings writes, ticks
				// the box; ticking it raises CheckedChanged and enables the proxy boxes. A missing
				// key leaves its box empty, and a file that can't be read is only logged.
				useproxy.Checked = proxy.TryGetValue("UseProxy", out value) && value == bool.TrueString;
				txtadd.Text = proxy.TryGetValue("Address", out value) ? value : "";
				txtport.Text = proxy.TryGetValue("Port", out value) ? value : "";
				txtPost.Text = proxy.TryGetValue("Path", out value) ? value : "";
				txtuser.Text = proxy.TryGetValue("User", out value) ? value : "";
				txtDomain.Text = proxy.TryGetValue("Domain", out value) ? value : "";
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Unable to read the proxy settings.", ex);
			}
		}

		private void SaveProxySettings()
		{
			// Writes six values, with the check box as bool's True or False text to match
			// LoadProxySettings; the password box is neither saved nor loaded.
			Dictionary<string, string> proxy = new Dictionary<string, string>();
			proxy["UseProxy"] = useproxy.Checked.ToString();
			proxy["Address"] = txtadd.Text;
			proxy["Port"] = txtport.Text;
			proxy["Path"] = txtPost.Text;
			proxy["User"] = txtuser.Text;
			proxy["Domain"] = txtDomain.Text;
			GeneralProperties.SaveApplicationSettings(proxy, ProxySettingsXML);
		}

		/// <summary>Keeps the key that was checked as the company's registration key.</summary>
		public void AcceptRegKey()
		{
			// Stores the key trimmed, the same text bOK_Click checked, and hides the registration
			// warning.
			TFCSettings.RegistrationKey = txtRegKey.Text.Trim();
			NeedRegistration = false;
		}

		/// <summary>
		/// Reminds a registered company, once in 60 days, that its registration ends soon (within 60 days of expiry).
		/// </summary>
		public static void ShowPromptIfRegisteredForGOTFC(int parentCompanyID, DateTime expiry)
		{
			try
			{
				// Returns unless 60 days have passed since the last reminder and expiry is at most
				// 60 days away: a last reminder 61 days ago with expiry in 30 days shows it, while
				// expiry in 90 days does not. The reminder date is stored before the message is
				// shown, so the next reminder comes 60 days later whatever the user does.
				if (DateTime.Now < TFCSettings.GOTFCPromptIgnoreDate.AddDays(60) || expiry > DateTime.Now.AddDays(60))
					return;
				TFCSettings.GOTFCPromptIgnoreDate = DateTime.Now;
				Logger.WriteToLog("Prompting company " + parentCompanyID + " that its registration ends on " + expiry.ToShortDateString());
				VisualUtils.ShowInfo("Your registration of the " + GeneralProperties.GlobalThemeInfo.ProductName + " ends on " + expiry.ToShortDateString() + ".  Please contact " + GeneralProperties.GlobalThemeInfo.CompanyName + " to renew it.", "Registration");
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Unable to check the registration's end for the reminder.", ex);
			}
		}

		private void Settings_Shown(object sender, EventArgs e)
		{
			Logger.WriteToLog("Showing the settings screen. Registration needed: " + needRegistration);
			// Reset on every showing, so only an OK during this showing reports success.
			cancelled = true;
			// A key typed earlier is kept; only an empty box takes the stored key.
			if (string.IsNullOrEmpty(txtRegKey.Text))
				txtRegKey.Text = TFCSettings.RegistrationKey ?? "";
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			string key = txtRegKey.Text.Trim();
			RegInfo = null;
			// Checks only a non-empty key, and only when registration is needed or the trimmed key
			// differs from the stored one; an unchanged or empty key closes with RegInfo null.
			if (key != "" && (needRegistration || key != (TFCSettings.RegistrationKey ?? "")))
			{
				string error;
				// Without a loaded core, the company ID and name go to ResolveRegInfo as null.
				string theirID = MainForm.modCenterCore == null ? null : MainForm.modCenterCore.CompanyID;
				string theirCompanyName = MainForm.modCenterCore == null ? null : MainForm.modCenterCore.CompanyName;
				Cursor = Cursors.WaitCursor;
				Syvetix.Registration.RegistrationInfo ri = MainForm.ResolveRegInfo(key, theirID, theirCompanyName, out error);
				Cursor = Cursors.Default;
				if (ri == null)
				{
					Logger.WriteToLog("The registration key entered on the settings screen was refused: " + error);
					// A null error falls back to a generic message; returning here keeps the
					// dialog open and skips saving the proxy.
					MessageBox.Show(error ?? "Your registration key is invalid.", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				RegInfo = ri;
			}
			// A failed save is logged but does not stop OK from closing with success.
			try
			{
				SaveProxySettings();
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Unable to save the proxy settings.", ex);
			}
			cancelled = false;
			Close();
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			cancelled = true;
			Close();
		}

		private void useproxy_CheckedChanged(object sender, EventArgs e)
		{
			// Each proxy box is enabled only while the check box is ticked.
			txtadd.Enabled = txtport.Enabled = txtPost.Enabled = txtuser.Enabled = txtPass.Enabled = txtDomain.Enabled = useproxy.Checked;
		}

		/// <summary>
		/// Adds a label and a box at the given top, with the label 3 pixels lower to line up with
		/// the box's text, and returns the box for the caller to keep.
		/// </summary>
		private TextBox AddField(Control parent, string label, int top, bool password)
		{
			Label l = new Label();
			l.Text = label;
			l.Location = new Point(12, top + 3);
			l.Size = new Size(110, 16);
			TextBox t = new TextBox();
			t.Location = new Point(126, top);
			t.Size = new Size(220, 20);
			if (password)
				t.PasswordChar = '*';
			parent.Controls.Add(l);
			parent.Controls.Add(t);
			return t;
		}

		/// <summary>
		/// Lays the dialog out by hand; calling useproxy_CheckedChanged once at the end disables
		/// the proxy boxes, since CheckedChanged does not fire for the unticked default.
		/// </summary>
		private void InitializeComponent()
		{
			GroupBox grpRegistration = new GroupBox();
			grpRegistration.Text = "Registration";
			grpRegistration.Location = new Point(12, 12);
			grpRegistration.Size = new Size(366, 84);
			txtRegKey = AddField(grpRegistration, "Registration key:", 22, false);
			txtRegKey.Name = "txtRegKey";
			labNeedRegistration = new Label();
			labNeedRegistration.Text = "Enter your registration key to unlock the " + GeneralProperties.GlobalThemeInfo.ProductName + ".";
			labNeedRegistration.ForeColor = Color.DarkRed;
			labNeedRegistration.Location = new Point(12, 52);
			labNeedRegistration.Size = new Size(340, 28);
			labNeedRegistration.Visible = false;
			grpRegistration.Controls.Add(labNeedRegistration);

			GroupBox grpProxy = new GroupBox();
			grpProxy.Text = "Web proxy";
			grpProxy.Location = new Point(12, 104);
			grpProxy.Size = new Size(366, 196);
			useproxy = new CheckBox();
			useproxy.Text = "Connect through a proxy server";
			useproxy.Location = new Point(12, 20);
			useproxy.Size = new Size(300, 20);
			useproxy.CheckedChanged += new EventHandler(useproxy_CheckedChanged);
			grpProxy.Controls.Add(useproxy);
			txtadd = AddField(grpProxy, "Address:", 46, false);
			txtport = AddField(grpProxy, "Port:", 70, false);
			txtPost = AddField(grpProxy, "Path:", 94, false);
			txtuser = AddField(grpProxy, "User name:", 118, false);
			txtPass = AddField(grpProxy, "Password:", 142, true);
			txtDomain = AddField(grpProxy, "Domain:", 166, false);
			useproxy_CheckedChanged(null, null);

			bOK = new Button();
			bOK.Text = "OK";
			bOK.Name = "bOK";
			bOK.Location = new Point(222, 310);
			bOK.Click += new EventHandler(bOK_Click);
			bCancel = new Button();
			bCancel.Text = "Cancel";
			bCancel.Name = "bCancel";
			bCancel.Location = new Point(303, 310);
			bCancel.Click += new EventHandler(bCancel_Click);

			Controls.Add(grpRegistration);
			Controls.Add(grpProxy);
			Controls.Add(bOK);
			Controls.Add(bCancel);
			AcceptButton = bOK;
			CancelButton = bCancel;
			ClientSize = new Size(390, 346);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Name = "Settings";
			Text = "Settings";
			Shown += new EventHandler(Settings_Shown);
		}
	}
}
