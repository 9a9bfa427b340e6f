namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class AddCategoryDateTime : DbMigration
    {
        public override void Up()
        {
            this.AddColumn("dbo.KbCategories", "LastUpdatedAtUTC", c => c.DateTime(nullable: false));
            this.AddColumn("dbo.KbCategories", "CreatedUTC", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            this.DropColumn("dbo.KbCategories", "CreatedUTC");
            this.DropColumn("dbo.KbCategories", "LastUpdatedAtUTC");
        }
    }
}
