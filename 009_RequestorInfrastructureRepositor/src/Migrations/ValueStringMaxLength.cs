/*
 * Caps two rule-value text columns at 256 characters and adds lookup indexes on approval flags;
 * Down drops the indexes and widens the columns again.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ValueStringMaxLength : DbMigration
    {
        public override void Up()
        {
            // Values are cut to 256 characters before AlterColumn, because SQL Server rejects
            // narrowing a column that holds longer data; a 300-character value keeps its first
            // 256.
            Sql("UPDATE dbo.ReportConditions SET ValueString = LEFT(ValueString, 256) WHERE ValueString IS NOT NULL");
            AlterColumn("dbo.ReportConditions", "ValueString", c => c.String(maxLength: 256));
            Sql("UPDATE dbo.ViewRuleValues SET RuleValueString = LEFT(RuleValueString, 256) WHERE RuleValueString IS NOT NULL");
            AlterColumn("dbo.ViewRuleValues", "RuleValueString", c => c.String(maxLength: 256));
            CreateIndex("dbo.TicketApprovals", "Finished");
            CreateIndex("dbo.TicketApprovals", "Approved");
            CreateIndex("dbo.TicketApprovalItemApprovingUsers", "Approved");
        }

        public override void Down()
        {
            DropIndex("dbo.TicketApprovalItemApprovingUsers", new[] { "Approved" });
            DropIndex("dbo.TicketApprovals", new[] { "Approved" });
            DropIndex("dbo.TicketApprovals", new[] { "Finished" });
            // Widening the column back does not restore text that Up cut off.
            AlterColumn("dbo.ViewRuleValues", "RuleValueString", c => c.String());
            AlterColumn("dbo.ReportConditions", "ValueString", c => c.String());
        }
    }
}
