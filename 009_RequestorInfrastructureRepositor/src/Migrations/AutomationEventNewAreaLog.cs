/*
 * Reshapes the automation event tables: Up renames AutomationEvents.Type to Area, adds three
 * nullable columns to AutomationEventLogs, indexes UserProviderKey and CustomerId and links them
 * to AspNetUsers and Customers, then renames TicketRef to ObjectName and sets its length to 256.
 * Down takes most steps back in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AutomationEventNewAreaLog : DbMigration
    {
        public override void Up()
        {
            RenameColumn("dbo.AutomationEvents", "Type", "Area");
            AddColumn("dbo.AutomationEventLogs", "EventSource", c => c.Int());
            // Non-unicode, at most 184 characters; as a foreign key to AspNetUsers.Id, its type
            // and length have to agree with that key for SQL Server to accept the constraint.
            AddColumn("dbo.AutomationEventLogs", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.AutomationEventLogs", "CustomerId", c => c.Int());
            CreateIndex("dbo.AutomationEventLogs", "UserProviderKey");
            CreateIndex("dbo.AutomationEventLogs", "CustomerId");
            AddForeignKey("dbo.AutomationEventLogs", "CustomerId", "dbo.Customers", "Id");
            AddForeignKey("dbo.AutomationEventLogs", "UserProviderKey", "dbo.AspNetUsers", "Id");
            RenameColumn("dbo.AutomationEventLogs", "TicketRef", "ObjectName");
            // Runs after the rename, so it has to address the column by its new name.
            AlterColumn("dbo.AutomationEventLogs", "ObjectName", c => c.String(maxLength: 256));
        }
        
        public override void Down()
        {
            RenameColumn("dbo.AutomationEventLogs", "ObjectName", "TicketRef");
            DropForeignKey("dbo.AutomationEventLogs", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.AutomationEventLogs", "CustomerId", "dbo.Customers");
            DropIndex("dbo.AutomationEventLogs", new[] { "CustomerId" });
            DropIndex("dbo.AutomationEventLogs", new[] { "UserProviderKey" });
            DropColumn("dbo.AutomationEventLogs", "CustomerId");
            DropColumn("dbo.AutomationEventLogs", "UserProviderKey");
            DropColumn("dbo.AutomationEventLogs", "EventSource");
            RenameColumn("dbo.AutomationEvents", "Area", "Type");
        }
    }
}
