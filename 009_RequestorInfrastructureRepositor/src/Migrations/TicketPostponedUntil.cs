/*
 * Adds an optional postponement time to tickets, with an index on it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketPostponedUntil : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Tickets", "PostponedUntilUtc", c => c.DateTime());
            CreateIndex("dbo.Tickets", "PostponedUntilUtc");
        }
        
        public override void Down()
        {
            // The index goes first because SQL Server will not drop a column an index still uses.
            DropIndex("dbo.Tickets", new[] { "PostponedUntilUtc" });
            DropColumn("dbo.Tickets", "PostponedUntilUtc");
        }
    }
}
