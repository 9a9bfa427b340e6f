/*
 * An Entity Framework 6 code-based migration that adds a table of AD user groups and a join table
 * linking those groups to AspNetUsers. It also gives InternalGroups and OperatorGroups an optional
 * reference to a group. It renames six two-column join tables and swaps the column order of their
 * composite primary keys. Up applies these changes, and Down undoes them in reverse order so that
 * dependent objects are removed before the objects they rely on.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AdUserGroups : DbMigration
    {
        /// <summary>
        /// Renames run first because every later key operation addresses the new table names. Each
        /// new primary key lists the same two columns in swapped order. For example,
        /// KbArticleOperatorGroups changes from (OperatorGroup_Id, KbArticle_Id), as restored in
        /// Down, to (KbArticle_Id, OperatorGroup_Id).
        /// </summary>
        public override void Up()
        {
            RenameTable(name: "dbo.OperatorGroupKbArticles", newName: "KbArticleOperatorGroups");
            RenameTable(name: "dbo.OperatorGroupKbCategories", newName: "KbCategoryOperatorGroups");
            RenameTable(name: "dbo.AutomaticTicketAssignmentOperatorGroups", newName: "OperatorGroupAutomaticTicketAssignments");
            RenameTable(name: "dbo.ChatProfileOperatorGroups", newName: "OperatorGroupChatProfiles");
            RenameTable(name: "dbo.UserAutomaticTicketAssignments", newName: "AutomaticTicketAssignmentUsers");
            RenameTable(name: "dbo.CustomerGroupServices", newName: "ServiceCustomerGroups");
            // A table can hold only one primary key, so the old keys must be dropped here before
            // the reordered keys are added further down.
            DropPrimaryKey("dbo.KbArticleOperatorGroups");
            DropPrimaryKey("dbo.KbCategoryOperatorGroups");
            DropPrimaryKey("dbo.OperatorGroupAutomaticTicketAssignments");
            DropPrimaryKey("dbo.OperatorGroupChatProfiles");
            DropPrimaryKey("dbo.AutomaticTicketAssignmentUsers");
            DropPrimaryKey("dbo.ServiceCustomerGroups");
            // The primary key is a caller-supplied string of up to 256 characters rather than a
            // generated number. IsValid is a required integer, while ValidUntil may be null.
            CreateTable(
                "dbo.AdUserGroups",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 256),
                        Name = c.String(maxLength: 256),
                        Domain = c.String(maxLength: 256),
                        IsValid = c.Int(nullable: false),
                        ValidUntil = c.Int(),
                        CreateUsers = c.Boolean(nullable: false),
                        OnlyActiveUsers = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The composite key (User_Id, AdUserGroup_Id) stops the same user from being linked to
            // the same group twice. Cascade delete removes link rows when either the user or the
            // group is deleted.
            CreateTable(
                "dbo.UserAdUserGroups",
                c => new
                    {
                        User_Id = c.String(nullable: false, maxLength: 184, unicode: false),
                        AdUserGroup_Id = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => new { t.User_Id, t.AdUserGroup_Id })
                .ForeignKey("dbo.AspNetUsers", t => t.User_Id, cascadeDelete: true)
                .ForeignKey("dbo.AdUserGroups", t => t.AdUserGroup_Id, cascadeDelete: true)
                .Index(t => t.User_Id)
                .Index(t => t.AdUserGroup_Id);
            
            // The new column is nullable and has no default, so existing rows get null and stay
            // unlinked to any group.
            AddColumn("dbo.InternalGroups", "AdUserGroup_Id", c => c.String(maxLength: 256));
            AddColumn("dbo.OperatorGroups", "AdUserGroup_Id", c => c.String(maxLength: 256));
            AddPrimaryKey("dbo.KbArticleOperatorGroups", new[] { "KbArticle_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.KbCategoryOperatorGroups", new[] { "KbCategory_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.OperatorGroupAutomaticTicketAssignments", new[] { "OperatorGroup_Id", "AutomaticTicketAssignment_Id" });
            AddPrimaryKey("dbo.OperatorGroupChatProfiles", new[] { "OperatorGroup_Id", "ChatProfile_Id" });
            AddPrimaryKey("dbo.AutomaticTicketAssignmentUsers", new[] { "AutomaticTicketAssignment_Id", "User_Id" });
            AddPrimaryKey("dbo.ServiceCustomerGroups", new[] { "Service_Id", "CustomerGroup_Id" });
            // Each new reference column is indexed before its foreign key is created.
            CreateIndex("dbo.InternalGroups", "AdUserGroup_Id");
            CreateIndex("dbo.OperatorGroups", "AdUserGroup_Id");
            // No cascade option is given, so the database rejects deleting an AdUserGroups row
            // while an operator or internal group still references it.
            AddForeignKey("dbo.OperatorGroups", "AdUserGroup_Id", "dbo.AdUserGroups", "Id");
            AddForeignKey("dbo.InternalGroups", "AdUserGroup_Id", "dbo.AdUserGroups", "Id");
        }
        
        /// <summary>
        /// Foreign keys and indexes are removed first, because the columns and tables they depend
        /// on cannot be dropped while those constraints exist.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.InternalGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropForeignKey("dbo.OperatorGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            // Both foreign keys on UserAdUserGroups are dropped here so that the two new tables
            // can be dropped later without reference errors.
            DropForeignKey("dbo.UserAdUserGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropForeignKey("dbo.UserAdUserGroups", "User_Id", "dbo.AspNetUsers");
            DropIndex("dbo.UserAdUserGroups", new[] { "AdUserGroup_Id" });
            DropIndex("dbo.UserAdUserGroups", new[] { "User_Id" });
            DropIndex("dbo.OperatorGroups", new[] { "AdUserGroup_Id" });
            DropIndex("dbo.InternalGroups", new[] { "AdUserGroup_Id" });
            DropPrimaryKey("dbo.ServiceCustomerGroups");
            DropPrimaryKey("dbo.AutomaticTicketAssignmentUsers");
            DropPrimaryKey("dbo.OperatorGroupChatProfiles");
            DropPrimaryKey("dbo.OperatorGroupAutomaticTicketAssignments");
            DropPrimaryKey("dbo.KbCategoryOperatorGroups");
            DropPrimaryKey("dbo.KbArticleOperatorGroups");
            DropColumn("dbo.OperatorGroups", "AdUserGroup_Id");
            DropColumn("dbo.InternalGroups", "AdUserGroup_Id");
            DropTable("dbo.UserAdUserGroups");
            // AdUserGroups is dropped after UserAdUserGroups because the join table references it.
            DropTable("dbo.AdUserGroups");
            // The original key column order is restored while the tables still carry their new
            // names, and the renames back follow afterwards.
            AddPrimaryKey("dbo.ServiceCustomerGroups", new[] { "CustomerGroup_Id", "Service_Id" });
            AddPrimaryKey("dbo.AutomaticTicketAssignmentUsers", new[] { "User_Id", "AutomaticTicketAssignment_Id" });
            AddPrimaryKey("dbo.OperatorGroupChatProfiles", new[] { "ChatProfile_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.OperatorGroupAutomaticTicketAssignments", new[] { "AutomaticTicketAssignment_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.KbCategoryOperatorGroups", new[] { "OperatorGroup_Id", "KbCategory_Id" });
            AddPrimaryKey("dbo.KbArticleOperatorGroups", new[] { "OperatorGroup_Id", "KbArticle_Id" });
            RenameTable(name: "dbo.ServiceCustomerGroups", newName: "CustomerGroupServices");
            RenameTable(name: "dbo.AutomaticTicketAssignmentUsers", newName: "UserAutomaticTicketAssignments");
            RenameTable(name: "dbo.OperatorGroupChatProfiles", newName: "ChatProfileOperatorGroups");
            RenameTable(name: "dbo.OperatorGroupAutomaticTicketAssignments", newName: "AutomaticTicketAssignmentOperatorGroups");
            RenameTable(name: "dbo.KbCategoryOperatorGroups", newName: "OperatorGroupKbCategories");
            RenameTable(name: "dbo.KbArticleOperatorGroups", newName: "OperatorGroupKbArticles");
        }
    }
}
