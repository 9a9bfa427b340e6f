/*
 * Converts knowledge-base access rules between two database shapes. In the old shape, Customers,
 * InternalGroups and OperatorGroups each point at one KbArticle through a KbArticle_Id column, and
 * categories and articles carry two boolean flags. In the new shape, those links are held in three
 * join tables, and the two flags become a single integer Visibility column. Up also renames four
 * existing join tables and rebuilds their composite keys in the new column order, and Down undoes
 * each step in roughly reverse order. Within each method, constraints are dropped before the
 * columns they cover, and the new values are filled in before the old source columns are dropped.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ReworkKbRights : DbMigration
    {
        /// <summary>
        /// The renames come first because every later call in this method uses the new table names.
        /// </summary>
        public override void Up()
        {
            RenameTable("dbo.InternalGroupDashboards", "DashboardInternalGroups");
            RenameTable("dbo.KbCategoryInternalGroups", "InternalGroupKbCategories");
            RenameTable("dbo.OperatorGroupFolders", "FolderOperatorGroups");
            RenameTable("dbo.KbCategoryOperatorGroups", "OperatorGroupKbCategories");
            // A column cannot be dropped while a foreign key or index still covers it, so these
            // are cleared here and the KbArticle_Id columns themselves are dropped at the end.
            DropForeignKey("dbo.Customers", "KbArticle_Id", "dbo.KbArticles");
            DropForeignKey("dbo.InternalGroups", "KbArticle_Id", "dbo.KbArticles");
            DropForeignKey("dbo.OperatorGroups", "KbArticle_Id", "dbo.KbArticles");
            DropIndex("dbo.Customers", new[] { "KbArticle_Id" });
            DropIndex("dbo.InternalGroups", new[] { "KbArticle_Id" });
            DropIndex("dbo.OperatorGroups", new[] { "KbArticle_Id" });
            // The keys of the renamed tables are removed now and added back below with their
            // columns ordered to match the new table names.
            DropPrimaryKey("dbo.DashboardInternalGroups");
            DropPrimaryKey("dbo.InternalGroupKbCategories");
            DropPrimaryKey("dbo.FolderOperatorGroups");
            DropPrimaryKey("dbo.OperatorGroupKbCategories");
            // Each link row pairs one internal group with one article, and the composite key lets
            // a pair appear only once. Cascade delete removes the link rows when either side is
            // deleted.
            CreateTable(
                "dbo.InternalGroupKbArticles",
                c => new
                    {
                        InternalGroup_Id = c.Int(nullable: false),
                        KbArticle_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalGroup_Id, t.KbArticle_Id })
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.KbArticles", t => t.KbArticle_Id, cascadeDelete: true)
                .Index(t => t.InternalGroup_Id)
                .Index(t => t.KbArticle_Id);
            
            CreateTable(
                "dbo.OperatorGroupKbArticles",
                c => new
                    {
                        OperatorGroup_Id = c.Int(nullable: false),
                        KbArticle_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.OperatorGroup_Id, t.KbArticle_Id })
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.KbArticles", t => t.KbArticle_Id, cascadeDelete: true)
                .Index(t => t.OperatorGroup_Id)
                .Index(t => t.KbArticle_Id);
            
            CreateTable(
                "dbo.KbArticleCustomers",
                c => new
                    {
                        KbArticle_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.KbArticle_Id, t.Customer_Id })
                .ForeignKey("dbo.KbArticles", t => t.KbArticle_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.KbArticle_Id)
                .Index(t => t.Customer_Id);
            
            // Both columns are non-nullable with no explicit default, and the updates below give
            // every old flag combination a value.
            AddColumn("dbo.KbCategories", "Visibility", c => c.Int(nullable: false));
            AddColumn("dbo.KbArticles", "Visibility", c => c.Int(nullable: false));
            // The mapping is RestrictVisibility/OperatorsOnly 0/0 to 1, 0/1 to 2, 1/0 to 3 and 1/1
            // to 2. When both flags are set, OperatorsOnly wins: a row with both set to 1 ends
            // with Visibility 2.
            Sql("UPDATE dbo.KbCategories SET Visibility = 1 WHERE RestrictVisibility = 0 AND OperatorsOnly = 0");
            Sql("UPDATE dbo.KbArticles SET Visibility = 1 WHERE RestrictVisibility = 0 AND OperatorsOnly = 0");
            Sql("UPDATE dbo.KbCategories SET Visibility = 2 WHERE RestrictVisibility = 0 AND OperatorsOnly = 1");
            Sql("UPDATE dbo.KbArticles SET Visibility = 2 WHERE RestrictVisibility = 0 AND OperatorsOnly = 1");
            Sql("UPDATE dbo.KbCategories SET Visibility = 3 WHERE RestrictVisibility = 1 AND OperatorsOnly = 0");
            Sql("UPDATE dbo.KbArticles SET Visibility = 3 WHERE RestrictVisibility = 1 AND OperatorsOnly = 0");
            Sql("UPDATE dbo.KbCategories SET Visibility = 2 WHERE RestrictVisibility = 1 AND OperatorsOnly = 1");
            Sql("UPDATE dbo.KbArticles SET Visibility = 2 WHERE RestrictVisibility = 1 AND OperatorsOnly = 1");
            // The key columns are in the same order as the words in the new table name, for
            // example Dashboard_Id before InternalGroup_Id for DashboardInternalGroups.
            AddPrimaryKey("dbo.DashboardInternalGroups", new[] { "Dashboard_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.InternalGroupKbCategories", new[] { "InternalGroup_Id", "KbCategory_Id" });
            AddPrimaryKey("dbo.FolderOperatorGroups", new[] { "Folder_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.OperatorGroupKbCategories", new[] { "OperatorGroup_Id", "KbCategory_Id" });
            // The flag columns are dropped only after the updates above have read them.
            DropColumn("dbo.Customers", "KbArticle_Id");
            DropColumn("dbo.InternalGroups", "KbArticle_Id");
            DropColumn("dbo.OperatorGroups", "KbArticle_Id");
            DropColumn("dbo.KbCategories", "RestrictVisibility");
            DropColumn("dbo.KbCategories", "OperatorsOnly");
            DropColumn("dbo.KbArticles", "RestrictVisibility");
            DropColumn("dbo.KbArticles", "OperatorsOnly");
        }
        
        /// <summary>
        /// Down restores the earlier shape. It runs its steps in reverse dependency order: new
        /// constraints are removed first, and the old names are restored last.
        /// </summary>
        public override void Down()
        {
            // The restored flags are non-nullable, so both start false, and only the updates below
            // set them to true.
            AddColumn("dbo.KbArticles", "OperatorsOnly", c => c.Boolean(nullable: false));
            AddColumn("dbo.KbArticles", "RestrictVisibility", c => c.Boolean(nullable: false));
            AddColumn("dbo.KbCategories", "OperatorsOnly", c => c.Boolean(nullable: false));
            AddColumn("dbo.KbCategories", "RestrictVisibility", c => c.Boolean(nullable: false));
            // These columns are restored as nullable ints with their own index and foreign key,
            // added further down.
            AddColumn("dbo.OperatorGroups", "KbArticle_Id", c => c.Int());
            AddColumn("dbo.InternalGroups", "KbArticle_Id", c => c.Int());
            AddColumn("dbo.Customers", "KbArticle_Id", c => c.Int());
            // The foreign keys and indexes of the three join tables must be gone before the tables
            // can be dropped.
            DropForeignKey("dbo.KbArticleCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.KbArticleCustomers", "KbArticle_Id", "dbo.KbArticles");
            DropForeignKey("dbo.OperatorGroupKbArticles", "KbArticle_Id", "dbo.KbArticles");
            DropForeignKey("dbo.OperatorGroupKbArticles", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.InternalGroupKbArticles", "KbArticle_Id", "dbo.KbArticles");
            DropForeignKey("dbo.InternalGroupKbArticles", "InternalGroup_Id", "dbo.InternalGroups");
            DropIndex("dbo.KbArticleCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.KbArticleCustomers", new[] { "KbArticle_Id" });
            DropIndex("dbo.OperatorGroupKbArticles", new[] { "KbArticle_Id" });
            DropIndex("dbo.OperatorGroupKbArticles", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.InternalGroupKbArticles", new[] { "KbArticle_Id" });
            DropIndex("dbo.InternalGroupKbArticles", new[] { "InternalGroup_Id" });
            DropPrimaryKey("dbo.OperatorGroupKbCategories");
            DropPrimaryKey("dbo.FolderOperatorGroups");
            DropPrimaryKey("dbo.InternalGroupKbCategories");
            DropPrimaryKey("dbo.DashboardInternalGroups");
            // Visibility 2 sets only OperatorsOnly and Visibility 3 sets only RestrictVisibility,
            // while Visibility 1 leaves both false. For example, a row that had both flags set
            // before Up comes back with only OperatorsOnly set.
            Sql("UPDATE dbo.KbCategories SET OperatorsOnly = 1 WHERE Visibility = 2");
            Sql("UPDATE dbo.KbArticles SET OperatorsOnly = 1 WHERE Visibility = 2");
            Sql("UPDATE dbo.KbCategories SET RestrictVisibility = 1 WHERE Visibility = 3");
            Sql("UPDATE dbo.KbArticles SET RestrictVisibility = 1 WHERE Visibility = 3");
            // Visibility is dropped only after the flag updates have read it.
            DropColumn("dbo.KbArticles", "Visibility");
            DropColumn("dbo.KbCategories", "Visibility");
            DropTable("dbo.KbArticleCustomers");
            DropTable("dbo.OperatorGroupKbArticles");
            DropTable("dbo.InternalGroupKbArticles");
            // The keys are rebuilt in their earlier column order, with the columns matching the
            // old names restored below. For example, KbCategory_Id comes before OperatorGroup_Id.
            AddPrimaryKey("dbo.OperatorGroupKbCategories", new[] { "KbCategory_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.FolderOperatorGroups", new[] { "OperatorGroup_Id", "Folder_Id" });
            AddPrimaryKey("dbo.InternalGroupKbCategories", new[] { "KbCategory_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.DashboardInternalGroups", new[] { "InternalGroup_Id", "Dashboard_Id" });
            // The index is created before the foreign key on each KbArticle_Id column, mirroring
            // how Up dropped them.
            CreateIndex("dbo.OperatorGroups", "KbArticle_Id");
            CreateIndex("dbo.InternalGroups", "KbArticle_Id");
            CreateIndex("dbo.Customers", "KbArticle_Id");
            AddForeignKey("dbo.OperatorGroups", "KbArticle_Id", "dbo.KbArticles", "Id");
            AddForeignKey("dbo.InternalGroups", "KbArticle_Id", "dbo.KbArticles", "Id");
            AddForeignKey("dbo.Customers", "KbArticle_Id", "dbo.KbArticles", "Id");
            // The renames come last because the key calls above still address the tables by their
            // current names.
            RenameTable("dbo.OperatorGroupKbCategories", "KbCategoryOperatorGroups");
            RenameTable("dbo.FolderOperatorGroups", "OperatorGroupFolders");
            RenameTable("dbo.InternalGroupKbCategories", "KbCategoryInternalGroups");
            RenameTable("dbo.DashboardInternalGroups", "InternalGroupDashboards");
        }
    }
}
