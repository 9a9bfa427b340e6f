/*
 * Adds eight non-nullable boolean flag columns to dbo.Services in Up and removes them in Down. The
 * four access flags cover incidents, service requests, problems and changes, and default to false.
 * The four deadline flags cover the same ticket kinds and default to true. Existing service rows
 * take these defaults when the migration runs. Down drops the same eight columns in reverse order,
 * which discards any values they held.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AllowAccessToOtherOperatorsTicketsAndAllowChangeDeadline : DbMigration
    {
        public override void Up()
        {
            // The false default means rows already in the table start with access to other
            // operators' tickets switched off until they are changed.
            AddColumn("dbo.Services", "AllowAccessToOtherOperatorsIncidents", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowAccessToOtherOperatorsServiceRequests", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowAccessToOtherOperatorsProblems", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowAccessToOtherOperatorsChanges", c => c.Boolean(nullable: false, defaultValue: false));
            // These deadline flags default to true, so existing services keep allowing deadline
            // changes after the upgrade.
            AddColumn("dbo.Services", "AllowChangeDeadlineForIncidents", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowChangeDeadlineForServiceRequests", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowChangeDeadlineForProblems", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowChangeDeadlineForChanges", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "AllowChangeDeadlineForChanges");
            DropColumn("dbo.Services", "AllowChangeDeadlineForProblems");
            DropColumn("dbo.Services", "AllowChangeDeadlineForServiceRequests");
            DropColumn("dbo.Services", "AllowChangeDeadlineForIncidents");
            DropColumn("dbo.Services", "AllowAccessToOtherOperatorsChanges");
            DropColumn("dbo.Services", "AllowAccessToOtherOperatorsProblems");
            DropColumn("dbo.Services", "AllowAccessToOtherOperatorsServiceRequests");
            DropColumn("dbo.Services", "AllowAccessToOtherOperatorsIncidents");
        }
    }
}
