/*
 * An Entity Framework 6 migration that adds three many-to-many join tables tying automation event
 * actions to internal groups, operator groups and customers, and adds a Message column to ticket
 * invitations. Up builds each join table with a composite key, two cascading foreign keys and one
 * index per key column, then adds the column. Down undoes this by dropping foreign keys, then
 * indexes, then the column and the tables.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TicketInvitationMessage : DbMigration
    {
        /// <summary>
        /// Applies the schema change; the migration's identity and target model come from this
        /// class's IMigrationMetadata members.
        /// </summary>
        public override void Up()
        {
            // The composite primary key allows each group/action pair only once, and cascadeDelete
            // removes the pair's row when either the group or the action is deleted.
            CreateTable(
                "dbo.InternalGroupAutomationEventActions",
                c => new
                    {
                        InternalGroup_Id = c.Int(nullable: false),
                        AutomationEventAction_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalGroup_Id, t.AutomationEventAction_Id })
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.AutomationEventActions", t => t.AutomationEventAction_Id, cascadeDelete: true)
                .Index(t => t.InternalGroup_Id)
                .Index(t => t.AutomationEventAction_Id);
            
            // Same shape as the internal-group table, keyed by operator group and action.
            CreateTable(
                "dbo.OperatorGroupAutomationEventActions",
                c => new
                    {
                        OperatorGroup_Id = c.Int(nullable: false),
                        AutomationEventAction_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.OperatorGroup_Id, t.AutomationEventAction_Id })
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.AutomationEventActions", t => t.AutomationEventAction_Id, cascadeDelete: true)
                .Index(t => t.OperatorGroup_Id)
                .Index(t => t.AutomationEventAction_Id);
            
            // Here the action id comes first in the composite key, followed by the customer id.
            CreateTable(
                "dbo.AutomationEventActionCustomers",
                c => new
                    {
                        AutomationEventAction_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutomationEventAction_Id, t.Customer_Id })
                .ForeignKey("dbo.AutomationEventActions", t => t.AutomationEventAction_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.AutomationEventAction_Id)
                .Index(t => t.Customer_Id);
            
            // The column is nullable, so existing invitations get NULL, and values are capped at
            // 120 characters.
            AddColumn("dbo.TicketInvitations", "Message", c => c.String(maxLength: 120));
        }
        
        /// <summary>
        /// Reverts Up, removing constraints before the indexes and tables they involve.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.AutomationEventActionCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.AutomationEventActionCustomers", "AutomationEventAction_Id", "dbo.AutomationEventActions");
            DropForeignKey("dbo.OperatorGroupAutomationEventActions", "AutomationEventAction_Id", "dbo.AutomationEventActions");
            DropForeignKey("dbo.OperatorGroupAutomationEventActions", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.InternalGroupAutomationEventActions", "AutomationEventAction_Id", "dbo.AutomationEventActions");
            DropForeignKey("dbo.InternalGroupAutomationEventActions", "InternalGroup_Id", "dbo.InternalGroups");
            DropIndex("dbo.AutomationEventActionCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.AutomationEventActionCustomers", new[] { "AutomationEventAction_Id" });
            DropIndex("dbo.OperatorGroupAutomationEventActions", new[] { "AutomationEventAction_Id" });
            DropIndex("dbo.OperatorGroupAutomationEventActions", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.InternalGroupAutomationEventActions", new[] { "AutomationEventAction_Id" });
            DropIndex("dbo.InternalGroupAutomationEventActions", new[] { "InternalGroup_Id" });
            // Dropping the column discards any stored invitation messages.
            DropColumn("dbo.TicketInvitations", "Message");
            // The join tables are dropped last, once their foreign keys and indexes are gone.
            DropTable("dbo.AutomationEventActionCustomers");
            DropTable("dbo.OperatorGroupAutomationEventActions");
            DropTable("dbo.InternalGroupAutomationEventActions");
        }
    }
}
