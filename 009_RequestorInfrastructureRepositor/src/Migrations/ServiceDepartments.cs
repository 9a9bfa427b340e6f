/*
 * Adds two required Boolean flags, IsDepartment and InheritsFromDepartment, to dbo.Services; Down
 * removes them in the reverse of the order Up added them.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public sealed class ServiceDepartments : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ServiceDepartments));
        
        string IMigrationMetadata.Id
        {
            get { return "201310281216043_ServiceDepartments"; }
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
            // Both columns are non-nullable, so every existing service starts with false in each
            // flag.
            AddColumn("dbo.Services", "IsDepartment", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "InheritsFromDepartment", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the columns discards whatever flag values were stored, and running Up again
            // starts all rows at false.
            DropColumn("dbo.Services", "InheritsFromDepartment");
            DropColumn("dbo.Services", "IsDepartment");
        }
    }
}
