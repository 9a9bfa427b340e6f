namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ServiceReactivationTypeBySubmitter : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(ServiceReactivationTypeBySubmitter));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201702071139542_ServiceReactivationTypeBySubmitter"; }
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
            AddColumn("dbo.Services", "ReactivationTypeBySubmitterIncidents", c => c.Int(false));
            AddColumn("dbo.Services", "ReactivationTypeBySubmitterServiceRequests", c => c.Int(false));
            AddColumn("dbo.Services", "ReactivationTypeBySubmitterProblems", c => c.Int(false));
            AddColumn("dbo.Services", "ReactivationTypeBySubmitterChanges", c => c.Int(false));
			
			// Set default value to ReactivationType column
			Sql(String.Format(@"UPDATE dbo.Services SET ReactivationTypeBySubmitterIncidents = {0}, ReactivationTypeBySubmitterServiceRequests = {0}, ReactivationTypeBySubmitterProblems = {0}, ReactivationTypeBySubmitterChanges = {0}", 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "ReactivationTypeBySubmitterChanges");
            DropColumn("dbo.Services", "ReactivationTypeBySubmitterProblems");
            DropColumn("dbo.Services", "ReactivationTypeBySubmitterServiceRequests");
            DropColumn("dbo.Services", "ReactivationTypeBySubmitterIncidents");
        }
    }
}
