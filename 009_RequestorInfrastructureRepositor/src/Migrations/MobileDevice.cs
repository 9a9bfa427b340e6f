/*
 * Entity Framework migration that adds a table of mobile devices, a table of their
 * push-notification tokens linked to it, and an index on ServiceMailboxEvents.CreatedUTC. Up
 * creates these objects and Down removes them, starting with the link between the two new tables.
 */
using System;
using System.Data.Entity.Migrations;
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class MobileDevice : DbMigration
    {
        public override void Up()
        {
            // Each token row points at a device through the composite pair MobileDeviceId and
            // Platform; MobileDeviceId is nullable, so a token may exist without a device. Its
            // type matches MobileDevices.Id (non-unicode, 256 chars).
            CreateTable(
                "dbo.MobileDevicePushNotifications",
                c => new
                    {
                        MobileDeviceId = c.String(maxLength: 256, unicode: false),
                        Platform = c.Int(nullable: false),
                        Id = c.Int(nullable: false, identity: true),
                        DeviceToken = c.String(nullable: false),
                        DeviceTokenSubscriptionId = c.String(maxLength: 16),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.MobileDevices", t => new { t.MobileDeviceId, t.Platform })
                .Index(t => new { t.MobileDeviceId, t.Platform });
            
            // The key is Id plus Platform, so one device id may appear once per platform value.
            CreateTable(
                "dbo.MobileDevices",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 256, unicode: false),
                        Platform = c.Int(nullable: false),
                        UserProviderKey = c.String(maxLength: 184, unicode: false),
                        UserRepositoryId = c.String(maxLength: 256),
                        TokenVersion = c.Int(nullable: false),
                        CreatedUTC = c.DateTime(nullable: false),
                        MobileDeviceDesc = c.String(maxLength: 45),
                    })
                .PrimaryKey(t => new { t.Id, t.Platform })
                .Index(t => t.UserProviderKey);
            
            CreateIndex("dbo.ServiceMailboxEvents", "CreatedUTC");
        }
        
        public override void Down()
        {
            // The foreign key is dropped first, because MobileDevices cannot be dropped while rows
            // in another table may reference it.
            DropForeignKey("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices");
            DropIndex("dbo.ServiceMailboxEvents", new[] { "CreatedUTC" });
            DropIndex("dbo.MobileDevices", new[] { "UserProviderKey" });
            DropIndex("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" });
            DropTable("dbo.MobileDevices");
            DropTable("dbo.MobileDevicePushNotifications");
        }
    }
}
