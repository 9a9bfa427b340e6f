/*
 * Creates the UserWebNotifications table of per-user notification rows, and drops it again on
 * rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class WebNotifications : DbMigration
    {
        public override void Up()
        {
            // Rows are keyed by user and NotificationResourceValue, so each user holds at most one
            // row per value. NotificationResourceId is outside the key and may repeat. Deleting a
            // UserDetails row cascades to that user's notifications.
            CreateTable(
                "dbo.UserWebNotifications",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        NotificationResourceValue = c.Int(nullable: false),
                        MarkedForDeletion = c.Boolean(nullable: false),
                        NotificationResourceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.NotificationResourceValue })
                .ForeignKey("dbo.UserDetails", t => t.UserProviderKey, cascadeDelete: true)
                .Index(t => t.UserProviderKey);
            
        }
        
        public override void Down()
        {
            // The foreign key is dropped before the index and the table it references.
            DropForeignKey("dbo.UserWebNotifications", "UserProviderKey", "dbo.UserDetails");
            DropIndex("dbo.UserWebNotifications", new[] { "UserProviderKey" });
            DropTable("dbo.UserWebNotifications");
        }
    }
}
