namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class ReportConditionCategory : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ReportConditionCategory));
        
        public override void Up()
        {
            AddColumn("dbo.ReportConditions", "CategoryId", c => c.Int());
            CreateIndex("dbo.ReportConditions", "CategoryId");
            AddForeignKey("dbo.ReportConditions", "CategoryId", "dbo.Categories", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ReportConditions", "CategoryId", "dbo.Categories");
            DropIndex("dbo.ReportConditions", new[] { "CategoryId" });
            DropColumn("dbo.ReportConditions", "CategoryId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201809271552044_ReportConditionCategory"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
