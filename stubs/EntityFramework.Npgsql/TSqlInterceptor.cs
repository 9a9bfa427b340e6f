// SQL Server's replacement here (PostgreSQL through Npgsql): the command interceptor that translates
// the program's T-SQL (every command text the provider didn't write itself, see GeneratedSql) before
// it runs. Registered by configuration (entityFramework/interceptors). The names and column types it
// translates against are read from the database's catalog and kept until a statement changes the schema.
using System;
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
        private static readonly ConcurrentDictionary<string, string> translations = new ConcurrentDictionary<string, string>();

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
                    Forget(key);
                return;
            }
            string known;
            if (translations.TryGetValue(key + "\n" + sql, out known))
            {
                command.CommandText = known;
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
            string translated;
            try
            {
                translated = TSqlTranslator.Translate(sql, catalog, parameters);
            }
            catch (Exception e)
            {
                // A shape the translator doesn't know: the command runs as written.
                Trace.TraceWarning("T-SQL the translator can't read (" + e.Message + "): " + sql.Trim().Split('\n')[0]);
                return;
            }
            command.CommandText = GeneratedSql.Mark(translated);
            if (ChangesSchema(translated))
                Forget(key);
            else
                translations[key + "\n" + sql] = translated;
        }

        /// <summary>The schema changed: the catalog and the translations made against it are read again.</summary>
        private static void Forget(string key)
        {
            catalogs.TryRemove(key, out _);
            foreach (var text in translations.Keys.Where(k => k.StartsWith(key + "\n")).ToList())
                translations.TryRemove(text, out _);
        }

        private static bool ChangesSchema(string sql)
        {
            return Regex.IsMatch(sql, @"\b(CREATE|ALTER|DROP|RENAME)\b", RegexOptions.IgnoreCase);
        }
    }
}
