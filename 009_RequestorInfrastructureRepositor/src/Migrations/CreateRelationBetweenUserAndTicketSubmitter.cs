namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class CreateRelationBetweenUserAndTicketSubmitter : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CreateRelationBetweenUserAndTicketSubmitter));
        
        string IMigrationMetadata.Id
        {
            get { return "201710031020285_CreateRelationBetweenUserAndTicketSubmitter"; }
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
            AlterColumn("dbo.Tickets", "SubmitterKey", c => c.String(maxLength: 184, unicode: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Tickets", "SubmitterKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
        }
    }
}
