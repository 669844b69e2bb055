// Stand-in for Mono.Data.Sqlite, handed on to Microsoft.Data.Sqlite: it translates Mono's "URI=file:PATH"
// connection strings and keeps Mono's reader calls.
using System;
using MS = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : IDisposable
    {
        internal readonly MS.SqliteConnection inner;
        public SqliteConnection(string connectionString)
        {
            // Microsoft.Data.Sqlite does not accept Mono's "URI=file:PATH" form, so the
            // nine-character prefix is replaced by "Data Source=" and any other connection string
            // passes through unchanged.
            var cs = connectionString.StartsWith("URI=file:") ? "Data Source=" + connectionString.Substring(9) : connectionString;
            inner = new MS.SqliteConnection(cs + ";Pooling=False");
        }
        public void Open() => inner.Open();
        public void Close() => inner.Close();
        public void Dispose() => inner.Dispose();
        public SqliteCommand CreateCommand() => new SqliteCommand("", this);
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

    public class SqliteDataReader : IDisposable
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
    }
}
