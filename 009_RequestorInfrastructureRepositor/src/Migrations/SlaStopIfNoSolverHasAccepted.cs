/*
 * Adds a non-nullable boolean StopIfNoSolverHasAccepted column to Slas in Up, and Down drops it
 * again.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SlaStopIfNoSolverHasAccepted : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Slas", "StopIfNoSolverHasAccepted", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Slas", "StopIfNoSolverHasAccepted");
        }
    }
}
