/*
 * Adds per-user call dashboard storage: one CallDashboards row per user, keyed and linked by that
 * user's AspNetUsers Id, and CallDashboardItems rows that place a RequestCallDashboardItem value
 * on a row and column cell. Up creates the parent before the child, and Down removes them in
 * reverse.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CallDashboardPanels : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.CallDashboards",
                c => new
                    {
                        UserId = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.UserId)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId)
                .Index(t => t.UserId);
            
            // The composite key allows one item per user per cell, so (u, 0, 1) and (u, 1, 0) can
            // coexist but a second (u, 0, 1) cannot. Deleting a dashboard deletes its items.
            CreateTable(
                "dbo.CallDashboardItems",
                c => new
                    {
                        UserId = c.String(nullable: false, maxLength: 128),
                        RowIndex = c.Int(nullable: false),
                        ColIndex = c.Int(nullable: false),
                        RequestCallDashboardItem = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserId, t.RowIndex, t.ColIndex })
                .ForeignKey("dbo.CallDashboards", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId);
        }
        
        public override void Down()
        {
            // Foreign keys and indexes go before the tables, and the child table before its
            // parent, so that no drop is blocked by a remaining reference.
            DropForeignKey("dbo.CallDashboards", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.CallDashboardItems", "UserId", "dbo.CallDashboards");
            DropIndex("dbo.CallDashboardItems", new[] { "UserId" });
            DropIndex("dbo.CallDashboards", new[] { "UserId" });
            DropTable("dbo.CallDashboardItems");
            DropTable("dbo.CallDashboards");
        }
    }
}
