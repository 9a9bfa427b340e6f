namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ActiveDirectoryUserAttributes : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UserDetails", "PhotoHash", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.UserDetails", "PhotoHash");
        }
    }
}
