/*
 * Widens the required KbCategories.Name column from 20 to 50 characters; Down narrows it back,
 * which names longer than 20 characters would not fit.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class KbCategoryChangeLenghtForName : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.KbCategories", "Name", c => c.String(nullable: false, maxLength: 50));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.KbCategories", "Name", c => c.String(nullable: false, maxLength: 20));
        }
    }
}
