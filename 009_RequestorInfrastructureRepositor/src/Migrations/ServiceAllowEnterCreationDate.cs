/*
 * Adds four non-nullable boolean flags to services, one each for incidents, service requests,
 * problems and changes. Down drops them in the reverse of the order Up created them.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceAllowEnterCreationDate : DbMigration
    {
        public override void Up()
        {
            // Non-nullable, so every service row holds true or false for each flag and never NULL.
            AddColumn("dbo.Services", "AllowEnterCreationDateForIncidents", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowEnterCreationDateForServiceRequests", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowEnterCreationDateForProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowEnterCreationDateForChanges", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "AllowEnterCreationDateForChanges");
            DropColumn("dbo.Services", "AllowEnterCreationDateForProblems");
            DropColumn("dbo.Services", "AllowEnterCreationDateForServiceRequests");
            DropColumn("dbo.Services", "AllowEnterCreationDateForIncidents");
        }
    }
}
