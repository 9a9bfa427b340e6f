// SQL Server's replacement here: remembers the texts that the provider itself wrote in PostgreSQL's
// dialect (queries, inserts/updates/deletes, migration statements), so that the T-SQL interceptor
// leaves them as they are and translates only the program's own T-SQL; and which statements belong to
// a migration.
using System.Collections.Concurrent;

namespace EntityFramework.Npgsql
{
    internal static class GeneratedSql
    {
        private static readonly ConcurrentDictionary<string, bool> texts = new ConcurrentDictionary<string, bool>();
        private static readonly ConcurrentDictionary<string, string> migrationTexts = new ConcurrentDictionary<string, string>();

        internal static string Mark(string sql)
        {
            texts[sql] = true;
            return sql;
        }

        /// <summary>A statement of the migration with this id (see TSqlInterceptor: one that meets a schema the
        /// first migrations' model snapshots would have built is passed over).</summary>
        internal static string MarkMigration(string sql, string migrationId)
        {
            migrationTexts[sql] = migrationId ?? "(unknown)";
            return sql;
        }

        internal static string MigrationOf(string sql)
        {
            string id;
            return sql != null && migrationTexts.TryGetValue(sql, out id) ? id : null;
        }

        internal static bool IsGenerated(string sql)
        {
            return sql != null && texts.ContainsKey(sql);
        }
    }
}
