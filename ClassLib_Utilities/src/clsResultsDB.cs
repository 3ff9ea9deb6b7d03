/*
 * Results databases of 21 CFR Part 11 runs: beside each raw file of a run folder a .sdf of the
 * same name holds the run's result files in ResultsInfo (FileName is the full path, FileData the
 * bytes: the raw file, its .txt and the folder's method.mthd) and the EventLog and ErrorLog
 * tables. mergeLog copies the log rows of one such database into another.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;

namespace ClassLib_Utilities
{
	public static class clsResultsDB
	{
		/// <summary>
		/// Creates or refreshes the .sdf of every raw file in runFolder; false when there is none.
		/// </summary>
		public static bool RawtoDB(string runFolder)
		{
			string[] raws = Directory.GetFiles(runFolder, "*.raw");
			foreach (string raw in raws)
			{
				string sdf = Path.ChangeExtension(raw, "sdf");
				string conn = "Data Source=" + sdf;
				if (!File.Exists(sdf))
				{
					new dbSQLServer(new SqlCeConnection(conn)).CreateDatabase();
					Execute(conn, "CREATE TABLE ResultsInfo (FileName nvarchar(255) NOT NULL PRIMARY KEY, FileData image)", null);
				}
				foreach (string file in new[] { raw, Path.ChangeExtension(raw, "txt"), Path.Combine(runFolder, "method.mthd") })
				{
					if (File.Exists(file))
					{
						Execute(conn, "DELETE FROM ResultsInfo WHERE FileName = @FileName", file);
						Execute(conn, "INSERT INTO ResultsInfo (FileName, FileData) VALUES (@FileName, @FileData)", file);
					}
				}
			}
			return raws.Length > 0;
		}

		private static void Execute(string conn, string sql, string file)
		{
			using (SqlCeConnection cnn = new SqlCeConnection(conn))
			using (SqlCeCommand cmd = new SqlCeCommand(sql, cnn))
			{
				if (file != null)
				{
					cmd.Parameters.AddWithValue("@FileName", file);
					cmd.Parameters.AddWithValue("@FileData", File.ReadAllBytes(file));
				}
				cnn.Open();
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Appends every row of table (ErrorLog or EventLog) of the source database to the target's,
		/// which numbers them anew.
		/// </summary>
		public static void mergeLog(string targetConn, string sourceConn, string table)
		{
			string cols = "UserName, ComputerName, EventDate, " + (table == "ErrorLog" ? "ErrorCode" : "Action") + ", Description, MethodID";
			using (SqlCeConnection src = new SqlCeConnection(sourceConn))
			using (SqlCeConnection dst = new SqlCeConnection(targetConn))
			using (SqlCeCommand read = new SqlCeCommand("SELECT " + cols + " FROM " + table, src))
			using (SqlCeCommand write = new SqlCeCommand("INSERT INTO " + table + " (" + cols + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", dst))
			{
				src.Open();
				dst.Open();
				using (SqlCeDataReader r = (SqlCeDataReader)read.ExecuteReader())
				{
					while (r.Read())
					{
						write.Parameters.Clear();
						for (int i = 0; i < 6; i++)
							write.Parameters.AddWithValue("@p" + i, r.GetValue(i));
						write.ExecuteNonQuery();
					}
				}
			}
		}
	}
}
