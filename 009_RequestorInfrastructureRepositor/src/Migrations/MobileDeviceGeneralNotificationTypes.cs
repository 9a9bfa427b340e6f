/*
 * Adds a table that records which general notification types each mobile device receives, one row
 * per device, platform and type. Down removes it in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MobileDeviceGeneralNotificationTypes : DbMigration
    {
        public override void Up()
        {
            // The device is identified by the pair MobileDeviceId and Platform, matching the key
            // of MobileDevices, and cascade delete removes a device's rows when the device is
            // deleted.
            CreateTable(
                "dbo.MobileDevicePushNotificationTypes",
                c => new
                    {
                        MobileDeviceId = c.String(nullable: false, maxLength: 256, unicode: false),
                        Platform = c.Int(nullable: false),
                        GeneralNotificationType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.MobileDeviceId, t.Platform, t.GeneralNotificationType })
                .ForeignKey("dbo.MobileDevices", t => new { t.MobileDeviceId, t.Platform }, cascadeDelete: true)
                .Index(t => new { t.MobileDeviceId, t.Platform });
            
        }
        
        public override void Down()
        {
            // The foreign key goes first, then its index, then the table.
            DropForeignKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices");
            DropIndex("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" });
            DropTable("dbo.MobileDevicePushNotificationTypes");
        }
    }
}
