namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketUserMessageSource : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketUserMessageSource));
        
        string IMigrationMetadata.Id
        {
            get { return "201511091520258_TicketUserMessageSource"; }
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
            AddColumn("dbo.TicketMessages", "Source", c => c.Int(defaultValue: 1));
            Sql("UPDATE dbo.TicketMessages SET [Source] = 1 WHERE Discriminator = 'TicketUserMessage'");
            Sql(@"UPDATE tm
                  SET tm.[Source] = 4 
                  FROM dbo.TicketMessages AS tm INNER JOIN
                       dbo.Tickets AS t ON tm.TicketId = t.Id
                  WHERE tm.Discriminator = 'TicketUserMessage' AND tm.FirstMessage = 1 AND t.TicketSource = 4");
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketMessages", "Source");
        }
    }
}
