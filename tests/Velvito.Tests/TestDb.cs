using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elvezo.Tests
{
	/// <summary>
	/// A new class.data beside the tests, made from the shipped schema as a new installation has it,
	/// and the backups of it beside it.
	/// </summary>
	public static class TestDb
	{
		public static void Fresh()
		{
			string path = Path.Combine(Application.StartupPath, Velvito.DB_NAME);
			SqliteConnection.ClearAllPools();
			File.Delete(path);
			using(SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";Version=3;"))
			{
				conn.Open();
				using(SqliteCommand cmd = conn.CreateCommand())
				{
					cmd.CommandText = File.ReadAllText(Path.Combine(Application.StartupPath, "class.sql"));
					cmd.ExecuteNonQuery();
				}
			}
		}

		public static string[] Backups()
		{
			return Directory.GetFiles(Application.StartupPath, "*" + VelvitoOptions.BACKUP_EXTENSION);
		}
	}
}
