namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class PasswordPolicy : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PasswordPolicy));
        
        string IMigrationMetadata.Id
        {
            get { return "201907171327306_PasswordPolicy"; }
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
            CreateTable(
                "dbo.IpBlackLists",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Ip = c.String(nullable: false, maxLength: 50),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.PasswordChangeLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        NewPassword = c.String(maxLength: 128),
                        OldPassword = c.String(maxLength: 128),
                        CreateDate = c.DateTime(nullable: false),
                        UserId = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId)
                .Index(t => t.UserId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.PasswordChangeLogs", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.PasswordChangeLogs", new[] { "UserId" });
            DropTable("dbo.PasswordChangeLogs");
            DropTable("dbo.IpBlackLists");
        }
    }
}
