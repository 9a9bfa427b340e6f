namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class ViewRuleAndReportConditionSla : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.ViewRules", "SlaId", c => c.Int());
            AddColumn("dbo.ReportConditions", "SlaId", c => c.Int());
            CreateIndex("dbo.ViewRules", "SlaId");
            CreateIndex("dbo.ReportConditions", "SlaId");
            AddForeignKey("dbo.ViewRules", "SlaId", "dbo.Slas", "Id");
            AddForeignKey("dbo.ReportConditions", "SlaId", "dbo.Slas", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ReportConditions", "SlaId", "dbo.Slas");
            DropForeignKey("dbo.ViewRules", "SlaId", "dbo.Slas");
            DropIndex("dbo.ReportConditions", new[] { "SlaId" });
            DropIndex("dbo.ViewRules", new[] { "SlaId" });
            DropColumn("dbo.ReportConditions", "SlaId");
            DropColumn("dbo.ViewRules", "SlaId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201501151542264_ViewRuleAndReportConditionSla"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(ViewRuleAndReportConditionSla));
    }
}
