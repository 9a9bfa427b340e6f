namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class RepairCallSessionRestrictions : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AlterColumn("dbo.CallSessions", "CLID", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.CallSessions", "CLID", c => c.String(maxLength: 50, unicode: false));
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202003221012564_RepairCallSessionRestrictions"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(RepairCallSessionRestrictions));
    }
}
