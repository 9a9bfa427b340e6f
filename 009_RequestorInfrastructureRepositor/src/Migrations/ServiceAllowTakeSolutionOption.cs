/*
 * Adds four required boolean flags to services, one each for incidents, service requests, problems
 * and changes. Down drops them in the reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceAllowTakeSolutionOption : DbMigration
    {
        public override void Up()
        {
            // All four columns are non-nullable and, unlike the From column on configuration
            // items, name no default value here.
            AddColumn("dbo.Services", "AllowTakeSolutionForIncidents", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowTakeSolutionForServiceRequests", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowTakeSolutionForProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowTakeSolutionForChanges", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Only these four columns are removed. Nothing else Up touched needs restoring.
            DropColumn("dbo.Services", "AllowTakeSolutionForChanges");
            DropColumn("dbo.Services", "AllowTakeSolutionForProblems");
            DropColumn("dbo.Services", "AllowTakeSolutionForServiceRequests");
            DropColumn("dbo.Services", "AllowTakeSolutionForIncidents");
        }
    }
}
