// Placeholder: the interceptor that translates the program's T-SQL for PostgreSQL is being written.
using System.Data.Entity.Infrastructure.Interception;

namespace EntityFramework.Npgsql
{
    public sealed class TSqlInterceptor : DbCommandInterceptor
    {
    }
}
