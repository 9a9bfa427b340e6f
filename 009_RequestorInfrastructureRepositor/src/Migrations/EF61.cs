namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class EF61 : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            DropForeignKey("dbo.TicketUserMessageReads", "Id", "dbo.TicketUserMessages");
            DropForeignKey("dbo.TicketUserMessageAttachments", "TicketUserMessageId", "dbo.TicketUserMessages");
            DropPrimaryKey("dbo.CustomerServices");
            RenameTable(name: "dbo.CustomerServices", newName: "ServiceCustomers");
            AddPrimaryKey("dbo.ServiceCustomers", new[] { "Service_Id", "Customer_Id" });
            AddForeignKey("dbo.TicketUserMessageReads", "Id", "dbo.TicketUserMessages", "Id");
            AddForeignKey("dbo.TicketUserMessageAttachments", "TicketUserMessageId", "dbo.TicketUserMessages", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TicketUserMessageAttachments", "TicketUserMessageId", "dbo.TicketUserMessages");
            DropForeignKey("dbo.TicketUserMessageReads", "Id", "dbo.TicketUserMessages");
            DropPrimaryKey("dbo.ServiceCustomers");
            RenameTable(name: "dbo.ServiceCustomers", newName: "CustomerServices");
            AddPrimaryKey("dbo.CustomerServices", new[] { "Customer_Id", "Service_Id" });
            AddForeignKey("dbo.TicketUserMessageAttachments", "TicketUserMessageId", "dbo.TicketUserMessages", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TicketUserMessageReads", "Id", "dbo.TicketUserMessages", "Id", cascadeDelete: true);
        }

        #region -- Properties --

        string IMigrationMetadata.Id
        {
            get { return "201404021041136_EF61"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(EF61));

        #endregion
    }
}
