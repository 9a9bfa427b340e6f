// SQL Server's replacement here: the provider factory registered under "Npgsql" (system.data/DbProviderFactories)
// and its connection over Npgsql's. Its commands take the parameters of any provider, as SQL Server's code hands
// them over (SqlParameter), and pass them on to Npgsql as NpgsqlParameters: EF adds a command's parameters before
// any interceptor sees it, and Npgsql's connection, command and parameter collection are sealed.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace EntityFramework.Npgsql
{
    /// <summary>
    /// CreateDataAdapter and CreateCommandBuilder are not overridden, so they give
    /// DbProviderFactory's null, where Npgsql's own factory gives an NpgsqlDataAdapter and an
    /// NpgsqlCommandBuilder.
    /// </summary>
    public sealed class StoreFactory : DbProviderFactory
    {
        public static readonly StoreFactory Instance = new StoreFactory();

        public override DbConnection CreateConnection() { return new StoreConnection(new NpgsqlConnection()); }
        public override DbCommand CreateCommand() { return new TypedCommand(new NpgsqlCommand(), null); }
        public override DbParameter CreateParameter() { return new NpgsqlParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new NpgsqlConnectionStringBuilder(); }
    }

    internal sealed class StoreConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner;

        internal StoreConnection(NpgsqlConnection inner)
        {
            Inner = inner;
            inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override int ConnectionTimeout { get { return Inner.ConnectionTimeout; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        protected override DbProviderFactory DbProviderFactory { get { return StoreFactory.Instance; } }

        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void EnlistTransaction(System.Transactions.Transaction transaction) { Inner.EnlistTransaction(transaction); }
        /// <summary>
        /// The transaction is the inner connection's, so its Connection is the NpgsqlConnection and
        /// not this wrapper that began it.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new TypedCommand(Inner.CreateCommand(), null) { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Npgsql's parameter collection, taking any provider's parameters as NpgsqlParameters.</summary>
    internal sealed class StoreParameters : DbParameterCollection
    {
        private readonly NpgsqlParameterCollection inner;

        internal StoreParameters(NpgsqlParameterCollection inner)
        {
            this.inner = inner;
        }

        private static NpgsqlParameter Npgsql(object value)
        {
            var parameter = value as DbParameter;
            if (parameter == null || parameter is NpgsqlParameter)
                return (NpgsqlParameter)value;
            // A parameter of another provider is copied into a new NpgsqlParameter: only name,
            // type, value, direction, nullability and size go over, so its Precision, Scale and
            // SourceColumn are not carried over.
            return new NpgsqlParameter(parameter.ParameterName, parameter.DbType)
            {
                Value = NpgsqlProviderServices.ToStoreValue(parameter.Value),
                Direction = parameter.Direction,
                IsNullable = parameter.IsNullable,
                Size = parameter.Size,
            };
        }

        public override int Count { get { return inner.Count; } }
        public override object SyncRoot { get { return ((ICollection)inner).SyncRoot; } }
        public override int Add(object value) { return inner.Add((object)Npgsql(value)); }
        public override void AddRange(Array values) { foreach (var value in values) Add(value); }
        public override void Clear() { inner.Clear(); }
        public override bool Contains(object value) { return inner.Contains(value); }
        public override bool Contains(string value) { return inner.Contains(value); }
        public override void CopyTo(Array array, int index) { inner.CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
        public override int IndexOf(object value) { return inner.IndexOf(value); }
        public override int IndexOf(string parameterName) { return inner.IndexOf(parameterName); }
        public override void Insert(int index, object value) { inner.Insert(index, Npgsql(value)); }
        public override void Remove(object value) { inner.Remove(value); }
        public override void RemoveAt(int index) { inner.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { inner.RemoveAt(parameterName); }
        protected override DbParameter GetParameter(int index) { return inner[index]; }
        protected override DbParameter GetParameter(string parameterName) { return inner[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { inner[index] = Npgsql(value); }
        protected override void SetParameter(string parameterName, DbParameter value) { inner[parameterName] = Npgsql(value); }
    }
}
