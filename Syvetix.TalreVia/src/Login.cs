/*
 * Start-up dialog that gathers an accounting package key and a SQL Server login, tests them by
 * opening a connection, and only then fills its public fields. The caller reads ConnectionString
 * after the dialog closes. It is null after Cancel, the close box or any failure, and holds the
 * tested string only after OK succeeded.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
	/// <summary>
	/// Asked when the program is started without arguments: which accounting package (its key) and the SQL Server
	/// database it keeps its companies in. Cancel leaves ConnectionString null and the program ends.
	/// </summary>
	public class Login : Form
	{
		private ComboBox cbPackage;
		private TextBox txtServer, txtCatalog, txtUsername, txtPassword;
		private CheckBox ckFake;

		public string ConnectionString;
		public string GSCKey;
		public string Server;
		public string Catalog;
		public string Username;
		public string Password;
		public bool IsFake;

		public Login()
		{
			InitializeComponent();
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			// Only package, server and database are required; user name and password may be left
			// empty.
			if (cbPackage.Text.Trim() == "" || txtServer.Text.Trim() == "" || txtCatalog.Text.Trim() == "")
			{
				MessageBox.Show("Choose your accounting package and enter its server and company database.", "Log In", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = txtServer.Text.Trim();
			builder.InitialCatalog = txtCatalog.Text.Trim();
			builder.UserID = txtUsername.Text.Trim();
			// The password is used as typed, spaces included, unlike the trimmed fields.
			builder.Password = txtPassword.Text;
			try
			{
				Cursor = Cursors.WaitCursor;
				using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
				{
					// The connection is opened only to prove the login works; the using block
					// closes it at once.
					connection.Open();
				}
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Unable to log in to " + builder.DataSource + "/" + builder.InitialCatalog, ex);
				MessageBox.Show("Unable to connect to the database: " + ex.Message, "Log In", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			// The fields are filled only after the test connection succeeds, so the caller never
			// sees values that failed.
			GSCKey = cbPackage.Text.Trim();
			Server = builder.DataSource;
			Catalog = builder.InitialCatalog;
			Username = builder.UserID;
			Password = builder.Password;
			IsFake = ckFake.Checked;
			ConnectionString = builder.ConnectionString;
			Close();
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			ConnectionString = null;
			Close();
		}

		/// <summary>
		/// Adds a label and text box pair at the given top. The label sits 3 pixels lower so its
		/// text lines up with the box.
		/// </summary>
		private TextBox AddField(string label, int top, bool password)
		{
			Label l = new Label();
			l.Text = label;
			l.Location = new Point(12, top + 3);
			l.Size = new Size(100, 16);
			TextBox t = new TextBox();
			t.Location = new Point(116, top);
			t.Size = new Size(200, 20);
			if (password)
				t.PasswordChar = '*';
			Controls.Add(l);
			Controls.Add(t);
			return t;
		}

		/// <summary>
		/// The package box keeps the default editable style, so a key that is not listed can be
		/// typed; the key is taken from the box's text.
		/// </summary>
		private void InitializeComponent()
		{
			Label l = new Label();
			l.Text = "Package:";
			l.Location = new Point(12, 15);
			l.Size = new Size(100, 16);
			Controls.Add(l);
			cbPackage = new ComboBox();
			cbPackage.Location = new Point(116, 12);
			cbPackage.Size = new Size(200, 21);
			cbPackage.Items.AddRange(new object[] { "GP2010", "GP2013", "GP2015", "2016", "SOLOMON", "DYNAX" });
			Controls.Add(cbPackage);
			txtServer = AddField("Server:", 40, false);
			txtCatalog = AddField("Company database:", 66, false);
			txtUsername = AddField("User name:", 92, false);
			txtPassword = AddField("Password:", 118, true);
			ckFake = new CheckBox();
			ckFake.Text = "Test company";
			ckFake.Location = new Point(116, 144);
			ckFake.Visible = GeneralProperties.AtParks;
			Controls.Add(ckFake);
			Button bOK = new Button();
			bOK.Text = "OK";
			bOK.Name = "bOK";
			bOK.Location = new Point(160, 174);
			bOK.Click += new EventHandler(bOK_Click);
			Button bCancel = new Button();
			bCancel.Text = "Cancel";
			bCancel.Name = "bCancel";
			bCancel.Location = new Point(241, 174);
			bCancel.Click += new EventHandler(bCancel_Click);
			Controls.Add(bOK);
			Controls.Add(bCancel);
			AcceptButton = bOK;
			CancelButton = bCancel;
			ClientSize = new Size(330, 210);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Name = "Login";
			Text = "Log In";
		}
	}
}
