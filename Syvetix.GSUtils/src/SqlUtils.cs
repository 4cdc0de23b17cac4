using System;
using System.Data.SqlClient;

namespace Syvetix
{
	public static class SqlUtils
	{
		/// <summary>The first column of the first row of a query as a number; 0 when there is none.</summary>
		public static int ExecuteScalarInt(string sql, SqlConnection connection)
		{
			using (var command = new SqlCommand(sql, connection))
			{
				object value = command.ExecuteScalar();
				return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// True when the connection's database only poses as a GP company: its GP system database has no DU000020
		/// table, which every installed GP keeps its product versions in.
		/// </summary>
		public static bool IsFAKEGP(SqlConnection connection)
		{
			string system = QuoteName(GSUtils.GreatPlains.GetSystemDB(connection.Database, connection));
			using (var command = new SqlCommand("select count(*) from " + system + ".dbo.sysobjects where name = @table", connection))
			{
				command.Parameters.AddWithValue("@table", "DU000020");
				return (int)command.ExecuteScalar() == 0;
			}
		}

		/// <summary>A database name as a bracketed SQL identifier.</summary>
		internal static string QuoteName(string name)
		{
			return "[" + (name ?? "").Replace("]", "]]") + "]";
		}
	}
}
