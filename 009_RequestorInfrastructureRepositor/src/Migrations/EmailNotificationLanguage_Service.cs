/*
 * Reworks the keys of the notification-language table and its parent notification table. Up
 * replaces a composite key with an identity Id, links rows to the notification table by
 * NotificationResource instead of NotificationResourceValue, and adds an optional ServiceId link
 * to Services. Down restores the earlier shape. Each method removes constraints before changing
 * the columns they cover and rebuilds them afterwards.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class EmailNotificationLanguage_Service : DbMigration
    {
        public override void Up()
        {
            // The foreign key must go first, because its column is renamed and the referenced key
            // is replaced below.
            DropForeignKey("dbo.EmailNotificationLanguages", "NotificationResourceValue", "dbo.EmailNotifications");
            // Dropping the old NotificationResource column frees that name for the rename that
            // follows.
            DropColumn("dbo.EmailNotificationLanguages", "NotificationResource");
            DropIndex("dbo.EmailNotificationLanguages", "IX_NotificationResourceValue");
            RenameColumn(table: "dbo.EmailNotificationLanguages", name: "NotificationResourceValue", newName: "NotificationResource");
            CreateIndex("dbo.EmailNotificationLanguages", "NotificationResource");
            // Both primary keys are dropped before the new Id column and keys are added. The
            // notification key must move to NotificationResource before the foreign key that
            // references it is created.
            DropPrimaryKey("dbo.EmailNotificationLanguages");
            DropPrimaryKey("dbo.EmailNotifications");
            AddColumn("dbo.EmailNotificationLanguages", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.EmailNotificationLanguages", "ServiceId", c => c.Int());
            AddPrimaryKey("dbo.EmailNotificationLanguages", "Id");
            AddPrimaryKey("dbo.EmailNotifications", "NotificationResource");
            CreateIndex("dbo.EmailNotificationLanguages", "ServiceId");
            AddForeignKey("dbo.EmailNotificationLanguages", "ServiceId", "dbo.Services", "Id");
            AddForeignKey("dbo.EmailNotificationLanguages", "NotificationResource", "dbo.EmailNotifications", "NotificationResource", cascadeDelete: true);
            // The old columns are removed only once no key or index still uses them.
            DropColumn("dbo.EmailNotificationLanguages", "LanguageValue");
            DropColumn("dbo.EmailNotifications", "NotificationResourceValue");
        }
        
        public override void Down()
        {
            AddColumn("dbo.EmailNotifications", "NotificationResourceValue", c => c.Int(nullable: false));
            AddColumn("dbo.EmailNotificationLanguages", "LanguageValue", c => c.Int(nullable: false));
            // The foreign keys are dropped before the primary keys they depend on.
            DropForeignKey("dbo.EmailNotificationLanguages", "NotificationResource", "dbo.EmailNotifications");
            DropForeignKey("dbo.EmailNotificationLanguages", "ServiceId", "dbo.Services");
            DropIndex("dbo.EmailNotificationLanguages", new[] { "ServiceId" });
            DropPrimaryKey("dbo.EmailNotifications");
            DropPrimaryKey("dbo.EmailNotificationLanguages");
            DropColumn("dbo.EmailNotificationLanguages", "ServiceId");
            DropColumn("dbo.EmailNotificationLanguages", "Id");
            AddPrimaryKey("dbo.EmailNotifications", "NotificationResourceValue");
            // The index on NotificationResource is dropped before that column is renamed back.
            DropIndex("dbo.EmailNotificationLanguages", "IX_NotificationResource");
            RenameColumn(table: "dbo.EmailNotificationLanguages", name: "NotificationResource", newName: "NotificationResourceValue");
            AddPrimaryKey("dbo.EmailNotificationLanguages", new[] { "NotificationResourceValue", "LanguageValue" });
            // This column can only be added after the rename has freed its name.
            AddColumn("dbo.EmailNotificationLanguages", "NotificationResource", c => c.Int(nullable: false));
            AddForeignKey("dbo.EmailNotificationLanguages", "NotificationResourceValue", "dbo.EmailNotifications", "NotificationResourceValue", cascadeDelete: true);
        }
    }
}
