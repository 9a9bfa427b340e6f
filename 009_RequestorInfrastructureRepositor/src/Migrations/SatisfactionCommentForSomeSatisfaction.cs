namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class SatisfactionCommentForSomeSatisfaction : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SatisfactionCommentForSomeSatisfaction));
        
        string IMigrationMetadata.Id
        {
            get { return "201807110802243_SatisfactionCommentForSomeSatisfaction"; }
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
            AddColumn("dbo.Satisfactions", "RequeiredCommentForSelectedSatisfaction", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.SatisfactionOptions", "RequireComment", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.SatisfactionOptions", "RequireComment");
            DropColumn("dbo.Satisfactions", "RequeiredCommentForSelectedSatisfaction");
        }
    }
}
