/*
 * Adds four non-nullable boolean columns to dbo.Services, one for each ticket kind. Down drops the
 * same four in reverse order of creation, losing their stored values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AllowSelectSolverBySubmitter : DbMigration
    {
        public override void Up()
        {
            // Each column defaults to true, so every service row that exists when Up runs starts
            // with solver selection by the submitter enabled.
            AddColumn("dbo.Services", "AllowSelectSolverBySubmitterForIncidents", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowSelectSolverBySubmitterForServiceRequests", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowSelectSolverBySubmitterForProblems", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowSelectSolverBySubmitterForChanges", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "AllowSelectSolverBySubmitterForChanges");
            DropColumn("dbo.Services", "AllowSelectSolverBySubmitterForProblems");
            DropColumn("dbo.Services", "AllowSelectSolverBySubmitterForServiceRequests");
            DropColumn("dbo.Services", "AllowSelectSolverBySubmitterForIncidents");
        }
    }
}
