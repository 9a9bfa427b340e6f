/*
 * Defines the database schema step for internal notifications: a main notifications table plus
 * four tables that attach each notification to users, customers, internal groups and operator
 * groups. Up builds the main table first because every other table holds a cascading foreign key
 * to it. Down undoes the same work in reverse: constraints first, then indexes, then tables, with
 * the main table dropped last.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InternalNotification : DbMigration
    {
        /// <summary>
        /// Requires dbo.Customers, dbo.InternalGroups and dbo.OperatorGroups to exist already,
        /// because the link tables below add foreign keys to them.
        /// </summary>
        public override void Up()
        {
            // Only Title is a required, length-capped text column (150 characters); Description
            // has no cap, and ExpireTime is the only nullable date, so a notification can be
            // stored without an expiry time.
            CreateTable(
                "dbo.InternalNotifications",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false, maxLength: 150),
                        Description = c.String(),
                        SentTime = c.DateTime(nullable: false),
                        ExpireTime = c.DateTime(),
                        ValidityPeriod = c.Int(nullable: false),
                        ManuallyExpired = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // A user link is keyed by the string UserProviderKey plus the notification id, with no
            // foreign key on the user side. The composite primary key lets a user be linked to a
            // given notification only once. Deleting a notification cascades to its user rows.
            CreateTable(
                "dbo.InternalNotificationUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        InternalNotificationId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.InternalNotificationId })
                .ForeignKey("dbo.InternalNotifications", t => t.InternalNotificationId, cascadeDelete: true)
                .Index(t => t.InternalNotificationId);
            
            // Each of the three link tables follows the same pattern: a composite key of both ids,
            // a cascading foreign key and an index on each column. Deleting either a notification
            // or a customer removes the matching link rows.
            CreateTable(
                "dbo.InternalNotificationCustomers",
                c => new
                    {
                        InternalNotification_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalNotification_Id, t.Customer_Id })
                .ForeignKey("dbo.InternalNotifications", t => t.InternalNotification_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.InternalNotification_Id)
                .Index(t => t.Customer_Id);
            
            CreateTable(
                "dbo.InternalNotificationInternalGroups",
                c => new
                    {
                        InternalNotification_Id = c.Int(nullable: false),
                        InternalGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalNotification_Id, t.InternalGroup_Id })
                .ForeignKey("dbo.InternalNotifications", t => t.InternalNotification_Id, cascadeDelete: true)
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .Index(t => t.InternalNotification_Id)
                .Index(t => t.InternalGroup_Id);
            
            CreateTable(
                "dbo.InternalNotificationOperatorGroups",
                c => new
                    {
                        InternalNotification_Id = c.Int(nullable: false),
                        OperatorGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalNotification_Id, t.OperatorGroup_Id })
                .ForeignKey("dbo.InternalNotifications", t => t.InternalNotification_Id, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .Index(t => t.InternalNotification_Id)
                .Index(t => t.OperatorGroup_Id);
            
        }
        
        /// <summary>
        /// Reverses Up; the order of the three stages matters, since a table cannot be dropped
        /// while a foreign key on another table still points to it.
        /// </summary>
        public override void Down()
        {
            // Every foreign key that Up created is removed here first, both the ones pointing at
            // the notifications table and the ones pointing at customers and groups.
            DropForeignKey("dbo.InternalNotificationUsers", "InternalNotificationId", "dbo.InternalNotifications");
            DropForeignKey("dbo.InternalNotificationOperatorGroups", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.InternalNotificationOperatorGroups", "InternalNotification_Id", "dbo.InternalNotifications");
            DropForeignKey("dbo.InternalNotificationInternalGroups", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.InternalNotificationInternalGroups", "InternalNotification_Id", "dbo.InternalNotifications");
            DropForeignKey("dbo.InternalNotificationCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.InternalNotificationCustomers", "InternalNotification_Id", "dbo.InternalNotifications");
            // The indexes on the foreign key columns are dropped after their constraints are gone.
            DropIndex("dbo.InternalNotificationOperatorGroups", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.InternalNotificationOperatorGroups", new[] { "InternalNotification_Id" });
            DropIndex("dbo.InternalNotificationInternalGroups", new[] { "InternalGroup_Id" });
            DropIndex("dbo.InternalNotificationInternalGroups", new[] { "InternalNotification_Id" });
            DropIndex("dbo.InternalNotificationCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.InternalNotificationCustomers", new[] { "InternalNotification_Id" });
            DropIndex("dbo.InternalNotificationUsers", new[] { "InternalNotificationId" });
            DropTable("dbo.InternalNotificationOperatorGroups");
            DropTable("dbo.InternalNotificationInternalGroups");
            DropTable("dbo.InternalNotificationCustomers");
            DropTable("dbo.InternalNotificationUsers");
            // Dropped last because it is the parent table the four link tables referenced.
            DropTable("dbo.InternalNotifications");
        }
    }
}
