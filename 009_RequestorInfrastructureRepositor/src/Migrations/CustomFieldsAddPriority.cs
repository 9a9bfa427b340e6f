/*
 * Adds one required Boolean column, PriorityUse5Options, to dbo.CustomFields and removes it again
 * on rollback; Entity Framework runs Up or Down and records the Id below in its migration history.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public sealed class CustomFieldsAddPriority : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomFieldsAddPriority));
        
        string IMigrationMetadata.Id
        {
            get { return "201311041703043_CustomFields-AddPriority"; }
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
            // The column is non-nullable and no default is given, so the SQL Server migration
            // generator fills existing rows with false.
            AddColumn("dbo.CustomFields", "PriorityUse5Options", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomFields", "PriorityUse5Options");
        }
    }
}
