/*
 * Adds two nullable columns to dbo.UserDetails that record who created each row and when, and Down
 * removes them.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UserDetailAddCreated : DbMigration
    {
        public override void Up()
        {
            // The column is stored as non-Unicode text of at most 184 characters, and existing
            // rows get null because it is not required.
            AddColumn("dbo.UserDetails", "CreatedByUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.UserDetails", "CreatedDateUtc", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.UserDetails", "CreatedDateUtc");
            DropColumn("dbo.UserDetails", "CreatedByUserProviderKey");
        }
    }
}
