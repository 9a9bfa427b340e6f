/*
 * Adds a self-referencing many-to-many link between rows of dbo.AdUserGroups, so one group can be
 * linked to other groups; Down removes the link table again.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AdUserGroupsNestedGroups : DbMigration
    {
        public override void Up()
        {
            // Each row pairs two group ids of up to 256 characters; the composite key blocks
            // duplicate pairs, and with cascade delete off, deleting a group still listed here
            // fails.
            CreateTable(
                "dbo.AdUserGroupAdUserGroups",
                c => new
                    {
                        AdUserGroup_Id = c.String(nullable: false, maxLength: 256),
                        AdUserGroup_Id1 = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => new { t.AdUserGroup_Id, t.AdUserGroup_Id1 })
                .ForeignKey("dbo.AdUserGroups", t => t.AdUserGroup_Id, cascadeDelete: false)
                .ForeignKey("dbo.AdUserGroups", t => t.AdUserGroup_Id1, cascadeDelete: false)
                .Index(t => t.AdUserGroup_Id)
                .Index(t => t.AdUserGroup_Id1);
        }

        public override void Down()
        {
            // Constraints and indexes are removed first, in the reverse of Up, before the table
            // itself is dropped.
            DropForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1", "dbo.AdUserGroups");
            DropForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropIndex("dbo.AdUserGroupAdUserGroups", new[] { "AdUserGroup_Id1" });
            DropIndex("dbo.AdUserGroupAdUserGroups", new[] { "AdUserGroup_Id" });
            DropTable("dbo.AdUserGroupAdUserGroups");
        }
    }
}
