namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ReportAddCategoryToListView : DbMigration
    {
        public override void Up()
        {
            // Nullable, as the model maps it: only a Categories column names a category, and
            // existing columns keep none.
            AddColumn("dbo.ReportColumns", "CategoryId", c => c.Int());
            CreateIndex("dbo.ReportColumns", "CategoryId");
            // The index is built before the foreign key. Deleting a category also deletes its
            // report columns.
            AddForeignKey("dbo.ReportColumns", "CategoryId", "dbo.Categories", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            // The foreign key is dropped before the index and column it relies on.
            DropForeignKey("dbo.ReportColumns", "CategoryId", "dbo.Categories");
            DropIndex("dbo.ReportColumns", new[] { "CategoryId" });
            DropColumn("dbo.ReportColumns", "CategoryId");
        }
    }
}
