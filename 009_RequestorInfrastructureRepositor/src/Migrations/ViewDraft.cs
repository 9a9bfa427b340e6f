/*
 * Adds a required boolean Draft column to the Views table; Down drops it along with any values
 * stored in it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ViewDraft : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Views", "Draft", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Views", "Draft");
        }
    }
}
