namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class ReportAddGraphTypes : DbMigration
    {
        public override void Up()
        {
            this.AddColumn("dbo.Reports", "LineGraphType", c => c.Int(nullable: false));
            this.AddColumn("dbo.Reports", "ReportGraphType", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            this.DropColumn("dbo.Reports", "ReportGraphType");
            this.DropColumn("dbo.Reports", "LineGraphType");
        }
    }
}
