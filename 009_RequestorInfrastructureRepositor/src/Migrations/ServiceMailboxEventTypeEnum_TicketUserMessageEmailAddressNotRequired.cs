using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
    
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ServiceMailboxEventTypeEnum_TicketUserMessageEmailAddressNotRequired : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ServiceMailboxEventTypeEnum_TicketUserMessageEmailAddressNotRequired));

        public override void Up()
        {
            AlterColumn("dbo.TicketUserMessageEmailAddresses", "EmailAddress", c => c.String(maxLength: 254));
            DropColumn("dbo.ServiceMailboxEvents", "ServiceMailboxEventTypeValue");
        }
        
        public override void Down()
        {
            AddColumn("dbo.ServiceMailboxEvents", "ServiceMailboxEventTypeValue", c => c.Int(nullable: false));
            AlterColumn("dbo.TicketUserMessageEmailAddresses", "EmailAddress", c => c.String(nullable: false, maxLength: 254));
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201806051620227_ServiceMailboxEventTypeEnum_TicketUserMessageEmailAddressNotRequired"; }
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
