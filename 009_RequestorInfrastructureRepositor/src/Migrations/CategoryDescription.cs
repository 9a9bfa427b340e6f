namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.1-30610")]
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
