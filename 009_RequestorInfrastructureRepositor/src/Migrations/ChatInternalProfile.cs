/*
 * Adds two non-null internal-chat columns to the ChatProfiles table, and drops them again on
 * rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChatInternalProfile : DbMigration
    {
        public override void Up()
        {
            // The defaults of false and 0 give every existing profile row a value, which a
            // non-null column requires.
            AddColumn("dbo.ChatProfiles", "IsInternal", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ChatProfiles", "InternalAvailability", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatProfiles", "InternalAvailability");
            DropColumn("dbo.ChatProfiles", "IsInternal");
        }
    }
}
