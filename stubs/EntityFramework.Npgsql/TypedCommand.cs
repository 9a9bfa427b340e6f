// SQL Server's replacement here: a command over an NpgsqlCommand whose readers give each result
// column as the CLR type EF expects of it (PostgreSQL has no one-byte integer, and Npgsql reads
// timestamptz as DateTime).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace EntityFramework.Npgsql
{
    internal sealed class TypedCommand : DbCommand
    {
        private readonly NpgsqlCommand inner;
        private readonly Type[] resultTypes;

        internal TypedCommand(NpgsqlCommand inner, Type[] resultTypes)
        {
            this.inner = inner;
            this.resultTypes = resultTypes;
        }

        public override string CommandText { get { return inner.CommandText; } set { inner.CommandText = value; } }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get { return false; } set { } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return inner.Connection; } set { inner.Connection = (NpgsqlConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (NpgsqlTransaction)value; } }

        public override void Cancel() { inner.Cancel(); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new TypedDataReader(inner.ExecuteReader(behavior), resultTypes);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    internal sealed class TypedDataReader : DbDataReader
    {
        private readonly DbDataReader inner;
        private readonly Type[] types;

        internal TypedDataReader(DbDataReader inner, Type[] types)
        {
            this.inner = inner;
            this.types = types;
        }

        private Type Expected(int ordinal)
        {
            return ordinal < types.Length ? types[ordinal] : null;
        }

        public override object GetValue(int ordinal)
        {
            var value = inner.GetValue(ordinal);
            var type = Expected(ordinal);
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
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override Type GetFieldType(int ordinal) { return Expected(ordinal) ?? inner.GetFieldType(ordinal); }
        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(inner.GetValue(ordinal)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(inner.GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(inner.GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(inner.GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(inner.GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(inner.GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(inner.GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override string GetString(int ordinal) { return inner.GetString(ordinal); }
        public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int Depth { get { return inner.Depth; } }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override void Close() { inner.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
