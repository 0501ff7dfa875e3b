using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Elvezo.DataObjects;

namespace Elvezo
{
	/// <summary>
	/// Data access for the classroom file, class.data, an SQLite database beside the program.
	/// Each call opens and closes its own connection, since Import and restore overwrite the
	/// file while the program runs.
	/// </summary>
	public static partial class DADB
	{
		#region connection
		public static string strAccessConn = "Data Source=" + Path.Combine(Application.StartupPath, Velvito.DB_NAME) + ";Version=3;";

		private static SqliteConnection OpenConnection()
		{
			SqliteConnection conn = new SqliteConnection(strAccessConn);
			conn.Open();
			return conn;
		}

		// values are bound in order to @p0, @p1, ...
		private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, object[] values)
		{
			SqliteCommand cmd = conn.CreateCommand();
			cmd.CommandText = sql;
			for(int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
			return cmd;
		}

		/// <summary>
		/// Runs an INSERT, UPDATE, DELETE or schema statement and returns the rows it changed.
		/// </summary>
		private static int ExecuteNonQuery(string sql, params object[] values)
		{
			using(SqliteConnection conn = OpenConnection())
			using(SqliteCommand cmd = CreateCommand(conn, sql, values))
				return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs an INSERT and returns the id of the new row.
		/// </summary>
		private static int Insert(string sql, params object[] values)
		{
			using(SqliteConnection conn = OpenConnection())
			{
				using(SqliteCommand cmd = CreateCommand(conn, sql, values))
					cmd.ExecuteNonQuery();
				using(SqliteCommand cmd = CreateCommand(conn, "SELECT last_insert_rowid()", new object[0]))
					return Convert.ToInt32(cmd.ExecuteScalar());
			}
		}

		/// <summary>
		/// The first column of the first row, or null when there is none or it is NULL.
		/// </summary>
		private static object ExecuteScalar(string sql, params object[] values)
		{
			using(SqliteConnection conn = OpenConnection())
			using(SqliteCommand cmd = CreateCommand(conn, sql, values))
			{
				object result = cmd.ExecuteScalar();
				return result == DBNull.Value ? null : result;
			}
		}

		/// <summary>
		/// Every row of the query as an array of its values (DBNull for NULL).
		/// </summary>
		private static List<object[]> GetRows(string sql, params object[] values)
		{
			List<object[]> rows = new List<object[]>();
			using(SqliteConnection conn = OpenConnection())
			using(SqliteCommand cmd = CreateCommand(conn, sql, values))
			using(SqliteDataReader reader = cmd.ExecuteReader())
			{
				while(reader.Read())
				{
					object[] row = new object[reader.FieldCount];
					reader.GetValues(row);
					rows.Add(row);
				}
			}
			return rows;
		}

		/// <summary>
		/// Fills a DataSet that always holds the named table, whose columns have the given names
		/// and types (callers cast to Int32, Boolean and String; SQLite gives Int64 for computed ints).
		/// The query's columns are matched to them by name.
		/// </summary>
		private static DataSet GetDataSet(string tableName, string[] columns, Type[] types, string sql, params object[] values)
		{
			DataSet ds = new DataSet();
			DataTable table = ds.Tables.Add(tableName);
			for(int i = 0; i < columns.Length; i++)
				table.Columns.Add(columns[i], types[i]);
			using(SqliteConnection conn = OpenConnection())
			using(SqliteCommand cmd = CreateCommand(conn, sql, values))
			using(SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
				adapter.Fill(ds, tableName);
			return ds;
		}

		private static int ToInt(object value)
		{
			return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
		}

		private static string ToStr(object value)
		{
			return value == null || value == DBNull.Value ? string.Empty : value.ToString();
		}
		#endregion
	}
}
