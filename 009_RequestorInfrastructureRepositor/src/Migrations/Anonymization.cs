namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Anonymization : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AspNetUsers", "Anonymized", c => c.Boolean(nullable: false));
            AddColumn("dbo.AspNetUsers", "AnonymizedUtc", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.AspNetUsers", "AnonymizedUtc");
            DropColumn("dbo.AspNetUsers", "Anonymized");
        }
    }
}
