namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class DocumentsDescriptionEnableCollate : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            Sql("ALTER TABLE Documents ALTER COLUMN Description NVARCHAR(MAX) COLLATE Latin1_General_CI_AI");
        }
        
        public override void Down()
        {
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201603071306385_DocumentsDescriptionEnableCollate"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(DocumentsDescriptionEnableCollate));
    }
}
