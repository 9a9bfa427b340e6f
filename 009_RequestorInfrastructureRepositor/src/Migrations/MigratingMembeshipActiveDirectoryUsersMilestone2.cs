/*
 * Up re-links tickets, customer users and group memberships to AspNetUsers. It drops those indexes
 * and links, clears or deletes rows whose keys match no AspNetUsers Id, then adds the constraints
 * back. Ticket submitters and solvers are kept as rows and lose only the missing user. Customer
 * and group rows without a user are removed. Down restores the earlier constraints.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class MigratingMembeshipActiveDirectoryUsersMilestone2 : DbMigration
    {
        public override void Up()
        {
            // Dropping every existing index and foreign key first lets the statements below change
            // key values, and lets the links be created again from scratch.
            DropIndex("dbo.Tickets", new[] { "SubmitterKey" });
            DropIndex("dbo.Tickets", new[] { "SolverKey" });
            DropForeignKey("dbo.Tickets", "SubmitterKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.Tickets", "SolverKey", "dbo.AspNetUsers");
            DropIndex("dbo.CustomerUsers", new[] { "UserProviderKey" });
            DropForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.InternalGroupUsers", new[] { "UserProviderKey" });
            DropIndex("dbo.OperatorGroupUsers", new[] { "UserProviderKey" });
            DropForeignKey("dbo.InternalGroupUsers", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.OperatorGroupUsers", "UserProviderKey", "dbo.AspNetUsers");

            // For example, a ticket whose SubmitterKey matches no AspNetUsers Id keeps its row,
            // with SubmitterKey set to NULL. Keys that are already NULL are left untouched.
            Sql(@"UPDATE dbo.Tickets 
                SET dbo.Tickets.SubmitterKey = NULL
                FROM dbo.Tickets 
                WHERE dbo.Tickets.SubmitterKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");

            Sql(@"UPDATE dbo.Tickets 
                SET dbo.Tickets.SolverKey = NULL
                FROM dbo.Tickets 
                WHERE dbo.Tickets.SolverKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");

            // Customer rows whose UserProviderKey matches no user are deleted, not nulled, so they
            // cannot block the link added below.
            Sql(@"DELETE dbo.CustomerUsers FROM dbo.CustomerUsers 
                WHERE dbo.CustomerUsers.UserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");

            // Adding a foreign key checks the existing rows, so these calls must come after the
            // cleanup above. Ticket links use no cascade, which means a referenced user cannot be
            // deleted while tickets point to it.
            AddForeignKey("dbo.Tickets", "SolverKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.Tickets", "SubmitterKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers", "Id");
            CreateIndex("dbo.Tickets", "SubmitterKey");
            CreateIndex("dbo.Tickets", "SolverKey");

            // Orphaned memberships are deleted immediately before these groups' indexes and links
            // are created.
            Sql("DELETE FROM dbo.InternalGroupUsers WHERE UserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");
            Sql("DELETE FROM dbo.OperatorGroupUsers WHERE UserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");

            CreateIndex("dbo.InternalGroupUsers", "UserProviderKey");
            CreateIndex("dbo.OperatorGroupUsers", "UserProviderKey");
            // With cascade delete, removing an AspNetUsers row also removes that user's internal
            // and operator group memberships.
            AddForeignKey("dbo.InternalGroupUsers", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.OperatorGroupUsers", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }
        
        /// <summary>
        /// Only the constraints are undone: the indexes and links that Up dropped are put back as they were,
        /// the group links without cascade. Deleted rows and cleared keys are not brought back; a ticket
        /// without submitter gets the empty key, so the submitter link stays off.
        /// </summary>
        public override void Down()
        {
            // The cascading group links are dropped first, then the ticket indexes and links,
            // before the constraints are rebuilt below.
            DropForeignKey("dbo.OperatorGroupUsers", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.InternalGroupUsers", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.OperatorGroupUsers", new[] { "UserProviderKey" });
            DropIndex("dbo.InternalGroupUsers", new[] { "UserProviderKey" });
            DropIndex("dbo.Tickets", new[] { "SubmitterKey" });
            DropIndex("dbo.Tickets", new[] { "SolverKey" });
            DropForeignKey("dbo.Tickets", "SubmitterKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.Tickets", "SolverKey", "dbo.AspNetUsers");
            CreateIndex("dbo.CustomerUsers", "UserProviderKey");
            DropForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers");

            // This runs after the ticket indexes and links are dropped and before they are created
            // again.
            Sql(@"UPDATE[dbo].[Tickets]
                   SET[SubmitterKey] = '00000000-0000-0000-0000-000000000000'
                 WHERE SubmitterKey IS NULL");

            CreateIndex("dbo.Tickets", "SubmitterKey");
            CreateIndex("dbo.Tickets", "SolverKey");
            CreateIndex("dbo.InternalGroupUsers", "UserProviderKey");
            CreateIndex("dbo.OperatorGroupUsers", "UserProviderKey");
            AddForeignKey("dbo.Tickets", "SolverKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.InternalGroupUsers", "UserProviderKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.OperatorGroupUsers", "UserProviderKey", "dbo.AspNetUsers", "Id");
        }
    }
}
