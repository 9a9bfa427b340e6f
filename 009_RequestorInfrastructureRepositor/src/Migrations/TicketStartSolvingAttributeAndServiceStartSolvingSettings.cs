namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketStartSolvingAttributeAndServiceStartSolvingSettings : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketStartSolvingAttributeAndServiceStartSolvingSettings));
        
        string IMigrationMetadata.Id
        {
            get { return "201510300835593_TicketStartSolvingAttributeAndServiceStartSolvingSettings"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.Tickets", "StartSolvingUTC", c => c.DateTime());
            AddColumn("dbo.Services", "AllowEnterStartSolvingDateForIncidents", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowEnterStartSolvingDateForServiceRequests", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowEnterStartSolvingDateForProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowEnterStartSolvingDateForChanges", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowChangeStartSolvingDateTimeForIncidents", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowChangeStartSolvingDateTimeForServiceRequests", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowChangeStartSolvingDateTimeForProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowChangeStartSolvingDateTimeForChanges", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "AllowChangeStartSolvingDateTimeForChanges");
            DropColumn("dbo.Services", "AllowChangeStartSolvingDateTimeForProblems");
            DropColumn("dbo.Services", "AllowChangeStartSolvingDateTimeForServiceRequests");
            DropColumn("dbo.Services", "AllowChangeStartSolvingDateTimeForIncidents");
            DropColumn("dbo.Services", "AllowEnterStartSolvingDateForChanges");
            DropColumn("dbo.Services", "AllowEnterStartSolvingDateForProblems");
            DropColumn("dbo.Services", "AllowEnterStartSolvingDateForServiceRequests");
            DropColumn("dbo.Services", "AllowEnterStartSolvingDateForIncidents");
            DropColumn("dbo.Tickets", "StartSolvingUTC");
        }
    }
}
