// SQL Server's replacement here (PostgreSQL through Npgsql): the EF6 provider services. Chosen by the
// connection string's providerName "Npgsql" and registered by configuration (entityFramework/providers
// and system.data/DbProviderFactories); the program's code doesn't name it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.Migrations.Sql;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace EntityFramework.Npgsql
{
    public sealed class NpgsqlProviderServices : DbProviderServices
    {
        public const string ProviderInvariantName = "Npgsql";

        public static readonly NpgsqlProviderServices Instance = new NpgsqlProviderServices();

        private NpgsqlProviderServices()
        {
            AddDependencyResolver(new SingletonDependencyResolver<Func<MigrationSqlGenerator>>(() => new NpgsqlMigrationSqlGenerator(), ProviderInvariantName));
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            var parameters = new List<NpgsqlParameter>();
            string sql;
            if (commandTree is DbQueryCommandTree)
            {
                sql = SqlGenerator.GenerateQuery((DbQueryCommandTree)commandTree);
            }
            else if (commandTree is DbModificationCommandTree)
            {
                sql = DmlSqlGenerator.GenerateSql((DbModificationCommandTree)commandTree, parameters);
            }
            else
            {
                // Function command trees are rejected here, while Npgsql's EF6 provider builds
                // commands for them as well as for queries and modifications.
                throw new NotSupportedException("The PostgreSQL provider runs no stored procedures (" + commandTree.GetType().Name + ").");
            }
            command.CommandText = GeneratedSql.Mark(sql);
            foreach (var parameter in commandTree.Parameters)
            {
                var npgsqlParameter = new NpgsqlParameter { ParameterName = parameter.Key };
                SetType(npgsqlParameter, parameter.Value);
                command.Parameters.Add(npgsqlParameter);
            }
            foreach (var parameter in parameters)
                command.Parameters.Add(parameter);
            return new NpgsqlCommandDefinition(command, ResultTypes(commandTree));
        }

        /// <summary>The CLR types EF reads each result column as, in column order.</summary>
        private static Type[] ResultTypes(DbCommandTree commandTree)
        {
            TypeUsage resultType = null;
            if (commandTree is DbQueryCommandTree)
                resultType = ((DbQueryCommandTree)commandTree).Query.ResultType;
            else if (commandTree is DbInsertCommandTree && ((DbInsertCommandTree)commandTree).Returning != null)
                resultType = ((DbInsertCommandTree)commandTree).Returning.ResultType;
            else if (commandTree is DbUpdateCommandTree && ((DbUpdateCommandTree)commandTree).Returning != null)
                resultType = ((DbUpdateCommandTree)commandTree).Returning.ResultType;
            if (resultType == null)
                return null;
            var collection = resultType.EdmType as CollectionType;
            var row = (collection != null ? collection.TypeUsage.EdmType : resultType.EdmType) as RowType;
            if (row == null)
                return null;
            return row.Properties.Select(p => p.TypeUsage.EdmType is PrimitiveType ? ((PrimitiveType)p.TypeUsage.EdmType).ClrEquivalentType : null).ToArray();
        }

        /// <summary>Gives a parameter the PostgreSQL type of its EDM type (so that nulls are typed too).</summary>
        internal static void SetType(NpgsqlParameter parameter, TypeUsage type)
        {
            var primitive = type.EdmType is EnumType ? ((EnumType)type.EdmType).UnderlyingType : type.EdmType as PrimitiveType;
            if (primitive == null)
                return;
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: parameter.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: parameter.NpgsqlDbType = NpgsqlDbType.Smallint; break;
                case PrimitiveTypeKind.Int32: parameter.NpgsqlDbType = NpgsqlDbType.Integer; break;
                case PrimitiveTypeKind.Int64: parameter.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case PrimitiveTypeKind.Single: parameter.NpgsqlDbType = NpgsqlDbType.Real; break;
                case PrimitiveTypeKind.Double: parameter.NpgsqlDbType = NpgsqlDbType.Double; break;
                case PrimitiveTypeKind.Decimal: parameter.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case PrimitiveTypeKind.String: parameter.NpgsqlDbType = NpgsqlDbType.Text; break;
                case PrimitiveTypeKind.Binary: parameter.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                case PrimitiveTypeKind.Guid: parameter.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case PrimitiveTypeKind.DateTime: parameter.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                case PrimitiveTypeKind.DateTimeOffset: parameter.NpgsqlDbType = NpgsqlDbType.TimestampTz; break;
                case PrimitiveTypeKind.Time: parameter.NpgsqlDbType = NpgsqlDbType.Time; break;
            }
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            parameter.Value = ToStoreValue(value);
        }

        /// <summary>Values in the form Npgsql writes for their column types (enums as their numbers, Byte as smallint, DateTimeOffset in UTC).</summary>
        internal static object ToStoreValue(object value)
        {
            if (value is Enum) value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            if (value is byte) return (short)(byte)value;
            if (value is sbyte) return (short)(sbyte)value;
            if (value is DateTimeOffset) return ((DateTimeOffset)value).UtcDateTime;
            return value ?? DBNull.Value;
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Gives the fixed token without opening the connection, while Npgsql's EF6 provider
            // opens it and returns the server version as the token.
            return NpgsqlProviderManifest.Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            // manifestToken is ignored and every call gets a new manifest of the same content,
            // while Npgsql's EF6 provider passes the token to the manifest so that the server
            // version can change its behaviour.
            return new NpgsqlProviderManifest();
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var builder = new NpgsqlConnectionStringBuilder(connection.ConnectionString);
            using (var server = ServerConnection(builder))
            using (var command = server.CreateCommand())
            {
                command.CommandText = "SELECT 1 FROM pg_database WHERE datname = @name";
                command.Parameters.AddWithValue("name", builder.Database);
                return command.ExecuteScalar() != null;
            }
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var builder = new NpgsqlConnectionStringBuilder(connection.ConnectionString);
            using (var server = ServerConnection(builder))
            using (var command = server.CreateCommand())
            {
                command.CommandText = "CREATE DATABASE " + QuoteIdentifier(builder.Database) + " ENCODING 'UTF8'";
                command.ExecuteNonQuery();
            }
            // Tables are created by the migrations (storeItemCollection is EF's empty model for them).
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var builder = new NpgsqlConnectionStringBuilder(connection.ConnectionString);
            NpgsqlConnection.ClearAllPools();
            using (var server = ServerConnection(builder))
            using (var command = server.CreateCommand())
            {
                command.CommandText = "DROP DATABASE IF EXISTS " + QuoteIdentifier(builder.Database);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>A connection to the server's maintenance database with the same sign-in.</summary>
        private static NpgsqlConnection ServerConnection(NpgsqlConnectionStringBuilder builder)
        {
            var server = new NpgsqlConnectionStringBuilder(builder.ConnectionString) { Database = "postgres", Pooling = false };
            var connection = new NpgsqlConnection(server.ConnectionString);
            connection.Open();
            return connection;
        }

        internal static string QuoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
