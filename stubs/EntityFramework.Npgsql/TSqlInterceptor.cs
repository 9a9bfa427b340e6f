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

        /// <summary>
        /// What a migration statement meets where it expects the schema that the first migrations' model
        /// snapshots (their Source, not in the first commit) would have built: a table or column that isn't
        /// there yet, or one that is there already.
        /// </summary>
        private static readonly string[] schemaStates = { "42P01", "42703", "42P07", "42701", "42704", "42710", "42P16", "42830", "2BP01", "42804" };

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            var migrationId = GeneratedSql.MigrationOf(command.CommandText);
            Translate(command);
            if (migrationId != null && command.Transaction != null)
            {
                // A savepoint, so that a statement passed over leaves the migration's transaction usable.
                interceptionContext.UserState = migrationId;
                Run(command, "SAVEPOINT requestor_migration_statement");
            }
        }

        public override void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            var migrationId = interceptionContext.UserState as string;
            if (migrationId == null)
                return;
            var error = interceptionContext.Exception as global::Npgsql.PostgresException;
            if (error != null && schemaStates.Contains(error.SqlState))
            {
                Run(command, "ROLLBACK TO SAVEPOINT requestor_migration_statement");
                Trace.TraceWarning("Migration " + migrationId + ": statement passed over on PostgreSQL (" + error.MessageText + "): " + command.CommandText.Trim().Split('\n')[0]);
                interceptionContext.Exception = null;
                interceptionContext.Result = 0;
            }
            else if (interceptionContext.Exception == null)
            {
                Run(command, "RELEASE SAVEPOINT requestor_migration_statement");
            }
        }

        private static void Run(DbCommand command, string sql)
        {
            using (var savepoint = command.Connection.CreateCommand())
            {
                savepoint.Transaction = command.Transaction;
                savepoint.CommandText = GeneratedSql.Mark(sql);
                savepoint.ExecuteNonQuery();
            }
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
            if (string.IsNullOrWhiteSpace(sql) || command.Connection == null || !(command.Connection is StoreConnection || command.Connection is global::Npgsql.NpgsqlConnection))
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
                var procedure = TSqlTranslator.CalledProcedure(sql);
                if (procedure != null)
                    translated += TSqlTranslator.ResultColumns(command, procedure);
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
