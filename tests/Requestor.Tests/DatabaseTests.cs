/*
 * Integration tests against a real PostgreSQL database, reached through Npgsql and Entity
 * Framework migrations. The MigratedDatabase fixture drops the configured database and lets the
 * context's initializer rebuild it. xUnit builds that fixture once for the "database" collection,
 * so every class in the collection shares one migrated database and none of them run in parallel.
 * The tests check that all migrations are applied and the model matches the schema. They also move
 * a separate database up and down across chosen migrations and inspect its constraints, columns
 * and indexes through the PostgreSQL catalogs, and save and read entities through repositories
 * resolved from IoCWorker.
 */
using System;
using System.Collections;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.Entity.SqlServer;
using System.Linq;
using Npgsql;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Application.Interfaces;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// An empty database on the PostgreSQL that .ci/postgres starts (the tests' App.config), brought to
    /// the latest version by the program's own context and initializer.
    /// </summary>
    public class MigratedDatabase
    {
        /// <summary>
        /// Connects to the server's "postgres" maintenance database, because a database cannot be
        /// dropped while you are connected to it. It drops the target, then runs the context's
        /// initializer on a database that no longer exists, so every test run starts from an empty
        /// database.
        /// </summary>
        public MigratedDatabase()
        {
            var connectionString = new NpgsqlConnectionStringBuilder(System.Configuration.ConfigurationManager.ConnectionStrings["Requestor.Infrastructure.Repository.EF.RequestorDBContext"].ConnectionString);
            // Pooling = false makes disposing this connection close it on the server instead of
            // parking it in the pool.
            using (var server = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(connectionString.ConnectionString) { Database = "postgres", Pooling = false }.ConnectionString))
            {
                server.Open();
                // The double quotes keep the database name's case in PostgreSQL, and IF EXISTS
                // lets the very first run pass on a server without the database.
                using (var drop = new NpgsqlCommand("DROP DATABASE IF EXISTS \"" + connectionString.Database + "\"", server))
                    drop.ExecuteNonQuery();
            }
            // Initialize(false) runs the initializer configured for RequestorDBContext here,
            // before any test touches the context.
            using (var context = new RequestorDBContext())
                context.Database.Initialize(false);
        }
    }

    /// <summary>
    /// Every class marked [Collection("database")] receives this same MigratedDatabase instance,
    /// which is built before the first of them runs.
    /// </summary>
    [CollectionDefinition("database")]
    public class DatabaseCollection : ICollectionFixture<MigratedDatabase> { }

    [Collection("database")]
    public class DatabaseTests
    {
        /// <summary>
        /// Builds a migrator over the migrations compiled into the infrastructure assembly.
        /// ContextKey must match the key stored in the migrations history rows; otherwise EF treats
        /// the stored rows as another context's and reports every local migration as pending.
        /// </summary>
        private static DbMigrator Migrator()
        {
            return new DbMigrator(new DbMigrationsConfiguration<RequestorDBContext>
            {
                MigrationsAssembly = typeof(RequestorDBContext).Assembly,
                MigrationsNamespace = "Requestor.Infrastructure.Repository.EF.Migrations",
                ContextKey = "Requestor.Infrastructure.Repository.EF.Migrations.Configuration",
            });
        }

        [Fact]
        public void Migrations_AllAppliedAndModelUpToDate()
        {
            var migrator = Migrator();
            // Every migration compiled into the assembly must already have been applied by the
            // fixture's initializer.
            Assert.Empty(migrator.GetPendingMigrations());
            // Beside them, the automatic migration that the first migration's Source makes EF run on an empty database.
            Assert.Equal(migrator.GetLocalMigrations().OrderBy(m => m), migrator.GetDatabaseMigrations().Where(m => !m.EndsWith("_AutomaticMigration")).OrderBy(m => m));
            // With true, CompatibleWithModel throws instead of returning false when the database
            // holds no model metadata, so this also requires the history table to carry a model
            // snapshot.
            using (var context = new RequestorDBContext())
                Assert.True(context.Database.CompatibleWithModel(true));
        }

        [Fact]
        public void Migrations_RollBackPastEmailNotificationLanguageServiceAndAddServiceLayout()
        {
            // A database of its own, brought up to EmailNotificationLanguage_Service and rolled back to before AddServiceLayout; then up to TicketAccessRightsFinal and back.
            var connectionString = new NpgsqlConnectionStringBuilder(System.Configuration.ConfigurationManager.ConnectionStrings["Requestor.Infrastructure.Repository.EF.RequestorDBContext"].ConnectionString);
            // A separate database name keeps the rollbacks away from the shared fixture database
            // that the other tests use.
            connectionString.Database += "_rollback";
            using (var server = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(connectionString.ConnectionString) { Database = "postgres", Pooling = false }.ConnectionString))
            {
                server.Open();
                using (var drop = new NpgsqlCommand("DROP DATABASE IF EXISTS \"" + connectionString.Database + "\"", server))
                    drop.ExecuteNonQuery();
            }
            // Same settings as Migrator(), plus TargetDatabase, which points the migrator at the
            // rollback database through the Npgsql provider instead of the App.config connection.
            var migrator = new DbMigrator(new DbMigrationsConfiguration<RequestorDBContext>
            {
                MigrationsAssembly = typeof(RequestorDBContext).Assembly,
                MigrationsNamespace = "Requestor.Infrastructure.Repository.EF.Migrations",
                ContextKey = "Requestor.Infrastructure.Repository.EF.Migrations.Configuration",
                TargetDatabase = new System.Data.Entity.Infrastructure.DbConnectionInfo(connectionString.ConnectionString, "Npgsql"),
            });
            // Update with a target name applies every migration up to and including that one,
            // creating the empty database first.
            migrator.Update("201506021052129_EmailNotificationLanguage_Service");
            // Returns all constraint definitions of a table joined with "; ", or null when the
            // table has none, because string_agg over no rows yields NULL. The ::regclass cast
            // resolves a quoted, schema-qualified name such as dbo."Services".
            Func<string, string> constraints = table =>
            {
                using (var connection = new NpgsqlConnection(connectionString.ConnectionString))
                using (var query = new NpgsqlCommand("SELECT string_agg(pg_get_constraintdef(oid), '; ') FROM pg_constraint WHERE conrelid = @table::regclass", connection))
                {
                    connection.Open();
                    query.Parameters.AddWithValue("table", table);
                    return query.ExecuteScalar() as string;
                }
            };

            // Each rollback gives the tables back their keys of before.
            migrator.Update("201505281049132_MobileDeviceGeneralNotificationTypes");
            // MobileDeviceGeneralNotificationTypes precedes EmailNotificationLanguage_Service, so
            // after this down step the earlier composite primary key must be back.
            Assert.Contains("PRIMARY KEY (\"NotificationResourceValue\", \"LanguageValue\")", constraints("dbo.\"EmailNotificationLanguages\""));
            migrator.Update("201412081453090_TicketSchedulerUpdate1");
            // Migration ids begin with a timestamp, so the ordinal maximum is the latest applied
            // one; this confirms the down step stopped exactly at its target.
            Assert.Equal("201412081453090_TicketSchedulerUpdate1", migrator.GetDatabaseMigrations().Max());
            // At this point the CustomFormServices table must again reference Services with
            // cascading delete.
            Assert.Contains("FOREIGN KEY (\"ServiceId\") REFERENCES dbo.\"Services\"(\"Id\") ON DELETE CASCADE", constraints("dbo.\"CustomFormServices\""));
            migrator.Update("201404011148475_TicketFilters");
            // Further back, at TicketFilters, the customer-service join table must have its
            // composite key again.
            Assert.Contains("PRIMARY KEY (\"Customer_Id\", \"Service_Id\")", constraints("dbo.\"CustomerServices\""));

            // Rolling TicketAccessRightsFinal back gives TicketAccessRights the columns and user index it had before.
            migrator.Update("201609020852049_TicketAccessRightsFinal");
            // Going up to TicketAccessRightsFinal and straight down to the migration before it
            // runs only that migration's Down step.
            migrator.Update("201608231446060_ServiceMailboxPrepareReplyAllRecipients");
            // Produces one string: the columns sorted by name with their types, then the table's
            // index definitions. In PostgreSQL, || with NULL gives NULL, so a table without
            // indexes would make the whole result null.
            using (var connection = new NpgsqlConnection(connectionString.ConnectionString))
            using (var query = new NpgsqlCommand("SELECT (SELECT string_agg(column_name || ' ' || data_type, '; ' ORDER BY column_name) FROM information_schema.columns WHERE table_schema = 'dbo' AND table_name = 'TicketAccessRights') || '; ' || (SELECT string_agg(indexdef, '; ') FROM pg_indexes WHERE schemaname = 'dbo' AND tablename = 'TicketAccessRights')", connection))
            {
                connection.Open();
                var schema = (string)query.ExecuteScalar();
                // Columns come sorted alphabetically, so StartsWith pins the first four columns
                // and their types in front of the rest.
                Assert.StartsWith("Access integer; BaseTicketSet boolean; TicketId integer; UserProviderKey character varying;", schema);
                // One index definition must list UserProviderKey as its only column.
                Assert.Contains("(\"UserProviderKey\")", schema);
            }

            // Rolling MigratingMembeshipActiveDirectoryUsersMilestone2 back puts back the ticket user indexes it dropped.
            migrator.Update("201805090755264_MigratingMembeshipActiveDirectoryUsersMilestone2");
            migrator.Update("201804131436070_CallDashboardPanels");
            // count(*) is a PostgreSQL bigint and arrives as a long, hence 2L. Each LIKE matches
            // an index whose column list ends with exactly that single column.
            using (var connection = new NpgsqlConnection(connectionString.ConnectionString))
            using (var query = new NpgsqlCommand("SELECT count(*) FROM pg_indexes WHERE schemaname = 'dbo' AND tablename = 'Tickets' AND (indexdef LIKE '%(\"SubmitterKey\")' OR indexdef LIKE '%(\"SolverKey\")')", connection))
            {
                connection.Open();
                Assert.Equal(2L, query.ExecuteScalar());
            }
        }

        [Fact]
        public void TicketRepository_SavesATicketAndReadsItBack()
        {
            var tickets = IoCWorker.Resolve<ITicketRepository>();
            var ticket = new Ticket { Subject = "Printer on fire", TicketType = TicketTypeEnum.Incident, CreatedUTC = new DateTime(2026, 3, 4, 5, 6, 7) };
            // Insert only stages the ticket; the Id check after SaveChanges shows that the
            // database assigned the key.
            tickets.Insert(ticket);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            Assert.True(ticket.Id > 0);
            // Dropping the thread's context makes the read below go to the database instead of
            // returning the instance that is already tracked.
            DbContextManager.RemoveCurrentThreadDbContext();

            var read = IoCWorker.Resolve<ITicketRepository>().Get(ticket.Id);
            Assert.Equal("Printer on fire", read.Subject);
            Assert.Equal(TicketTypeEnum.Incident, read.TicketType);
            // The stored time must come back unchanged, with no time zone shift added by the
            // provider.
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), read.CreatedUTC);

            // SqlFunctions.DateAdd (namespace SqlServer), as the dashboards shift CreatedUTC into local time.
            var shifted = IoCWorker.Resolve<ITicketRepository>().Query().Where(t => t.Id == ticket.Id)
                .Select(t => SqlFunctions.DateAdd("second", 3600, t.CreatedUTC)).Single();
            // 3600 seconds is one hour, so only the hour moves forward by one and the rest of the
            // value stays as stored.
            Assert.Equal(new DateTime(2026, 3, 4, 6, 6, 7), shifted);
            // Leaves no context behind on the thread for the next test in the collection.
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void TicketCounterRepository_RawSqlGivesEachTypeItsNextNumber()
        {
            var counters = IoCWorker.Resolve<ITicketCounterRepository>();
            int first = counters.GetNewCounter(TicketTypeEnum.Problem);
            // Two consecutive calls for the same type must differ by exactly one, whatever
            // starting value earlier tests left in the shared database.
            Assert.Equal(first + 1, counters.GetNewCounter(TicketTypeEnum.Problem));
            Assert.True(counters.WasThereAnyTicket());
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void EveryEntitySet_CanBeQueried()
        {
            using (var context = new RequestorDBContext())
            {
                // Reflection finds every DbSet<T> property of the context, so a set added to the
                // context is covered without touching this test.
                foreach (var property in typeof(RequestorDBContext).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
                {
                    var set = (IEnumerable)property.GetValue(context);
                    // Starting the enumeration sends the set's query, and break stops after the
                    // first row. An empty table still runs the query, so a mapped table or column
                    // missing from the database fails here.
                    foreach (var row in set) break;
                }
            }
        }
    }
}
