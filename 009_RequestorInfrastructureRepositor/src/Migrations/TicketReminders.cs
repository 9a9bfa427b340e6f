/*
 * Creates the TicketReminders table, which links tickets to users, and drops it again on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketReminders : DbMigration
    {
        public override void Up()
        {
            // The composite key allows at most one reminder row per ticket and user pair. Both
            // foreign keys cascade, so deleting a ticket or a user also deletes its reminders.
            // NextPingTime is the only nullable column.
            CreateTable(
                "dbo.TicketReminders",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        Free = c.Boolean(nullable: false),
                        NextPingTime = c.DateTime(),
                        PingInterval = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TicketId, t.UserProviderKey })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.UserProviderKey, cascadeDelete: true)
                .Index(t => t.TicketId)
                .Index(t => t.UserProviderKey);
            
        }
        
        public override void Down()
        {
            // Foreign keys are removed first, then the indexes, then the table, reversing the
            // order in which Up builds them.
            DropForeignKey("dbo.TicketReminders", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.TicketReminders", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketReminders", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketReminders", new[] { "TicketId" });
            DropTable("dbo.TicketReminders");
        }
    }
}
