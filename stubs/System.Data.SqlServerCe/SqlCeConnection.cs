/*
 * Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): the connection, transaction,
 * engine, exception and provider factory, over a SQLite file opened with Mono.Data.Sqlite. The
 * .sdf file is a SQLite database; only the members the program and LINQ to SQL call are here.
 */
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Connection to a .sdf file. Opening a missing file throws instead of creating it; a password
    /// is not supported.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        internal SqliteConnection inner = new SqliteConnection();
        private string connStr = "";

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get { return connStr; } set { connStr = value ?? ""; } }
        public override string Database { get { return ""; } }
        public override string ServerVersion { get { return "3.5.0.0"; } }
        public override ConnectionState State { get { return inner.State; } }

        /// <summary>
        /// The file path from "Data Source" or "DataSource", without |DataDirectory|.
        /// </summary>
        public override string DataSource { get { return PathOf(connStr); } }

        internal static string PathOf(string conn)
        {
            return (Value(conn, "Data Source") ?? Value(conn, "DataSource") ?? "").Replace("|DataDirectory|", "").Trim();
        }

        /// <summary>
        /// The stand-in keeps no passwords: a connection string that asks for one throws.
        /// </summary>
        internal static void NoPassword(string conn)
        {
            if ((Value(conn, "Password") ?? "").Trim().Length > 0)
                throw new NotSupportedException("Database passwords are not supported by the compact database stand-in.");
        }

        private static string Value(string conn, string key)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = conn ?? "";
            object v;
            return b.TryGetValue(key, out v) ? v.ToString() : null;
        }

        public override void Open()
        {
            NoPassword(connStr);
            string path = DataSource;
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
            inner.ConnectionString = "Data Source=" + path;
            inner.Open();
            using (SqliteCommand c = new SqliteCommand("PRAGMA busy_timeout=10000", inner))
                c.ExecuteNonQuery();
        }

        public override void Close() { inner.Close(); }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        protected override DbCommand CreateDbCommand() { return new SqlCeCommand(null, this); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, inner.BeginTransaction());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private SqlCeConnection conn;
        internal SqliteTransaction inner;

        internal SqlCeTransaction(SqlCeConnection c, SqliteTransaction t) { conn = c; inner = t; }

        protected override DbConnection DbConnection { get { return conn; } }
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
        public override void Commit() { inner.Commit(); }
        public override void Rollback() { inner.Rollback(); }
    }

    /// <summary>
    /// Errors of the stand-in, with the messages of the engine it replaces where the code reads them.
    /// </summary>
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Creates and compacts database files.
    /// </summary>
    public class SqlCeEngine : IDisposable
    {
        private string connStr;

        public SqlCeEngine(string connectionString) { connStr = connectionString; }

        public void CreateDatabase()
        {
            string path = SqlCeConnection.PathOf(connStr);
            if (File.Exists(path))
                throw new SqlCeException("The database file already exists. [ Data Source = " + path + " ]");
            File.WriteAllBytes(path, new byte[0]);
        }

        /// <summary>
        /// Compacts the file in place; a password in destConnection throws.
        /// </summary>
        public void Compact(string destConnection)
        {
            SqlCeConnection.NoPassword(destConnection);
            using (SqlCeConnection c = new SqlCeConnection(connStr))
            {
                c.Open();
                new SqliteCommand("VACUUM", c.inner).ExecuteNonQuery();
            }
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Registered in the application config as invariant System.Data.SqlServerCe.3.5.
    /// </summary>
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() { return new SqlCeConnection(); }
        public override DbCommand CreateCommand() { return new SqlCeCommand(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new DbConnectionStringBuilder(); }
    }
}
