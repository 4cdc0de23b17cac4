/*
 * A dialog that asks for a company code, prefilled from the saved setting, and reports the choice
 * through CompName. Apply trims the entry, uses 0060 when it is blank, and looks the code up in
 * vs_company. If the code is missing, Apply writes it into GLSETUP and inserts a vs_company row
 * for it. The 0060 button skips the database. Every close path ends in FormClosing, which saves
 * CompName as the next prefill.
 */
using System;
using System.Windows.Forms;

namespace Syvetix.TalreVia
{
    using System.Data.SqlClient;

    public class LoginCompanyName : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes. Because of FormClosing it is never null or
        /// empty by then.
        /// </summary>
        public string CompName;
        /// <summary>
        /// Only Apply uses this, and it opens a fresh connection on each click.
        /// </summary>
        private string connect;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox txtCompName;
        private Button btnDefault0060;
        private Button btnApply;

        public LoginCompanyName(string connectionString)
        {
            this.connect = connectionString;
            // Must run before the next line, because it creates txtCompName.
            this.InitializeComponent();
            // Prefills the box with the code saved when the dialog last closed.
            this.txtCompName.Text = Properties.Settings.Default.CompanyName.Trim();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only box maps to 0060.
            this.CompName = this.txtCompName.Text.Trim() == string.Empty ? "0060" : this.txtCompName.Text.Trim();
            // The using block disposes the connection even when one of the commands below throws.
            using (SqlConnection conn = new SqlConnection(connect))
            {
                conn.Open();
                string sql = "UPDATE GLSETUP SET CPNYID = @COMPNAME, CPNYNAME = @COMPNAME";
                System.Data.SqlClient.SqlCommand GLSetupCommand = new System.Data.SqlClient.SqlCommand(sql, conn);
                GLSetupCommand.CommandType = System.Data.CommandType.Text;
                // This single parameter serves every statement that reuses this command: the
                // count, the GLSETUP update and the vs_company insert.
                GLSetupCommand.Parameters.AddWithValue("@COMPNAME", CompName);
                // The text is switched to the count query before the first run, so the UPDATE runs
                // only when no vs_company row has this code.
                GLSetupCommand.CommandText = "SELECT COUNT(*) FROM vs_company where CpnyID = @COMPNAME";
                
                // When the code already exists, nothing is written and the dialog just closes with
                // that code.
                if ((int)GLSetupCommand.ExecuteScalar() == 0)
                {
                    try
                    {
                        // The UPDATE has no WHERE clause, so every GLSETUP row gets the code as
                        // both CPNYID and CPNYNAME.
                        GLSetupCommand.CommandText = sql;
                        GLSetupCommand.ExecuteNonQuery();

                        // Removes any earlier test row, so only the one inserted below carries
                        // this name.
                        sql = "DELETE FROM VS_COMPANY WHERE CPNYNAME = 'DEBUGCOMPANYNAME'";
                        GLSetupCommand.CommandText = sql;
                        GLSetupCommand.ExecuteNonQuery();

                        sql = "INSERT INTO [vs_company] ([Active],[Addr1],[Addr2],[BaseCuryID],[City],[Country],[CpnyID],[CpnyCOA],[CpnySub],[CpnyName],[DatabaseName],[Fax],[IASEmailAddress],[IASPubKey],[IASPubKeySize],[IASRemoteAccess],[InterCpnyID],[LocalDomain],[Master_Fed_ID],[Phone],[State],[User1],[User2],[User3],[User4]";
                        // Adds CpnyColor only when the table has that column. The value list below
                        // repeats the same check so columns and values stay aligned.
                        sql = sql + (Syvetix.SqlUtils.ExecuteScalarInt("select count(*) from INFORMATION_SCHEMA.COLUMNS where COLUMN_NAME = 'CpnyColor' and TABLE_NAME = 'vs_company'", conn) > 0 ? ",[CpnyColor]" : "");
                        // Values follow the column order. CpnyID gets @COMPNAME, and CpnyName gets
                        // the marker name that the DELETE above clears.
                        sql = sql + ",[Zip]) VALUES (1,'TEST','TEST','TEST','TEST','TT',@COMPNAME,'TEST','TEST','DEBUGCOMPANYNAME','SLDemoApp60','TEST' ,'TEST','TEST',1,1,'TE',1,'TEST' ,'TEST' ,'TT' ,'TEST' ,'TEST' ,1,1";
                        sql = sql + (Syvetix.SqlUtils.ExecuteScalarInt("select count(*) from INFORMATION_SCHEMA.COLUMNS where COLUMN_NAME = 'CpnyColor' and TABLE_NAME = 'vs_company'", conn) > 0 ? ",8388608" : "");
                        // Zip comes last in both the column list and the value list.
                        sql = sql + " ,'12345')";
                        GLSetupCommand.CommandText = sql;
                        GLSetupCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            // Close raises FormClosing, which saves the code. If a command throws, this line is
            // not reached and the setting stays unchanged.
            this.Close();
        }

        private void btnDefault0060_Click(object sender, EventArgs e)
        {
            // Sets the fixed code without checking or writing anything in the database.
            this.CompName = "0060";
            this.Close();
        }
        
        /// <summary>
        /// A null or empty code falls back to 0060, so the saved setting is never empty.
        /// </summary>
        private void LoginCompanyName_FormClosing(object sender, FormClosingEventArgs e)
        {
            // For example, closing from the title bar before pressing any button leaves CompName
            // null, so 0060 is saved.
            if ((this.CompName == string.Empty) || (this.CompName == null))
            {
                this.CompName = "0060";
            }
            Properties.Settings.Default.CompanyName = CompName;
            Properties.Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires both Click handlers and FormClosing. Without that wiring,
        /// CompName would never be set or saved.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginCompanyName));
            this.label1 = new Label();
            this.txtCompName = new TextBox();
            this.btnDefault0060 = new Button();
            this.btnApply = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Company: ";
            // 
            // txtCompName
            // 
            this.txtCompName.Location = new System.Drawing.Point(70, 19);
            this.txtCompName.Name = "txtCompName";
            this.txtCompName.Size = new System.Drawing.Size(152, 20);
            this.txtCompName.TabIndex = 0;
            // 
            // btnDefault0060
            // 
            this.btnDefault0060.Location = new System.Drawing.Point(68, 47);
            this.btnDefault0060.Name = "btnDefault0060";
            this.btnDefault0060.Size = new System.Drawing.Size(75, 23);
            this.btnDefault0060.TabIndex = 2;
            this.btnDefault0060.Text = " 0060";
            this.btnDefault0060.UseVisualStyleBackColor = true;
            this.btnDefault0060.Click += new EventHandler(this.btnDefault0060_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(149, 47);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // LoginCompanyName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(235, 78);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnDefault0060);
            this.Controls.Add(this.txtCompName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginCompanyName";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter Company";
            this.FormClosing += new FormClosingEventHandler(this.LoginCompanyName_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
