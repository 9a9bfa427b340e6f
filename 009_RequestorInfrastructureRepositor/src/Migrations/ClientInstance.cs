/*
 * Renames the mobile device tables, their key column and their indexes to client instance names,
 * and adds a nullable message reference to push notifications; Down restores the old names and
 * drops that column.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ClientInstance : DbMigration
    {
        public override void Up()
        {
            // The composite foreign keys to the devices table are dropped first so that tables and
            // key columns can be renamed, then re-created against the new names at the end.
            DropForeignKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices");
            DropForeignKey("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices");
            RenameColumn("dbo.MobileDevicePushNotificationTypes", "MobileDeviceId", "ClientInstanceId");
            RenameColumn("dbo.MobileDevicePushNotifications", "MobileDeviceId", "ClientInstanceId");
            // Index names do not follow a column rename, so each is renamed to match
            // ClientInstanceId.
            RenameIndex(table: "dbo.MobileDevicePushNotifications", name: "IX_MobileDeviceId_Platform", newName: "IX_ClientInstanceId_Platform");
            RenameIndex(table: "dbo.MobileDevicePushNotificationTypes", name: "IX_MobileDeviceId_Platform", newName: "IX_ClientInstanceId_Platform");
            // Nullable, so existing notification rows need no backfill.
            AddColumn("dbo.MobileDevicePushNotifications", "TicketUserMessageId", c => c.Int(nullable: true));
            // New names carry no schema, so the tables stay under dbo.
            RenameTable("dbo.MobileDevices", "ClientInstances");
            RenameTable("dbo.MobileDevicePushNotificationTypes", "ClientInstancePushNotificationTypes");
            RenameTable("dbo.MobileDevicePushNotifications", "ClientInstancePushNotifications");
            // Both child tables reference ClientInstances by (ClientInstanceId, Platform); cascade
            // delete removes a client instance's notifications and notification types with it.
            AddForeignKey("dbo.ClientInstancePushNotificationTypes", new[] { "ClientInstanceId", "Platform" }, "dbo.ClientInstances", cascadeDelete: true);
            AddForeignKey("dbo.ClientInstancePushNotifications", new[] { "ClientInstanceId", "Platform" }, "dbo.ClientInstances", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ClientInstancePushNotificationTypes", new[] { "ClientInstanceId", "Platform" }, "dbo.ClientInstances");
            DropForeignKey("dbo.ClientInstancePushNotifications", new[] { "ClientInstanceId", "Platform" }, "dbo.ClientInstances");
            // Any message references stored since Up ran are lost here.
            DropColumn("dbo.ClientInstancePushNotifications", "TicketUserMessageId");
            RenameIndex(table: "dbo.ClientInstancePushNotifications", name: "IX_ClientInstanceId_Platform", newName: "IX_MobileDeviceId_Platform");
            RenameIndex(table: "dbo.ClientInstancePushNotificationTypes", name: "IX_ClientInstanceId_Platform", newName: "IX_MobileDeviceId_Platform");
            // Columns are renamed while their tables still have the new names, which are only
            // changed back below.
            RenameColumn("dbo.ClientInstancePushNotificationTypes", "ClientInstanceId", "MobileDeviceId");
            RenameColumn("dbo.ClientInstancePushNotifications", "ClientInstanceId", "MobileDeviceId");
            RenameTable("dbo.ClientInstances", "MobileDevices");
            RenameTable("dbo.ClientInstancePushNotificationTypes", "MobileDevicePushNotificationTypes");
            RenameTable("dbo.ClientInstancePushNotifications", "MobileDevicePushNotifications");
            AddForeignKey("dbo.MobileDevicePushNotificationTypes", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices", cascadeDelete: true);
            AddForeignKey("dbo.MobileDevicePushNotifications", new[] { "MobileDeviceId", "Platform" }, "dbo.MobileDevices", cascadeDelete: true);
        }
    }
}
