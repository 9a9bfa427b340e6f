/*
 * Changes the database schema in both directions. Up adds tables for predefined replies and their
 * categories. It replaces the single Folder_Id and UserAwaitingForApproval_Id foreign key columns
 * with many-to-many join tables, adds KB category visibility link tables and columns, and swaps
 * the column order of the KbArticleKbCategories primary key. Down undoes each step in roughly
 * mirror order. The other half of this partial class supplies the migration Id and target model
 * through IMigrationMetadata, which Entity Framework uses to record which migrations have run. In
 * both methods a column or table is dropped only after the foreign keys and indexes that depend on
 * it, because SQL Server refuses to drop a column still referenced by a constraint or index.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PredefinedReply : DbMigration
    {
        /// <summary>
        /// Runs the operations in sequence against the current schema; each later step assumes the
        /// names and shapes left by the earlier ones.
        /// </summary>
        public override void Up()
        {
            // The rename comes first so that the DropPrimaryKey and AddPrimaryKey calls below can
            // address the table by its new name.
            RenameTable("dbo.KbCategoryKbArticles", "KbArticleKbCategories");
            // Foreign keys go first, because the indexes and columns they use cannot be dropped
            // while a constraint still refers to them.
            DropForeignKey("dbo.Customers", "Folder_Id", "dbo.Folders");
            DropForeignKey("dbo.InternalGroups", "Folder_Id", "dbo.Folders");
            DropForeignKey("dbo.OperatorGroups", "Folder_Id", "dbo.Folders");
            DropForeignKey("dbo.InternalGroups", "UserAwaitingForApproval_Id", "dbo.UserAwaitingForApproval");
            // Indexes on the four columns about to be removed must go before DropColumn at the end
            // of this method.
            DropIndex("dbo.Customers", new[] { "Folder_Id" });
            DropIndex("dbo.InternalGroups", new[] { "Folder_Id" });
            DropIndex("dbo.InternalGroups", new[] { "UserAwaitingForApproval_Id" });
            DropIndex("dbo.OperatorGroups", new[] { "Folder_Id" });
            // The key is dropped here and rebuilt further down with the same two columns in the
            // opposite order.
            DropPrimaryKey("dbo.KbArticleKbCategories");
            // CategoryId is nullable and its foreign key has no cascade, so a reply may have no
            // category. A category that still has replies pointing at it cannot be deleted until
            // those replies are cleared or moved.
            CreateTable(
                "dbo.PredefinedReplies",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false),
                        Body = c.String(nullable: false),
                        CloseRequest = c.Boolean(nullable: false),
                        CategoryId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PredefinedReplyCategories", t => t.CategoryId)
                .Index(t => t.CategoryId);
            
            // Both Title and Position are required, so every insert must supply an ordering number
            // as well as a title.
            CreateTable(
                "dbo.PredefinedReplyCategories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false),
                        Position = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Replaces Customers.Folder_Id: one customer can now belong to many folders. The
            // composite key stops the same pair from being stored twice, and cascade delete
            // removes only the link rows when either side is deleted.
            CreateTable(
                "dbo.FolderCustomers",
                c => new
                    {
                        Folder_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Folder_Id, t.Customer_Id })
                .ForeignKey("dbo.Folders", t => t.Folder_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.Folder_Id)
                .Index(t => t.Customer_Id);
            
            // Same pattern for internal groups, replacing InternalGroups.Folder_Id.
            CreateTable(
                "dbo.FolderInternalGroups",
                c => new
                    {
                        Folder_Id = c.Int(nullable: false),
                        InternalGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Folder_Id, t.InternalGroup_Id })
                .ForeignKey("dbo.Folders", t => t.Folder_Id, cascadeDelete: true)
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .Index(t => t.Folder_Id)
                .Index(t => t.InternalGroup_Id);
            
            // Same pattern for operator groups, replacing OperatorGroups.Folder_Id. Here the key
            // lists the group column first, mirroring the table name.
            CreateTable(
                "dbo.OperatorGroupFolders",
                c => new
                    {
                        OperatorGroup_Id = c.Int(nullable: false),
                        Folder_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.OperatorGroup_Id, t.Folder_Id })
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Folders", t => t.Folder_Id, cascadeDelete: true)
                .Index(t => t.OperatorGroup_Id)
                .Index(t => t.Folder_Id);
            
            // The three KbCategory join tables record which customers, internal groups and
            // operator groups are linked to a category. Each link row is cascade-deleted with
            // either end.
            CreateTable(
                "dbo.KbCategoryCustomers",
                c => new
                    {
                        KbCategory_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.KbCategory_Id, t.Customer_Id })
                .ForeignKey("dbo.KbCategories", t => t.KbCategory_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.KbCategory_Id)
                .Index(t => t.Customer_Id);
            
            CreateTable(
                "dbo.KbCategoryInternalGroups",
                c => new
                    {
                        KbCategory_Id = c.Int(nullable: false),
                        InternalGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.KbCategory_Id, t.InternalGroup_Id })
                .ForeignKey("dbo.KbCategories", t => t.KbCategory_Id, cascadeDelete: true)
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .Index(t => t.KbCategory_Id)
                .Index(t => t.InternalGroup_Id);
            
            CreateTable(
                "dbo.KbCategoryOperatorGroups",
                c => new
                    {
                        KbCategory_Id = c.Int(nullable: false),
                        OperatorGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.KbCategory_Id, t.OperatorGroup_Id })
                .ForeignKey("dbo.KbCategories", t => t.KbCategory_Id, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .Index(t => t.KbCategory_Id)
                .Index(t => t.OperatorGroup_Id);
            
            // Links each predefined reply to any number of operator groups; deleting a reply
            // removes its links.
            CreateTable(
                "dbo.PredefinedReplyOperatorGroups",
                c => new
                    {
                        PredefinedReply_Id = c.Int(nullable: false),
                        OperatorGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PredefinedReply_Id, t.OperatorGroup_Id })
                .ForeignKey("dbo.PredefinedReplies", t => t.PredefinedReply_Id, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .Index(t => t.PredefinedReply_Id)
                .Index(t => t.OperatorGroup_Id);
            
            // Replaces InternalGroups.UserAwaitingForApproval_Id, so one internal group can now be
            // linked to several pending users.
            CreateTable(
                "dbo.UserAwaitingForApprovalInternalGroups",
                c => new
                    {
                        UserAwaitingForApproval_Id = c.Int(nullable: false),
                        InternalGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserAwaitingForApproval_Id, t.InternalGroup_Id })
                .ForeignKey("dbo.UserAwaitingForApproval", t => t.UserAwaitingForApproval_Id, cascadeDelete: true)
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .Index(t => t.UserAwaitingForApproval_Id)
                .Index(t => t.InternalGroup_Id);
            
            // These are non-nullable columns added to a table that may already hold rows, so each
            // existing category needs a value for them. Users is a nullable string with no length
            // limit.
            AddColumn("dbo.KbCategories", "InheritsFromParentDocument", c => c.Boolean(nullable: false));
            AddColumn("dbo.KbCategories", "RestrictVisibility", c => c.Boolean(nullable: false));
            AddColumn("dbo.KbCategories", "Users", c => c.String());
            // Rebuilds the key dropped above, now ordered KbArticle_Id then KbCategory_Id.
            AddPrimaryKey("dbo.KbArticleKbCategories", new[] { "KbArticle_Id", "KbCategory_Id" });
            // The earlier foreign keys and indexes on these columns are already gone, so they can
            // now be removed. Up copies none of their values into the new join tables before
            // dropping them.
            DropColumn("dbo.Customers", "Folder_Id");
            DropColumn("dbo.InternalGroups", "Folder_Id");
            DropColumn("dbo.InternalGroups", "UserAwaitingForApproval_Id");
            DropColumn("dbo.OperatorGroups", "Folder_Id");
        }
        
        /// <summary>
        /// Reverses Up, starting by recreating the old columns so the later CreateIndex and
        /// AddForeignKey calls have something to attach to.
        /// </summary>
        public override void Down()
        {
            // The columns come back nullable and empty. Down does not copy values back from the
            // join tables, so every restored Folder_Id and UserAwaitingForApproval_Id is null.
            AddColumn("dbo.OperatorGroups", "Folder_Id", c => c.Int());
            AddColumn("dbo.InternalGroups", "UserAwaitingForApproval_Id", c => c.Int());
            AddColumn("dbo.InternalGroups", "Folder_Id", c => c.Int());
            AddColumn("dbo.Customers", "Folder_Id", c => c.Int());
            // Foreign keys on the join tables and on PredefinedReplies are removed before their
            // indexes and tables are dropped.
            DropForeignKey("dbo.UserAwaitingForApprovalInternalGroups", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.UserAwaitingForApprovalInternalGroups", "UserAwaitingForApproval_Id", "dbo.UserAwaitingForApproval");
            DropForeignKey("dbo.PredefinedReplyOperatorGroups", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.PredefinedReplyOperatorGroups", "PredefinedReply_Id", "dbo.PredefinedReplies");
            DropForeignKey("dbo.PredefinedReplies", "CategoryId", "dbo.PredefinedReplyCategories");
            DropForeignKey("dbo.KbCategoryOperatorGroups", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.KbCategoryOperatorGroups", "KbCategory_Id", "dbo.KbCategories");
            DropForeignKey("dbo.KbCategoryInternalGroups", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.KbCategoryInternalGroups", "KbCategory_Id", "dbo.KbCategories");
            DropForeignKey("dbo.KbCategoryCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.KbCategoryCustomers", "KbCategory_Id", "dbo.KbCategories");
            DropForeignKey("dbo.OperatorGroupFolders", "Folder_Id", "dbo.Folders");
            DropForeignKey("dbo.OperatorGroupFolders", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.FolderInternalGroups", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.FolderInternalGroups", "Folder_Id", "dbo.Folders");
            DropForeignKey("dbo.FolderCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.FolderCustomers", "Folder_Id", "dbo.Folders");
            DropIndex("dbo.UserAwaitingForApprovalInternalGroups", new[] { "InternalGroup_Id" });
            DropIndex("dbo.UserAwaitingForApprovalInternalGroups", new[] { "UserAwaitingForApproval_Id" });
            DropIndex("dbo.PredefinedReplyOperatorGroups", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.PredefinedReplyOperatorGroups", new[] { "PredefinedReply_Id" });
            DropIndex("dbo.KbCategoryOperatorGroups", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.KbCategoryOperatorGroups", new[] { "KbCategory_Id" });
            DropIndex("dbo.KbCategoryInternalGroups", new[] { "InternalGroup_Id" });
            DropIndex("dbo.KbCategoryInternalGroups", new[] { "KbCategory_Id" });
            DropIndex("dbo.KbCategoryCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.KbCategoryCustomers", new[] { "KbCategory_Id" });
            DropIndex("dbo.OperatorGroupFolders", new[] { "Folder_Id" });
            DropIndex("dbo.OperatorGroupFolders", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.FolderInternalGroups", new[] { "InternalGroup_Id" });
            DropIndex("dbo.FolderInternalGroups", new[] { "Folder_Id" });
            DropIndex("dbo.FolderCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.FolderCustomers", new[] { "Folder_Id" });
            // This is the index created by the .Index call on PredefinedReplies in Up.
            DropIndex("dbo.PredefinedReplies", new[] { "CategoryId" });
            // Dropped here so it can be re-added below with the original column order,
            // KbCategory_Id first.
            DropPrimaryKey("dbo.KbArticleKbCategories");
            DropColumn("dbo.KbCategories", "Users");
            DropColumn("dbo.KbCategories", "RestrictVisibility");
            DropColumn("dbo.KbCategories", "InheritsFromParentDocument");
            // The join tables are dropped before PredefinedReplies and PredefinedReplyCategories.
            // PredefinedReplyOperatorGroups points at PredefinedReplies, so their order matters.
            DropTable("dbo.UserAwaitingForApprovalInternalGroups");
            DropTable("dbo.PredefinedReplyOperatorGroups");
            DropTable("dbo.KbCategoryOperatorGroups");
            DropTable("dbo.KbCategoryInternalGroups");
            DropTable("dbo.KbCategoryCustomers");
            DropTable("dbo.OperatorGroupFolders");
            DropTable("dbo.FolderInternalGroups");
            DropTable("dbo.FolderCustomers");
            DropTable("dbo.PredefinedReplyCategories");
            // PredefinedReplies goes after the join table that referenced it. Its foreign key to
            // the categories table was removed above, so the order of these last two drops does
            // not hinge on that key.
            DropTable("dbo.PredefinedReplies");
            // The table still carries its new name at this point; the rename back happens last.
            AddPrimaryKey("dbo.KbArticleKbCategories", new[] { "KbCategory_Id", "KbArticle_Id" });
            // Indexes are recreated before the foreign keys that use these columns. Down adds the
            // foreign keys without cascade delete.
            CreateIndex("dbo.OperatorGroups", "Folder_Id");
            CreateIndex("dbo.InternalGroups", "UserAwaitingForApproval_Id");
            CreateIndex("dbo.InternalGroups", "Folder_Id");
            CreateIndex("dbo.Customers", "Folder_Id");
            // With the restored columns all null, these constraints pass on existing rows.
            AddForeignKey("dbo.InternalGroups", "UserAwaitingForApproval_Id", "dbo.UserAwaitingForApproval", "Id");
            AddForeignKey("dbo.OperatorGroups", "Folder_Id", "dbo.Folders", "Id");
            AddForeignKey("dbo.InternalGroups", "Folder_Id", "dbo.Folders", "Id");
            AddForeignKey("dbo.Customers", "Folder_Id", "dbo.Folders", "Id");
            // Done last so every key operation above can refer to KbArticleKbCategories, the name
            // Up gave the table.
            RenameTable("dbo.KbArticleKbCategories", "KbCategoryKbArticles");
        }
    }
}
