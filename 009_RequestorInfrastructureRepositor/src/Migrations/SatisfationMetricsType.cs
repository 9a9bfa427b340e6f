/*
 * Replaces the boolean Nps column of dbo.Satisfactions with an integer MetricsType column,
 * carrying each row's flag over as a number; Down adds Nps back and drops MetricsType.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SatisfationMetricsType : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Satisfactions", "MetricsType", c => c.Int(nullable: false));
            // Rows with Nps false get MetricsType 1, and rows with Nps true get 2.
            Sql("UPDATE dbo.Satisfactions SET MetricsType = 1 WHERE Nps = 0");
            Sql("UPDATE dbo.Satisfactions SET MetricsType = 2 WHERE Nps = 1");
            DropColumn("dbo.Satisfactions", "Nps");            
            //PS: DROP COLUMN must be the last to avoid losing the value for ALTER sentences
        }
        
        public override void Down()
        {
            // The restored Nps column gets none of MetricsType's values.
            AddColumn("dbo.Satisfactions", "Nps", c => c.Boolean(nullable: false));
            DropColumn("dbo.Satisfactions", "MetricsType");
        }
    }
}
