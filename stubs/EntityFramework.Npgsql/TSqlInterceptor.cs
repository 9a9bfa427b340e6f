// SQL Server's replacement here (PostgreSQL through Npgsql): the command interceptor that translates
// the program's T-SQL (every command text the provider didn't write itself, see GeneratedSql) before
// it runs. Registered by configuration (entityFramework/interceptors). The names and column types it
// translates against are read from the database's catalog and kept until a statement changes the schema.
using System.Collections.Concurrent;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace EntityFramework.Npgsql
{
    public sealed class TSqlInterceptor : DbCommandInterceptor
    {
        private static readonly ConcurrentDictionary<string, TSqlTranslator.Catalog> catalogs = new ConcurrentDictionary<string, TSqlTranslator.Catalog>();

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            Translate(command);
        }

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            Translate(command);
        }

        public override void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            Translate(command);
        }

        internal static void Translate(DbCommand command)
        {
            var sql = command.CommandText;
            if (string.IsNullOrWhiteSpace(sql) || command.Connection == null || !(command.Connection is global::Npgsql.NpgsqlConnection))
                return;
            var key = command.Connection.ConnectionString;
            if (GeneratedSql.IsGenerated(sql))
            {
                if (ChangesSchema(sql))
                    catalogs.TryRemove(key, out _);
                return;
            }
            var reason = TSqlTranslator.NeedsInterpreter(sql);
            if (reason != null)
            {
                // Nothing here can run it: the command runs as written (and fails where it is T-SQL only).
                Trace.TraceWarning("T-SQL that PostgreSQL can't run (" + reason + "): " + sql.Trim().Split('\n')[0]);
                return;
            }
            var catalog = catalogs.GetOrAdd(key, _ => TSqlTranslator.Catalog.Load(command.Connection, command.Transaction));
            var parameters = command.Parameters.Cast<DbParameter>().Select(p => p.ParameterName.TrimStart('@')).ToList();
            var translated = TSqlTranslator.Translate(sql, catalog, parameters);
            command.CommandText = GeneratedSql.Mark(translated);
            if (ChangesSchema(translated))
                catalogs.TryRemove(key, out _);
        }

        private static bool ChangesSchema(string sql)
        {
            return Regex.IsMatch(sql, @"\b(CREATE|ALTER|DROP|RENAME)\b", RegexOptions.IgnoreCase);
        }
    }
}
