/*
 * Adds a required MergedTicketHasBeenClosed flag to dbo.TicketMerges and drops it on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketMerge1 : DbMigration
    {
        public override void Up()
        {
            // The column is not nullable, so every merge row holds a true or false value.
            AddColumn("dbo.TicketMerges", "MergedTicketHasBeenClosed", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketMerges", "MergedTicketHasBeenClosed");
        }
    }
}
