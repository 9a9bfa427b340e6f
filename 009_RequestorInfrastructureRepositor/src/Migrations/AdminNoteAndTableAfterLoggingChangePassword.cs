namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class AdminNoteAndTableAfterLoggingChangePassword : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.AfterLoggingChangePasswords",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                    })
                .PrimaryKey(t => t.UserProviderKey);
            
            AddColumn("dbo.UserDetails", "AdminNote", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.UserDetails", "AdminNote");
            DropTable("dbo.AfterLoggingChangePasswords");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201501201509491_AdminNoteAndTableAfterLoggingChangePassword"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(AdminNoteAndTableAfterLoggingChangePassword));
    }
}
