/*
 * Adds AllowDeadline flags for the four ticket kinds to services, seeds them from the existing
 * AllowChangeDeadline flags, and drops AllowSelectPriorityForServiceRequests. Down drops the four
 * new columns and re-adds the dropped one; the AllowChangeDeadline columns are untouched both
 * ways.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceDeadlineSettings : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services", "AllowDeadlineForIncidents", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowDeadlineForServiceRequests", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowDeadlineForProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowDeadlineForChanges", c => c.Boolean(nullable: false));
            DropColumn("dbo.Services", "AllowSelectPriorityForServiceRequests");
            // These updates must run after the AddColumn calls above because they write the new
            // columns. For example, a service with AllowChangeDeadlineForIncidents = 1 gets
            // AllowDeadlineForIncidents = 1, while rows with 0 keep the value the column got when
            // added.
            Sql("UPDATE dbo.Services SET AllowDeadlineForIncidents = 1 WHERE AllowChangeDeadlineForIncidents = 1");
            Sql("UPDATE dbo.Services SET AllowDeadlineForServiceRequests = 1 WHERE AllowChangeDeadlineForServiceRequests = 1");
            Sql("UPDATE dbo.Services SET AllowDeadlineForProblems = 1 WHERE AllowChangeDeadlineForProblems = 1");
            Sql("UPDATE dbo.Services SET AllowDeadlineForChanges = 1 WHERE AllowChangeDeadlineForChanges = 1");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Services", "AllowSelectPriorityForServiceRequests", c => c.Boolean(nullable: false));
            DropColumn("dbo.Services", "AllowDeadlineForChanges");
            DropColumn("dbo.Services", "AllowDeadlineForProblems");
            DropColumn("dbo.Services", "AllowDeadlineForServiceRequests");
            DropColumn("dbo.Services", "AllowDeadlineForIncidents");
        }
    }
}
