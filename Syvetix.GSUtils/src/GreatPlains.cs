using System.Data.SqlClient;

namespace Syvetix.GSUtils
{
	/// <summary>Connections to the Dynamics GP (Great Plains) databases on SQL Server.</summary>
	public static class GreatPlains
	{
		/// <summary>An open connection to a GP company database with a SQL login.</summary>
		public static SqlConnection GetSqlConnection(string login, string password, string catalog, string server)
		{
			var builder = new SqlConnectionStringBuilder
			{
				DataSource = server,
				InitialCatalog = catalog,
				UserID = login,
				Password = password,
				ApplicationName = "Tax Filing Center"
			};
			var connection = new SqlConnection(builder.ConnectionString);
			connection.Open();
			return connection;
		}

		/// <summary>
		/// The GP system database of a company database: the one its SY00100 table names (GP 2013 and later may name
		/// it), else DYNAMICS.
		/// </summary>
		public static string GetSystemDB(string companyDatabase, SqlConnection connection)
		{
			string company = SqlUtils.QuoteName(companyDatabase);
			using (var command = new SqlCommand("select count(*) from " + company + ".dbo.sysobjects where name = @table", connection))
			{
				command.Parameters.AddWithValue("@table", "SY00100");
				if ((int)command.ExecuteScalar() == 0)
					return "DYNAMICS";
				command.CommandText = "select top 1 rtrim(DBNAME) from " + company + ".dbo.SY00100";
				object name = command.ExecuteScalar();
				return name == null || name is System.DBNull || ((string)name).Length == 0 ? "DYNAMICS" : (string)name;
			}
		}
	}
}
