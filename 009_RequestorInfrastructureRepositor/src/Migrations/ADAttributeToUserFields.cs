namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ADAttributeToUserFields : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UserFields", "Domain", c => c.String());
            AddColumn("dbo.UserFields", "ADProperty", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.UserFields", "ADProperty");
            DropColumn("dbo.UserFields", "Domain");
        }
    }
}
