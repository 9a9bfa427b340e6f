/*
 * Schema migration for knowledge-base articles. Up adds a per-user article table, nullable article
 * links on customers and groups, and main-category, visibility and inheritance columns on
 * articles, then fills them with SQL before constraining them. The SQL steps rely on their order.
 * Down reverses the schema changes in roughly the opposite order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NewInheritForArticle : DbMigration
    {
        public override void Up()
        {
            // The composite key allows each user-article pair once, and cascadeDelete removes
            // these rows when their article is deleted.
            CreateTable(
                "dbo.KbArticleUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        KbArticleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.KbArticleId })
                .ForeignKey("dbo.KbArticles", t => t.KbArticleId, cascadeDelete: true)
                .Index(t => t.KbArticleId);
            
            // These columns are nullable, so existing customers and groups start with no article
            // linked.
            AddColumn("dbo.Customers", "KbArticle_Id", c => c.Int());
            AddColumn("dbo.InternalGroups", "KbArticle_Id", c => c.Int());
            AddColumn("dbo.OperatorGroups", "KbArticle_Id", c => c.Int());
            AddColumn("dbo.KbArticles", "MainCategoryId", c => c.Int(nullable: false));
            AddColumn("dbo.KbArticles", "RestrictVisibility", c => c.Boolean(nullable: false));
            AddColumn("dbo.KbArticles", "InheritsFromParentDocument", c => c.Boolean(nullable: false));
            CreateIndex("dbo.Customers", "KbArticle_Id");
            CreateIndex("dbo.InternalGroups", "KbArticle_Id");
            CreateIndex("dbo.OperatorGroups", "KbArticle_Id");
            CreateIndex("dbo.KbArticles", "MainCategoryId");
            AddForeignKey("dbo.Customers", "KbArticle_Id", "dbo.KbArticles", "Id");
            AddForeignKey("dbo.InternalGroups", "KbArticle_Id", "dbo.KbArticles", "Id");
            AddForeignKey("dbo.OperatorGroups", "KbArticle_Id", "dbo.KbArticles", "Id");
            // Gives each article one of its existing category links: the join rows are numbered
            // per article, and the row with rn = 1 supplies MainCategoryId. For example, an
            // article linked to categories 3 and 5 gets one of the two.
            Sql(@"UPDATE dbo.KbArticles
SET MainCategoryId = (SELECT [KbCategory_Id]
  FROM(SELECT [KbCategory_Id],[KbArticle_Id], ROW_NUMBER() OVER(PARTITION BY [KbArticle_Id] ORDER BY [KbArticle_Id] DESC) rn
  FROM [dbo].[KbArticleKbCategories]) a
  WHERE rn = 1 AND KbArticle_Id = dbo.KbArticles.Id)");
            // This must follow the update above. It removes the join row that matches the new main
            // category, so that category is held only in MainCategoryId.
            Sql(@"DELETE w FROM [dbo].[KbArticleKbCategories] w
      INNER JOIN [dbo].[KbArticles] a ON a.Id = w.KbArticle_Id
	  WHERE w.KbCategory_Id = a.MainCategoryId");
            // Sets the flag where the main category is operators-only and not
            // visibility-restricted, and the article's OperatorsOnly value matches the category's.
            Sql(@"UPDATE a
   SET a.[InheritsFromParentDocument] = 1
   FROM  [dbo].[KbArticles] a 
 INNER JOIN [dbo].[KbCategories] c ON c.Id = a.MainCategoryId
 WHERE c.OperatorsOnly = 1 AND a.OperatorsOnly = c.OperatorsOnly AND c.RestrictVisibility = 0");

            // This constraint is added after the SQL, so it is checked against the filled-in
            // category ids.
            AddForeignKey("dbo.KbArticles", "MainCategoryId", "dbo.KbCategories", "Id");
            RenameTable("dbo.KbArticleKbCategories", "KbCategoryKbArticles");
            DropPrimaryKey("dbo.KbCategoryKbArticles");
            AddPrimaryKey("dbo.KbCategoryKbArticles", new[] { "KbCategory_Id", "KbArticle_Id" });
        }
        
        public override void Down()
        {
            // Foreign keys are dropped first and indexes next, before the columns they reference.
            // Only the schema is reversed; the join rows deleted in Up are not restored.
            DropForeignKey("dbo.KbArticles", "MainCategoryId", "dbo.KbCategories");
            DropForeignKey("dbo.OperatorGroups", "KbArticle_Id", "dbo.KbArticles");
            DropForeignKey("dbo.KbArticleUsers", "KbArticleId", "dbo.KbArticles");
            DropForeignKey("dbo.InternalGroups", "KbArticle_Id", "dbo.KbArticles");
            DropForeignKey("dbo.Customers", "KbArticle_Id", "dbo.KbArticles");
            DropIndex("dbo.KbArticleUsers", new[] { "KbArticleId" });
            DropIndex("dbo.KbArticles", new[] { "MainCategoryId" });
            DropIndex("dbo.OperatorGroups", new[] { "KbArticle_Id" });
            DropIndex("dbo.InternalGroups", new[] { "KbArticle_Id" });
            DropIndex("dbo.Customers", new[] { "KbArticle_Id" });
            DropPrimaryKey("dbo.KbCategoryKbArticles");
            DropColumn("dbo.KbArticles", "InheritsFromParentDocument");
            DropColumn("dbo.KbArticles", "RestrictVisibility");
            DropColumn("dbo.KbArticles", "MainCategoryId");
            DropColumn("dbo.OperatorGroups", "KbArticle_Id");
            DropColumn("dbo.InternalGroups", "KbArticle_Id");
            DropColumn("dbo.Customers", "KbArticle_Id");
            DropTable("dbo.KbArticleUsers");
            AddPrimaryKey("dbo.KbCategoryKbArticles", new[] { "KbArticle_Id", "KbCategory_Id" });
            RenameTable("dbo.KbCategoryKbArticles", "KbArticleKbCategories");
        }
    }
}
