/*
 * Stand-in for SQL Server Compact 3.5: the command and its parameters. Each command runs on SQLite
 * after its text is turned from the compact dialect (what LINQ to SQL and the program send) into
 * SQLite's, and SQLite errors are raised as SqlCeException with the compact engine's messages.
 */
using System.Collections;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private SqliteCommand inner = new SqliteCommand();
        private SqlCeConnection conn;
        private SqlCeTransaction trans;
        private SqlCeParameterCollection parms;

        public SqlCeCommand() { parms = new SqlCeParameterCollection(inner.Parameters); }
        public SqlCeCommand(string commandText) : this() { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText) { conn = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlCeConnection Connection { get { return conn; } set { conn = value; } }
        protected override DbConnection DbConnection { get { return conn; } set { conn = (SqlCeConnection)value; } }
        protected override DbTransaction DbTransaction { get { return trans; } set { trans = (SqlCeTransaction)value; } }
        public new SqlCeParameterCollection Parameters { get { return parms; } }
        protected override DbParameterCollection DbParameterCollection { get { return parms; } }

        public override void Cancel() { }
        public override void Prepare() { }
        /// <summary>
        /// This gives a SqliteParameter where SQL Server Compact gives a SqlCeParameter;
        /// AddWithValue below does the same.
        /// </summary>
        protected override DbParameter CreateDbParameter() { return new SqliteParameter(); }

        /// <summary>
        /// The SQLite command with the translated text, connection and transaction set.
        /// </summary>
        internal SqliteCommand Ready()
        {
            inner.CommandText = SqlCeDialect.Translate(CommandText);
            inner.Connection = conn == null ? null : conn.inner;
            inner.Transaction = trans == null ? null : trans.inner;
            return inner;
        }

        public override int ExecuteNonQuery()
        {
            try { return Ready().ExecuteNonQuery(); }
            catch (SqliteException ex) { throw SqlCeDialect.Error(ex); }
        }

        public override object ExecuteScalar()
        {
            try { return Ready().ExecuteScalar(); }
            catch (SqliteException ex) { throw SqlCeDialect.Error(ex); }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try { return new SqlCeDataReader(Ready().ExecuteReader(behavior)); }
            catch (SqliteException ex) { throw SqlCeDialect.Error(ex); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The parameters of a SqlCeCommand, kept in its SQLite command.
    /// </summary>
    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private SqliteParameterCollection p;

        internal SqlCeParameterCollection(SqliteParameterCollection inner) { p = inner; }

        public DbParameter AddWithValue(string parameterName, object value) { return p.AddWithValue(parameterName, value); }
        public override int Add(object value) { return p.Add(value); }
        public override void AddRange(Array values) { p.AddRange(values); }
        public override void Clear() { p.Clear(); }
        public override bool Contains(object value) { return p.Contains(value); }
        public override bool Contains(string value) { return p.Contains(value); }
        public override void CopyTo(Array array, int index) { p.CopyTo(array, index); }
        public override int Count { get { return p.Count; } }
        public override IEnumerator GetEnumerator() { return p.GetEnumerator(); }
        public override int IndexOf(object value) { return p.IndexOf(value); }
        public override int IndexOf(string parameterName) { return p.IndexOf(parameterName); }
        public override void Insert(int index, object value) { p.Insert(index, value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { p.Remove(value); }
        public override void RemoveAt(int index) { p.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { p.RemoveAt(parameterName); }
        public override object SyncRoot { get { return p.SyncRoot; } }
        protected override DbParameter GetParameter(int index) { return p[index]; }
        protected override DbParameter GetParameter(string parameterName) { return p[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { p[index] = (SqliteParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { p[parameterName] = (SqliteParameter)value; }
    }

    /// <summary>
    /// Rewrites the compact dialect into SQLite's and maps SQLite errors to the compact messages.
    /// </summary>
    internal static class SqlCeDialect
    {
        const RegexOptions I = RegexOptions.IgnoreCase;

        /// <summary>
        /// Rewriting works by pattern rather than by parsing, so only the forms matched below
        /// change. For example, SELECT TOP (5) a FROM t becomes SELECT a FROM t LIMIT 5, and
        /// CONVERT(NVarChar(10), x) becomes CAST( x AS TEXT).
        /// </summary>
        internal static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;
            string s = sql.Trim();
            // SQLite has no ALTER COLUMN, so such a statement becomes a query that changes nothing
            // and the column keeps its type, whereas SQL Server Compact alters the column.
            if (Regex.IsMatch(s, @"^ALTER\s+TABLE\s+\S+\s+ALTER\s+COLUMN", I))
                return "SELECT 0";
            s = Regex.Replace(s, @"^INSERT\s+(?!INTO\b)", "INSERT INTO ", I);
            s = Regex.Replace(s, @"^DELETE\s+(?!FROM\b)", "DELETE FROM ", I);
            s = Regex.Replace(s, @"INFORMATION_SCHEMA\.COLUMNS\s+WHERE\s+TABLE_NAME\s*=\s*'(\w+)'\s+AND\s+COLUMN_NAME\s*=",
                "pragma_table_info('$1') WHERE name =", I);
            s = Regex.Replace(s, @"@@IDENTITY", "last_insert_rowid()", I);
            s = Regex.Replace(s, @"\bLEN\s*\(", "length(", I);
            s = Regex.Replace(s, @"\bSUBSTRING\s*\(", "substr(", I);
            if (Regex.IsMatch(s, @"^(CREATE|ALTER)\s+TABLE", I))
            {
                // An identity key becomes the rowid; its separate key constraint goes.
                string t = Regex.Replace(s, @"\bBigInt\s+(NOT\s+NULL\s+)?IDENTITY(\s*\(\s*\d+\s*,\s*\d+\s*\))?(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY)?",
                    "INTEGER PRIMARY KEY AUTOINCREMENT", I);
                if (t != s)
                    t = Regex.Replace(t, @",\s*CONSTRAINT\s+\S+\s+PRIMARY\s+KEY\s*\(\s*[^,)]+\)", "", I);
                // Text columns get NOCASE so comparisons ignore case, as under SQL Server
                // Compact's default case-insensitive collation; SQLite would otherwise compare
                // them byte by byte.
                s = Regex.Replace(t, @"\b(NChar|NVarChar|NText|Char|VarChar|Text)\b(\s*\(\s*\w+\s*\))?", "$0 COLLATE NOCASE", I);
            }
            s = Convert(s);
            return Top(s);
        }

        /// <summary>
        /// CONVERT(type, x) becomes CAST(x AS type).
        /// </summary>
        static string Convert(string s)
        {
            Match m;
            while ((m = Regex.Match(s, @"\bCONVERT\s*\(\s*(\w+)\s*(\(\s*\w+\s*\))?\s*,", I)).Success)
            {
                int end = Close(s, m.Index + m.Length);
                string t = m.Groups[1].Value.ToUpper();
                t = t.Contains("INT") || t == "BIT" ? "INTEGER" : t.Contains("CHAR") || t.Contains("TEXT") ? "TEXT"
                    : t == "FLOAT" || t == "REAL" || t == "DECIMAL" || t == "MONEY" ? "REAL" : "NUMERIC";
                s = s.Substring(0, m.Index) + "CAST(" + s.Substring(m.Index + m.Length, end - m.Index - m.Length) + " AS " + t + s.Substring(end);
            }
            return s;
        }

        /// <summary>
        /// SELECT TOP (n) becomes LIMIT n at the end of the same SELECT, also inside subqueries.
        /// </summary>
        static string Top(string s)
        {
            Match m;
            while ((m = Regex.Match(s, @"\bSELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(\d+|@\w+)\s*\)?", I)).Success)
            {
                int end = Close(s, m.Index + m.Length);
                string head = "SELECT " + m.Groups[1].Value;
                s = s.Substring(0, m.Index) + head + s.Substring(m.Index + m.Length, end - m.Index - m.Length)
                    + " LIMIT " + m.Groups[2].Value + s.Substring(end);
            }
            return s;
        }

        /// <summary>
        /// Index of the parenthesis that closes the level at start, or the text's end.
        /// </summary>
        static int Close(string s, int start)
        {
            int depth = 0;
            bool quote = false;
            for (int i = start; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'')
                    quote = !quote;
                else if (!quote && c == '(')
                    depth++;
                else if (!quote && c == ')' && depth-- == 0)
                    return i;
            }
            return s.Length;
        }

        /// <summary>
        /// Only missing-column and missing-table errors get SQL Server Compact's wording. Every
        /// other SQLite message passes through unchanged, with the SqliteException kept as the
        /// inner exception.
        /// </summary>
        internal static SqlCeException Error(SqliteException ex)
        {
            string msg = ex.Message;
            Match m = Regex.Match(msg, @"no such column:\s*(\S+)");
            if (m.Success)
                msg = "The column name is not valid. [ Column name = " + m.Groups[1].Value + " ]";
            else if ((m = Regex.Match(msg, @"no such table:\s*(\S+)")).Success)
                msg = "The specified table does not exist. [ " + m.Groups[1].Value + " ]";
            return new SqlCeException(msg, ex);
        }
    }
}
