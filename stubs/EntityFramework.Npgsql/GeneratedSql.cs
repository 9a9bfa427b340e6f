// SQL Server's replacement here: remembers the texts that the provider itself wrote in PostgreSQL's
// dialect (queries, inserts/updates/deletes, migration statements), so that the T-SQL interceptor
// leaves them as they are and translates only the program's own T-SQL.
using System.Collections.Concurrent;

namespace EntityFramework.Npgsql
{
    internal static class GeneratedSql
    {
        private static readonly ConcurrentDictionary<string, bool> texts = new ConcurrentDictionary<string, bool>();

        internal static string Mark(string sql)
        {
            texts[sql] = true;
            return sql;
        }

        internal static bool IsGenerated(string sql)
        {
            return sql != null && texts.ContainsKey(sql);
        }
    }
}
