namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class EmailRulesIgnoreAndRejectAction : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(EmailRulesIgnoreAndRejectAction));
        
        public override void Up()
        {
            AddColumn("dbo.EmailRuleLogs", "ActionEmailIgnoredAndRejected", c => c.Boolean(nullable: false));
            AddColumn("dbo.EmailRules", "ActionIgnoreEmailAndReject", c => c.Boolean(nullable: false));
            AlterColumn("dbo.UserDetails", "FirstName", c => c.String(maxLength: 50));
            AlterColumn("dbo.UserDetails", "LastName", c => c.String(maxLength: 50));
            AlterColumn("dbo.UserDetails", "MiddleName", c => c.String(maxLength: 50));
            Sql("UPDATE dbo.EmailRules SET ActionIgnoreEmailAndReject = 1, ActionIgnoreEmail = 0 WHERE ActionIgnoreEmail = 1");
        }
        
        public override void Down()
        {
            Sql("UPDATE dbo.EmailRules SET ActionIgnoreEmail = 1 WHERE ActionIgnoreEmailAndReject = 1");
            DropColumn("dbo.EmailRules", "ActionIgnoreEmailAndReject");
            DropColumn("dbo.EmailRuleLogs", "ActionEmailIgnoredAndRejected");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201809070934557_EmailRulesIgnoreAndRejectAction"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
