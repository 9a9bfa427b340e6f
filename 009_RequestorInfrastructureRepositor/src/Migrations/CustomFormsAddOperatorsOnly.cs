/*
 * Adds the required Boolean column OperatorsOnly to dbo.CustomForms and drops it on rollback,
 * while the Target model read from resources tells Entity Framework what the schema looks like
 * afterwards.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public sealed class CustomFormsAddOperatorsOnly : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomFormsAddOperatorsOnly));
        
        string IMigrationMetadata.Id
        {
            get { return "201311041017235_CustomForms-AddOperatorsOnly"; }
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
            // Existing forms receive false, because a non-nullable column added without a default
            // gets the type's default value.
            AddColumn("dbo.CustomForms", "OperatorsOnly", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomForms", "OperatorsOnly");
        }
    }
}
