namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class CustomColumnGroupedByTitle : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(CustomColumnGroupedByTitle));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201510011051297_CustomColumnGroupedByTitle"; }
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
            AddColumn("dbo.CustomColumns", "GroupByTitle", c => c.String(maxLength: 256));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomColumns", "GroupByTitle");
        }
    }
}
