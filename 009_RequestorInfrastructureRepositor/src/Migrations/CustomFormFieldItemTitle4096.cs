/*
 * Widens CustomFormFieldItems.Title from 256 to 4096 characters and keeps it non-null. Down
 * narrows it back to 256 with the same nullability, so the two stay exact reverses.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomFormFieldItemTitle4096 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.CustomFormFieldItems", "Title", c => c.String(nullable: false, maxLength: 4096));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.CustomFormFieldItems", "Title", c => c.String(nullable: false, maxLength: 256));
        }
    }
}
