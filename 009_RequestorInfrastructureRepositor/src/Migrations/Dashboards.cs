/*
 * Changes the database schema so it can store dashboards. Up renames two many-to-many join tables
 * and rebuilds their composite primary keys with the key columns in the reverse order. It then
 * creates the dashboard tables, per-user dashboard tables, a ticket metrics table, and three join
 * tables that link dashboards to customers, internal groups and operator groups. Down undoes each
 * step in reverse dependency order and restores the old table names and key column orders. The
 * partial class's metadata half supplies the migration Id and target model that Entity Framework
 * uses to place this migration in sequence.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Dashboards : DbMigration
    {
        /// <summary>
        /// Creates dashboard storage. The two renamed join tables lose their primary keys early and
        /// only get them back as the last two steps, so the tables sit without a key while the new
        /// tables are created.
        /// </summary>
        public override void Up()
        {
            // The renames only swap the order of the two entity names in each table name. The
            // columns stay the same.
            RenameTable(name: "dbo.InternalGroupFolders", newName: "FolderInternalGroups");
            RenameTable(name: "dbo.OperatorGroupInternalNotifications", newName: "InternalNotificationOperatorGroups");
            // The existing keys must be dropped here, on the tables' new names, so that
            // AddPrimaryKey at the end can recreate them with the columns in a different order.
            DropPrimaryKey("dbo.FolderInternalGroups");
            DropPrimaryKey("dbo.InternalNotificationOperatorGroups");
            // OwnerKey is a required non-Unicode column of at most 184 characters. UniqueId is
            // optional and at most 32 characters. Both are indexed for lookups, but neither index
            // is unique.
            CreateTable(
                "dbo.Dashboards",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        UniqueId = c.String(maxLength: 32),
                        OwnerKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        Rows = c.Int(nullable: false),
                        Columns = c.Int(nullable: false),
                        Hidden = c.Boolean(nullable: false),
                        Locked = c.Boolean(nullable: false),
                        Mandatory = c.Boolean(nullable: false),
                        BackgroundChartColor = c.String(maxLength: 50),
                        NotShowInExcel = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.OwnerKey)
                .Index(t => t.UniqueId);
            
            // Data has no maxLength, so it is an unbounded string column. Cascade delete removes a
            // dashboard's items when the dashboard row is deleted.
            CreateTable(
                "dbo.DashboardItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Type = c.Int(nullable: false),
                        Name = c.String(maxLength: 256),
                        Size = c.Int(nullable: false),
                        Position = c.Int(nullable: false),
                        Data = c.String(),
                        DashboardId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Dashboards", t => t.DashboardId, cascadeDelete: true)
                .Index(t => t.DashboardId);
            
            // The composite key allows each user key to appear only once per dashboard, so
            // inserting the same pair twice fails.
            CreateTable(
                "dbo.DashboardUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        DashboardId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.DashboardId })
                .ForeignKey("dbo.Dashboards", t => t.DashboardId, cascadeDelete: true)
                .Index(t => t.DashboardId);
            
            // Uses the same user-and-dashboard composite key as DashboardUsers. There is at most
            // one Favorite flag per user per dashboard, and the rows cascade away with their
            // dashboard.
            CreateTable(
                "dbo.DashboardUserSettings",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        DashboardId = c.Int(nullable: false),
                        Favorite = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.DashboardId })
                .ForeignKey("dbo.Dashboards", t => t.DashboardId, cascadeDelete: true)
                .Index(t => t.DashboardId);
            
            // The key is TicketId plus Metrics, so each metric value is recorded once per ticket.
            // TransactionId is the only nullable column here.
            CreateTable(
                "dbo.TicketMetrics",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        Metrics = c.Int(nullable: false),
                        LastTimeAdded = c.DateTime(nullable: false),
                        TransactionId = c.Long(),
                    })
                .PrimaryKey(t => new { t.TicketId, t.Metrics })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId);
            
            // This join table and the two that follow use underscore-named columns. Both foreign
            // keys cascade, so deleting either the dashboard or the customer removes the link row.
            CreateTable(
                "dbo.DashboardCustomers",
                c => new
                    {
                        Dashboard_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Dashboard_Id, t.Customer_Id })
                .ForeignKey("dbo.Dashboards", t => t.Dashboard_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.Dashboard_Id)
                .Index(t => t.Customer_Id);
            
            // Links internal groups to dashboards. The composite key rejects a duplicate pairing,
            // and removing either side deletes the link.
            CreateTable(
                "dbo.InternalGroupDashboards",
                c => new
                    {
                        InternalGroup_Id = c.Int(nullable: false),
                        Dashboard_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalGroup_Id, t.Dashboard_Id })
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Dashboards", t => t.Dashboard_Id, cascadeDelete: true)
                .Index(t => t.InternalGroup_Id)
                .Index(t => t.Dashboard_Id);
            
            // Links operator groups to dashboards with the same composite-key and cascade rules as
            // the other two join tables.
            CreateTable(
                "dbo.OperatorGroupDashboards",
                c => new
                    {
                        OperatorGroup_Id = c.Int(nullable: false),
                        Dashboard_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.OperatorGroup_Id, t.Dashboard_Id })
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Dashboards", t => t.Dashboard_Id, cascadeDelete: true)
                .Index(t => t.OperatorGroup_Id)
                .Index(t => t.Dashboard_Id);
            
            // Recreates the keys dropped at the start, but with Folder_Id and
            // InternalNotification_Id as the leading columns. Down restores the opposite order.
            AddPrimaryKey("dbo.FolderInternalGroups", new[] { "Folder_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.InternalNotificationOperatorGroups", new[] { "InternalNotification_Id", "OperatorGroup_Id" });
        }
        
        /// <summary>
        /// Reverts Up. Foreign keys are dropped first, then indexes, then keys and tables. Removing
        /// the constraints first means no table is still referenced by another when it is dropped.
        /// </summary>
        public override void Down()
        {
            // The TicketMetrics constraint points at Tickets, which this migration does not
            // create. Only the constraint and the TicketMetrics table are removed, and Tickets is
            // left intact.
            DropForeignKey("dbo.TicketMetrics", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.OperatorGroupDashboards", "Dashboard_Id", "dbo.Dashboards");
            DropForeignKey("dbo.OperatorGroupDashboards", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.InternalGroupDashboards", "Dashboard_Id", "dbo.Dashboards");
            DropForeignKey("dbo.InternalGroupDashboards", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.DashboardUserSettings", "DashboardId", "dbo.Dashboards");
            DropForeignKey("dbo.DashboardUsers", "DashboardId", "dbo.Dashboards");
            DropForeignKey("dbo.DashboardItems", "DashboardId", "dbo.Dashboards");
            DropForeignKey("dbo.DashboardCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.DashboardCustomers", "Dashboard_Id", "dbo.Dashboards");
            // Each index dropped here matches one created by an Index call in Up, so this list
            // must change whenever those calls change.
            DropIndex("dbo.OperatorGroupDashboards", new[] { "Dashboard_Id" });
            DropIndex("dbo.OperatorGroupDashboards", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.InternalGroupDashboards", new[] { "Dashboard_Id" });
            DropIndex("dbo.InternalGroupDashboards", new[] { "InternalGroup_Id" });
            DropIndex("dbo.DashboardCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.DashboardCustomers", new[] { "Dashboard_Id" });
            DropIndex("dbo.TicketMetrics", new[] { "TicketId" });
            DropIndex("dbo.DashboardUserSettings", new[] { "DashboardId" });
            DropIndex("dbo.DashboardUsers", new[] { "DashboardId" });
            DropIndex("dbo.DashboardItems", new[] { "DashboardId" });
            DropIndex("dbo.Dashboards", new[] { "UniqueId" });
            DropIndex("dbo.Dashboards", new[] { "OwnerKey" });
            // These keys are dropped while the tables still carry their new names. That order
            // keeps the later AddPrimaryKey calls targeting the correct tables.
            DropPrimaryKey("dbo.InternalNotificationOperatorGroups");
            DropPrimaryKey("dbo.FolderInternalGroups");
            // Dashboards is dropped last among the new tables because every other dashboard table
            // referenced it through a foreign key.
            DropTable("dbo.OperatorGroupDashboards");
            DropTable("dbo.InternalGroupDashboards");
            DropTable("dbo.DashboardCustomers");
            DropTable("dbo.TicketMetrics");
            DropTable("dbo.DashboardUserSettings");
            DropTable("dbo.DashboardUsers");
            DropTable("dbo.DashboardItems");
            DropTable("dbo.Dashboards");
            // Restores the key column order that existed before Up ran, with OperatorGroup_Id and
            // InternalGroup_Id leading.
            AddPrimaryKey("dbo.InternalNotificationOperatorGroups", new[] { "OperatorGroup_Id", "InternalNotification_Id" });
            AddPrimaryKey("dbo.FolderInternalGroups", new[] { "InternalGroup_Id", "Folder_Id" });
            // The renames run last, so the keys above are added under the names these tables held
            // after Up.
            RenameTable(name: "dbo.InternalNotificationOperatorGroups", newName: "OperatorGroupInternalNotifications");
            RenameTable(name: "dbo.FolderInternalGroups", newName: "InternalGroupFolders");
        }
    }
}
