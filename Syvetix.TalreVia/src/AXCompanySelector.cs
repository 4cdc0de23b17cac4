/*
 * A dialog that reads the non-virtual companies of a Dynamics AX database, with their partitions,
 * sorted by partition and then by ID. On OK or a double-click it leaves the chosen company's ID
 * and partition key in public fields for the caller. Both fields stay null when the dialog is
 * cancelled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
	/// <summary>Lets the user pick the Dynamics AX company (its data area and partition) to file for.</summary>
	public class AXCompanySelector : Form
	{
		private ListBox lbCompanies;
		private DataTable companies = new DataTable();

		public string SelectedCompanyID;
		public string Partition;

		public AXCompanySelector(string connectionString)
		{
			InitializeComponent();
			try
			{
				using (SqlConnection connection = new SqlConnection(connectionString))
				using (SqlDataAdapter adapter = new SqlDataAdapter("select d.ID, d.NAME, p.PARTITIONKEY from DATAAREA d inner join PARTITIONS p on p.RECID = d.PARTITION where d.ISVIRTUAL = 0 order by p.PARTITIONKEY, d.ID", connection))
				{
					adapter.Fill(companies);
				}
				// Items are added in row order, so a list index is also the row index that
				// bOK_Click reads.
				foreach (DataRow row in companies.Rows)
					lbCompanies.Items.Add(string.Format("{0} - {1} ({2})", row["ID"], row["NAME"], row["PARTITIONKEY"]));
			}
			catch (Exception ex)
			{
				// A failed read is reported, and the dialog still opens with an empty list.
				Logger.WriteToLog("Unable to read the Dynamics AX companies.", ex);
				MessageBox.Show("Unable to read the companies: " + ex.Message, "Choose a Company", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			if (lbCompanies.SelectedIndex < 0)
				return;
			DataRow row = companies.Rows[lbCompanies.SelectedIndex];
			SelectedCompanyID = row["ID"].ToString().Trim();
			Partition = row["PARTITIONKEY"].ToString().Trim();
			Close();
		}

		private void InitializeComponent()
		{
			lbCompanies = new ListBox();
			lbCompanies.Location = new Point(12, 12);
			lbCompanies.Size = new Size(306, 160);
			lbCompanies.DoubleClick += new EventHandler(bOK_Click);
			Button bOK = new Button();
			bOK.Text = "OK";
			bOK.Location = new Point(162, 182);
			bOK.Click += new EventHandler(bOK_Click);
			Button bCancel = new Button();
			bCancel.Text = "Cancel";
			bCancel.Location = new Point(243, 182);
			bCancel.Click += delegate { Close(); };
			Controls.Add(lbCompanies);
			Controls.Add(bOK);
			Controls.Add(bCancel);
			AcceptButton = bOK;
			CancelButton = bCancel;
			ClientSize = new Size(330, 216);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Name = "AXCompanySelector";
			Text = "Choose a Company";
		}
	}
}
