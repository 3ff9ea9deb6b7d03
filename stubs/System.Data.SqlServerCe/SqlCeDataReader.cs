/*
 * Stand-in for SQL Server Compact 3.5: the data reader, data adapter and command builder. The
 * reader's typed getters convert from SQLite's storage (integers are 64-bit, dates may be text).
 */
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        private SqliteDataReader r;

        internal SqlCeDataReader(SqliteDataReader reader) { r = reader; }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return r.FieldCount; } }
        public override bool HasRows { get { return r.HasRows; } }
        public override bool IsClosed { get { return r.IsClosed; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override void Close() { r.Close(); }
        public override bool NextResult() { return r.NextResult(); }
        public override DataTable GetSchemaTable() { return r.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override string GetName(int ordinal) { return r.GetName(ordinal); }
        public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return r.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return r.GetFieldType(ordinal); }
        public override bool IsDBNull(int ordinal) { return r.IsDBNull(ordinal); }
        public override object GetValue(int ordinal) { return r.GetValue(ordinal); }
        public override int GetValues(object[] values) { return r.GetValues(values); }

        public override bool Read()
        {
            try { return r.Read(); }
            catch (SqliteException ex) { throw SqlCeDialect.Error(ex); }
        }

        private object V(int i) { return r.GetValue(i); }
        /// <summary>
        /// Each typed getter converts whatever SQLite returned with Convert, so GetInt32 on a
        /// 64-bit or text value succeeds. The SQL Server Compact reader does no such conversion and
        /// throws InvalidCastException when the column is not of the requested type.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(V(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(V(ordinal)); }
        public override char GetChar(int ordinal) { object v = V(ordinal); return v is string ? ((string)v)[0] : Convert.ToChar(v); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(V(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(V(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(V(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(V(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(V(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(V(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(V(ordinal), CultureInfo.InvariantCulture); }
        public override Guid GetGuid(int ordinal) { object v = V(ordinal); return v is Guid ? (Guid)v : new Guid(v.ToString()); }

        public override DateTime GetDateTime(int ordinal)
        {
            object v = V(ordinal);
            return v is string ? DateTime.Parse((string)v, CultureInfo.InvariantCulture) : Convert.ToDateTime(v);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return r.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return r.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }
    }

    /// <summary>
    /// Fills tables from a SqlCeCommand and writes back the rows through a SqlCeCommandBuilder.
    /// </summary>
    public sealed class SqlCeDataAdapter : IDisposable
    {
        /// <summary>
        /// The library's adapter is a DbDataAdapter with its own command properties and events.
        /// This one offers only Fill and Update, and it hands both to a SQLite adapter built from
        /// the select command.
        /// </summary>
        internal SqliteDataAdapter inner;

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { inner = new SqliteDataAdapter(selectCommand.Ready()); }

        public int Fill(DataTable dataTable) { return inner.Fill(dataTable); }
        public int Update(DataSet dataSet, string srcTable) { return inner.Update(dataSet, srcTable); }
        public void Dispose() { inner.Dispose(); }
    }

    public sealed class SqlCeCommandBuilder : IDisposable
    {
        private SqliteCommandBuilder inner;

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter) { inner = new SqliteCommandBuilder(adapter.inner); }

        public void Dispose() { inner.Dispose(); }
    }
}
