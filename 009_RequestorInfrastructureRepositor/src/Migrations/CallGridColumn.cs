/*
 * Renames the user/portal-item link table and rebuilds its composite key, adds a CallGridColumns
 * table tied to CallFields, and links CallSessions.UserProviderKey to AspNetUsers with a foreign
 * key. Down undoes the table, key and rename changes but does not restore the nulled keys or the
 * earlier column definition.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CallGridColumn : DbMigration
    {
        public override void Up()
        {
            RenameTable("dbo.UserPortalItems", "PortalItemUsers");
            // The key is dropped here and re-added at 71 with PortalItem_Id first. Down restores
            // the old order with User_Id first.
            DropPrimaryKey("dbo.PortalItemUsers");
            CreateTable(
                "dbo.CallGridColumns",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CallFieldId = c.Int(nullable: false),
                        Ordinal = c.Int(nullable: false),
                        Width = c.String(maxLength: 184),
                        WidthValue = c.Int(nullable: false),
                        GridType = c.Int(nullable: false),
                        PortalItemId = c.Int(nullable: false),
                        IsDisplayed = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CallFields", t => t.CallFieldId)
                .Index(t => t.CallFieldId);
            
            AddPrimaryKey("dbo.PortalItemUsers", new[] { "PortalItem_Id", "User_Id" });

            // Clears keys that match no user so that the foreign key added at 76 does not fail on
            // orphaned values. The sessions affected lose their user link.
            Sql(@"UPDATE dbo.CallSessions SET UserProviderKey = NULL WHERE UserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");

            AlterColumn("dbo.CallSessions", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddForeignKey("dbo.CallSessions", "UserProviderKey", "dbo.AspNetUsers", "Id");
        }
        
        /// <summary>
        /// Constraints and the index are removed first, then the key is rebuilt with its old column
        /// order, and the table is renamed last.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.CallGridColumns", "CallFieldId", "dbo.CallFields");
            DropForeignKey("dbo.CallSessions", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.CallGridColumns", new[] { "CallFieldId" });
            DropPrimaryKey("dbo.PortalItemUsers");
            DropTable("dbo.CallGridColumns");
            AddPrimaryKey("dbo.PortalItemUsers", new[] { "User_Id", "PortalItem_Id" });
            RenameTable("dbo.PortalItemUsers", "UserPortalItems");
        }
    }
}
