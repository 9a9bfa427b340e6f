/*
 * Configures Entity Framework code-first migrations for RequestorDBContext, with schema changes
 * applied only through explicit migrations and no seeding.
 */
using System.Data.Entity;
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<RequestorDBContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            // Zero removes the limit on how long each migration command may run.
            CommandTimeout = 0;
        }

        protected override void Seed(RequestorDBContext context)
        {
        }
    }
}
