/*
 * Links SLA goal conditions to an optional category through a nullable CategoryId column, an index
 * on it and a foreign key to Categories.Id.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class SlaGoalCategory : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.SlaGoalConditions", "CategoryId", c => c.Int());
            CreateIndex("dbo.SlaGoalConditions", "CategoryId");
            AddForeignKey("dbo.SlaGoalConditions", "CategoryId", "dbo.Categories", "Id");
        }
        
        public override void Down()
        {
            // The foreign key and index go before the column because both depend on it, and
            // DropColumn would fail while they exist.
            DropForeignKey("dbo.SlaGoalConditions", "CategoryId", "dbo.Categories");
            DropIndex("dbo.SlaGoalConditions", new[] { "CategoryId" });
            DropColumn("dbo.SlaGoalConditions", "CategoryId");
        }
    }
}
