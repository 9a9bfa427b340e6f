namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class DesktopGroupSetNameLength : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AlterColumn("dbo.DesktopGroups", "Name", c => c.String(maxLength: 256));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.DesktopGroups", "Name", c => c.String(nullable: false, maxLength: 256));
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201603070857089_DesktopGroupSetNameLength"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(DesktopGroupSetNameLength));
    }
}
