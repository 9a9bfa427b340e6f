// SQL Server's replacement here: a command over an NpgsqlCommand, on the provider's connection (StoreConnection),
// taking any provider's parameters; for EF's queries its readers give each result column as the CLR type EF
// expects of it (PostgreSQL has no one-byte integer, and Npgsql reads timestamptz as DateTime), read into memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;

namespace EntityFramework.Npgsql
{
    internal sealed class TypedCommand : DbCommand
    {
        private readonly NpgsqlCommand inner;
        private readonly Type[] resultTypes;
        private readonly StoreParameters parameters;
        private StoreConnection connection;

        /// <summary>resultTypes null: the results as Npgsql reads them.</summary>
        internal TypedCommand(NpgsqlCommand inner, Type[] resultTypes)
        {
            this.inner = inner;
            this.resultTypes = resultTypes;
            parameters = new StoreParameters(inner.Parameters);
        }

        public override string CommandText { get { return inner.CommandText; } set { inner.CommandText = value; } }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get { return false; } set { } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection
        {
            get { return connection ?? (DbConnection)inner.Connection; }
            set { connection = value as StoreConnection; inner.Connection = connection != null ? connection.Inner : (NpgsqlConnection)value; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (NpgsqlTransaction)value; } }

        public override void Cancel() { inner.Cancel(); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return resultTypes == null ? inner.ExecuteReader(behavior) : new TypedDataReader(inner.ExecuteReader(behavior), resultTypes);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Reads the whole result into memory and closes Npgsql's reader at once: PostgreSQL has one open
    /// reader a connection, while EF (lazy loading while it reads a result) relies on SQL Server's
    /// multiple active result sets.
    /// </summary>
    internal sealed class TypedDataReader : DbDataReader
    {
        private sealed class ResultSet
        {
            public string[] Names;
            public Type[] FieldTypes;
            public string[] DataTypeNames;
            public List<object[]> Rows = new List<object[]>();
        }

        private readonly List<ResultSet> results = new List<ResultSet>();
        private readonly int recordsAffected;
        private int resultIndex;
        private int rowIndex = -1;
        private bool closed;

        /// <summary>
        /// Npgsql's reader fetches rows as Read is called, but this constructor reads everything
        /// before it returns. Every row of every result set is held in memory, Npgsql's reader is
        /// disposed, and RecordsAffected is taken only after the last result.
        /// </summary>
        internal TypedDataReader(DbDataReader inner, Type[] types)
        {
            using (inner)
            {
                do
                {
                    var result = new ResultSet
                    {
                        Names = new string[inner.FieldCount],
                        FieldTypes = new Type[inner.FieldCount],
                        DataTypeNames = new string[inner.FieldCount],
                    };
                    for (int i = 0; i < inner.FieldCount; i++)
                    {
                        result.Names[i] = inner.GetName(i);
                        result.DataTypeNames[i] = inner.GetDataTypeName(i);
                        result.FieldTypes[i] = (i < types.Length ? types[i] : null) ?? inner.GetFieldType(i);
                    }
                    while (inner.Read())
                    {
                        var row = new object[inner.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = Read(inner, i, i < types.Length ? types[i] : null);
                        result.Rows.Add(row);
                    }
                    results.Add(result);
                } while (inner.NextResult());
                recordsAffected = inner.RecordsAffected;
            }
        }

        private static object Read(DbDataReader inner, int ordinal, Type type)
        {
            var value = inner.GetValue(ordinal);
            if (value == DBNull.Value || type == null || type.IsInstanceOfType(value))
                return value;
            if (type == typeof(DateTimeOffset))
                return inner.GetFieldValue<DateTimeOffset>(ordinal);
            if (type == typeof(TimeSpan))
                return inner.GetFieldValue<TimeSpan>(ordinal);
            if (type == typeof(Guid))
                return value is string ? Guid.Parse((string)value) : value;
            if (type == typeof(byte[]) || type == typeof(string))
                return value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private ResultSet Current { get { return results[resultIndex]; } }

        public override object GetValue(int ordinal) { return Current.Rows[rowIndex][ordinal]; }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            Array.Copy(Current.Rows[rowIndex], values, count);
            return count;
        }

        public override Type GetFieldType(int ordinal) { return Current.FieldTypes[ordinal]; }
        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override Guid GetGuid(int ordinal) { return (Guid)GetValue(ordinal); }
        public override string GetString(int ordinal) { return (string)GetValue(ordinal); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var bytes = (byte[])GetValue(ordinal);
            if (buffer == null) return bytes.Length;
            int count = (int)Math.Max(0, Math.Min(length, bytes.Length - dataOffset));
            Array.Copy(bytes, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var chars = GetString(ordinal).ToCharArray();
            if (buffer == null) return chars.Length;
            int count = (int)Math.Max(0, Math.Min(length, chars.Length - dataOffset));
            Array.Copy(chars, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override string GetDataTypeName(int ordinal) { return Current.DataTypeNames[ordinal]; }
        public override string GetName(int ordinal) { return Current.Names[ordinal]; }
        /// <summary>
        /// Gives -1 for a name that is not in the current result, where Npgsql's reader throws
        /// IndexOutOfRangeException. The string indexer then fails on the row array instead.
        /// </summary>
        public override int GetOrdinal(string name) { return Array.IndexOf(Current.Names, name); }
        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) == DBNull.Value; }
        public override int FieldCount { get { return Current.Names.Length; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int RecordsAffected { get { return recordsAffected; } }
        public override bool HasRows { get { return Current.Rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int Depth { get { return 0; } }
        /// <summary>
        /// Always throws NotSupportedException, where Npgsql's reader builds a schema table of the
        /// result's columns.
        /// </summary>
        public override DataTable GetSchemaTable() { throw new NotSupportedException(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        /// <summary>
        /// Only sets the flag that IsClosed reports, since Npgsql's reader is already disposed by
        /// the constructor. Read and GetValue keep working on the buffered rows after Close, where
        /// a closed Npgsql reader throws.
        /// </summary>
        public override void Close() { closed = true; }

        public override bool NextResult()
        {
            if (resultIndex + 1 >= results.Count) return false;
            resultIndex++;
            rowIndex = -1;
            return true;
        }

        public override bool Read()
        {
            if (rowIndex + 1 >= Current.Rows.Count) return false;
            rowIndex++;
            return true;
        }
    }
}
