/*
 * Adds a non-nullable Imported boolean to dbo.Tickets, so existing tickets read as false. Down
 * drops the column and its values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketImported : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Tickets", "Imported", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Tickets", "Imported");
        }
    }
}
