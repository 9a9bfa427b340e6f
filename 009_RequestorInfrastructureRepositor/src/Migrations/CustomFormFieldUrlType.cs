namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class CustomFormFieldUrlType : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.CustomFormFields", "NewPage", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomFormFields", "NewPage");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201509171022271_CustomFormFieldUrlType"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(CustomFormFieldUrlType));
    }
}
