/*
 * Adds a nullable datetime2 column LastPasswordChangedIssueDateUtc to AspNetUsers, so existing
 * users start with NULL. Down drops the column along with any stored values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PasswordChangedIssueDateUtc : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AspNetUsers", "LastPasswordChangedIssueDateUtc", c => c.DateTime(precision: 7, storeType: "datetime2"));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AspNetUsers", "LastPasswordChangedIssueDateUtc");
        }
    }
}
