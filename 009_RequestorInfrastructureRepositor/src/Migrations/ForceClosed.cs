/*
 * Adds a non-nullable ForceClosed boolean to dbo.Tickets, with existing tickets defaulting to
 * false. Down drops the column and its values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ForceClosed : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Tickets", "ForceClosed", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Tickets", "ForceClosed");
        }
    }
}
