namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class AddTableChangePasswordEmailLink : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.ChangePasswordEmailLinks",
                c => new
                    {
                        Key = c.String(nullable: false, maxLength: 128),
                        Email = c.String(nullable: false),
                        ValidUntilUtc = c.DateTime(nullable: false),
                        AskedForNewLinkAtUtc = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Key);
        }
        
        public override void Down()
        {
            DropTable("dbo.ChangePasswordEmailLinks");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201501211412432_AddTableChangePasswordEmailLink"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(AddTableChangePasswordEmailLink));
    }
}
