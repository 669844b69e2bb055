// Stand-in for Mono.Data.Sqlite, handed on to Microsoft.Data.Sqlite: it translates Mono's "URI=file:PATH"
// connection strings and keeps Mono's reader calls.
using System;
using MS = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : IDisposable, System.Data.IDbConnection
    {
        internal readonly MS.SqliteConnection inner;
        public SqliteConnection(string connectionString)
        {
            var cs = connectionString.StartsWith("URI=file:") ? "Data Source=" + connectionString.Substring(9) : connectionString;
            inner = new MS.SqliteConnection(cs + ";Pooling=False");
        }
        public void Open() => inner.Open();
        public void Close() => inner.Close();
        public void Dispose() => inner.Dispose();
        public SqliteCommand CreateCommand() => new SqliteCommand("", this);

        // DragButton5 opens and closes its connection as an IDbConnection.
        System.Data.IDbConnection Db => inner;
        string System.Data.IDbConnection.ConnectionString { get => Db.ConnectionString; set => Db.ConnectionString = value; }
        int System.Data.IDbConnection.ConnectionTimeout => Db.ConnectionTimeout;
        string System.Data.IDbConnection.Database => Db.Database;
        System.Data.ConnectionState System.Data.IDbConnection.State => Db.State;
        System.Data.IDbTransaction System.Data.IDbConnection.BeginTransaction() => Db.BeginTransaction();
        System.Data.IDbTransaction System.Data.IDbConnection.BeginTransaction(System.Data.IsolationLevel il) => Db.BeginTransaction(il);
        void System.Data.IDbConnection.ChangeDatabase(string databaseName) => Db.ChangeDatabase(databaseName);
        System.Data.IDbCommand System.Data.IDbConnection.CreateCommand() => Db.CreateCommand();
    }

    public class SqliteCommand : IDisposable
    {
        internal readonly MS.SqliteCommand inner;
        public SqliteCommand(string commandText, SqliteConnection connection) { inner = new MS.SqliteCommand(commandText, connection?.inner); }
        public string CommandText { get => inner.CommandText; set => inner.CommandText = value; }
        public MS.SqliteParameterCollection Parameters => inner.Parameters;
        public SqliteDataReader ExecuteReader() => new SqliteDataReader(inner.ExecuteReader());
        public int ExecuteNonQuery() => inner.ExecuteNonQuery();
        public object ExecuteScalar() => inner.ExecuteScalar();
        public void Dispose() => inner.Dispose();
    }

    public class SqliteDataReader : IDisposable, System.Data.IDataReader
    {
        readonly MS.SqliteDataReader inner;
        internal SqliteDataReader(MS.SqliteDataReader r) { inner = r; }
        public bool Read() => inner.Read();
        public int FieldCount => inner.FieldCount;
        public int GetInt32(int i) => inner.GetInt32(i);
        public float GetFloat(int i) => inner.GetFloat(i);
        public string GetString(int i) => inner.GetString(i);
        public object GetValue(int i) => inner.GetValue(i);
        public bool IsDBNull(int i) => inner.IsDBNull(i);
        public void Close() => inner.Close();
        public void Dispose() => inner.Dispose();

        // DragButton5 reads its rows as an IDataReader.
        System.Data.IDataReader R => inner;
        object System.Data.IDataRecord.this[int i] => R[i];
        object System.Data.IDataRecord.this[string name] => R[name];
        int System.Data.IDataReader.Depth => R.Depth;
        bool System.Data.IDataReader.IsClosed => R.IsClosed;
        int System.Data.IDataReader.RecordsAffected => R.RecordsAffected;
        System.Data.DataTable System.Data.IDataReader.GetSchemaTable() => R.GetSchemaTable();
        bool System.Data.IDataReader.NextResult() => R.NextResult();
        bool System.Data.IDataRecord.GetBoolean(int i) => R.GetBoolean(i);
        byte System.Data.IDataRecord.GetByte(int i) => R.GetByte(i);
        long System.Data.IDataRecord.GetBytes(int i, long o, byte[] b, int bo, int l) => R.GetBytes(i, o, b, bo, l);
        char System.Data.IDataRecord.GetChar(int i) => R.GetChar(i);
        long System.Data.IDataRecord.GetChars(int i, long o, char[] b, int bo, int l) => R.GetChars(i, o, b, bo, l);
        System.Data.IDataReader System.Data.IDataRecord.GetData(int i) => R.GetData(i);
        string System.Data.IDataRecord.GetDataTypeName(int i) => R.GetDataTypeName(i);
        DateTime System.Data.IDataRecord.GetDateTime(int i) => R.GetDateTime(i);
        decimal System.Data.IDataRecord.GetDecimal(int i) => R.GetDecimal(i);
        double System.Data.IDataRecord.GetDouble(int i) => R.GetDouble(i);
        Type System.Data.IDataRecord.GetFieldType(int i) => R.GetFieldType(i);
        Guid System.Data.IDataRecord.GetGuid(int i) => R.GetGuid(i);
        short System.Data.IDataRecord.GetInt16(int i) => R.GetInt16(i);
        long System.Data.IDataRecord.GetInt64(int i) => R.GetInt64(i);
        string System.Data.IDataRecord.GetName(int i) => R.GetName(i);
        int System.Data.IDataRecord.GetOrdinal(string name) => R.GetOrdinal(name);
        int System.Data.IDataRecord.GetValues(object[] values) => R.GetValues(values);
    }
}
