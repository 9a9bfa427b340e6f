/*
 * Up creates DesktopItems and DesktopGroups and adds a ShowOnDesktopDefault flag to Views; Down
 * undoes all three. Each DesktopItems row links a View to a UserProviderKey and may point to a
 * DesktopGroups row. Down drops foreign keys and indexes before the columns and tables they depend
 * on.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NewDesktop : DbMigration
    {
        public override void Up()
        {
            // The composite key allows one row per UserProviderKey and ViewId pair. GroupId is
            // nullable, so an item may sit outside any group. Deleting a View cascades to its
            // items, but deleting a group has no cascade set.
            CreateTable(
                "dbo.DesktopItems",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        ViewId = c.Int(nullable: false),
                        GroupId = c.Int(),
                        InGroup = c.Boolean(nullable: false),
                        Position = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.ViewId })
                .ForeignKey("dbo.DesktopGroups", t => t.GroupId)
                .ForeignKey("dbo.Views", t => t.ViewId, cascadeDelete: true)
                .Index(t => t.ViewId)
                .Index(t => t.GroupId);
            
            // Only the identity Id is the key here, so UserProviderKey is an ordinary column and
            // one key can own many groups.
            CreateTable(
                "dbo.DesktopGroups",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        Id = c.Int(nullable: false, identity: true),
                        Size = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id, clustered: true);
            
            AddColumn("dbo.Views", "ShowOnDesktopDefault", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Both foreign keys must go before DropTable, or the tables they join could not be
            // dropped.
            DropForeignKey("dbo.DesktopItems", "ViewId", "dbo.Views");
            DropForeignKey("dbo.DesktopItems", "GroupId", "dbo.DesktopGroups");
            DropIndex("dbo.DesktopItems", new[] { "GroupId" });
            DropIndex("dbo.DesktopItems", new[] { "ViewId" });
            DropColumn("dbo.Views", "ShowOnDesktopDefault");
            // DesktopGroups can be dropped ahead of DesktopItems only because the GroupId foreign
            // key was already removed above.
            DropTable("dbo.DesktopGroups");
            DropTable("dbo.DesktopItems");
        }
    }
}
