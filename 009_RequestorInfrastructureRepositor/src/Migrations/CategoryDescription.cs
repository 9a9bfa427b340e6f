namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class CategoryDescription : DbMigration
    {
        public override void Up()
        {
            this.AddColumn("dbo.KbCategories", "Description", c => c.String());
        }
        
        public override void Down()
        {
            this.DropColumn("dbo.KbCategories", "Description");
        }
    }
}
