namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketMessage_SentViaOutboundEmail : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.TicketMessages", "SentViaOutboundEmail", c => c.Boolean());
            AddColumn("dbo.TicketMessages", "SentViaOutboundEmailFrom", c => c.String());
            AddColumn("dbo.TicketMessages", "SentViaOutboundEmailTo", c => c.String());

            Sql(@"UPDATE dbo.TicketMessages SET SentViaOutboundEmail = 0 WHERE Discriminator = 'TicketUserMessage'");
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketMessages", "SentViaOutboundEmailTo");
            DropColumn("dbo.TicketMessages", "SentViaOutboundEmailFrom");
            DropColumn("dbo.TicketMessages", "SentViaOutboundEmail");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201605030757355_TicketMessage_SentViaOutboundEmail"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(TicketMessage_SentViaOutboundEmail));
    }
}
