namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketRelatedVirtualProperty : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(TicketRelatedVirtualProperty));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201703061614274_TicketRelatedVirtualProperty"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
			DropForeignKey("dbo.TicketRelatedTickets", "TicketIdTo", "dbo.Tickets");
			AddForeignKey("dbo.TicketRelatedTickets", "TicketIdTo", "dbo.Tickets", "Id", cascadeDelete: false);
		}
        
        public override void Down()
        {
			DropForeignKey("dbo.TicketRelatedTickets", "TicketIdTo", "dbo.Tickets");
			AddForeignKey("dbo.TicketRelatedTickets", "TicketIdTo", "dbo.Tickets", "Id", cascadeDelete: false);
        }
    }
}
