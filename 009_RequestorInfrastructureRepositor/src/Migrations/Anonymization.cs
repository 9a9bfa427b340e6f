namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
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
