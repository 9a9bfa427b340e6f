namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using Requestor.Domain.Model;

    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class DocumentSource : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.Documents", "Source", c => c.Int(nullable: false));
            AddColumn("dbo.Documents", "SourceUrl", c => c.String(maxLength: 2048));
            AddColumn("dbo.Documents", "SourceIconUrl", c => c.String(maxLength: 2048));
            Sql($"UPDATE Documents SET Source = {(int)Requestor.Domain.Model.Enumerations.DocumentSourceEnum.Requestor}");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Documents", "SourceIconUrl");
            DropColumn("dbo.Documents", "SourceUrl");
            DropColumn("dbo.Documents", "Source");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201603170946207_DocumentSource"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(DocumentSource));
    }
}
