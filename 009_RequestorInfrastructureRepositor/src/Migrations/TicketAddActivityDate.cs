namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketAddActivityDate : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.Tickets", "LastActivityDateUtc", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Tickets", "LastActivityDateUtc");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201603111711478_TicketAddActivityDate"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(TicketAddActivityDate));
    }
}
