namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ServiceAllowChangeCreationAndResolutionDateTime : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(ServiceAllowChangeCreationAndResolutionDateTime));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201509231229380_ServiceAllowChangeCreationAndResolutionDateTime"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.Services", "AllowChangeCreationDateTimeForIncidents", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowChangeCreationDateTimeForServiceRequests", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowChangeCreationDateTimeForProblems", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowChangeCreationDateTimeForChanges", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowChangeResolutionDateTimeForIncidents", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowChangeResolutionDateTimeForServiceRequests", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowChangeResolutionDateTimeForProblems", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "AllowChangeResolutionDateTimeForChanges", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "AllowChangeResolutionDateTimeForChanges");
            DropColumn("dbo.Services", "AllowChangeResolutionDateTimeForProblems");
            DropColumn("dbo.Services", "AllowChangeResolutionDateTimeForServiceRequests");
            DropColumn("dbo.Services", "AllowChangeResolutionDateTimeForIncidents");
            DropColumn("dbo.Services", "AllowChangeCreationDateTimeForChanges");
            DropColumn("dbo.Services", "AllowChangeCreationDateTimeForProblems");
            DropColumn("dbo.Services", "AllowChangeCreationDateTimeForServiceRequests");
            DropColumn("dbo.Services", "AllowChangeCreationDateTimeForIncidents");
        }
    }
}
