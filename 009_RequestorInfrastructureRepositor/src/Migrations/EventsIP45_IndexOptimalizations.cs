/*
 * Widens Events.Ip from 16 to 45 characters and adds single-column indexes on user-provider key
 * columns of several ticket tables. Down undoes each step in the opposite order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EventsIP45_IndexOptimalizations : DbMigration
    {
        public override void Up()
        {
            // Forty-five characters is enough for the longest textual IPv6 form, which the former
            // 16 could not hold.
            AlterColumn("dbo.Events", "Ip", c => c.String(maxLength: 45));
            // Each CreateIndex gets EF's default name built from the column. The DropIndex calls
            // in Down, given only the column, find the index by that same name.
            CreateIndex("dbo.Tickets", "Incident2ndLineSupportKey");
            CreateIndex("dbo.Tickets", "ResolutionUserProviderKey");
            CreateIndex("dbo.Tickets", "RfcUserProviderKey");
            CreateIndex("dbo.TicketMessageSatisfactions", "UserProviderKey");
            CreateIndex("dbo.TicketMessages", "UserProviderKey1");
            CreateIndex("dbo.TicketMessages", "UserProviderKey2");
            CreateIndex("dbo.TicketMessages", "UserProviderKey3");
            CreateIndex("dbo.TicketSatisfactions", "UserProviderKey");
            CreateIndex("dbo.TicketRelatedTickets", "UserProviderKey");
            CreateIndex("dbo.TicketMerges", "UserProviderKey");
        }
        
        /// <summary>
        /// Indexes are dropped in reverse order of Up, and the column change comes last.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.TicketMerges", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketRelatedTickets", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketSatisfactions", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketMessages", new[] { "UserProviderKey3" });
            DropIndex("dbo.TicketMessages", new[] { "UserProviderKey2" });
            DropIndex("dbo.TicketMessages", new[] { "UserProviderKey1" });
            DropIndex("dbo.TicketMessageSatisfactions", new[] { "UserProviderKey" });
            DropIndex("dbo.Tickets", new[] { "RfcUserProviderKey" });
            DropIndex("dbo.Tickets", new[] { "ResolutionUserProviderKey" });
            DropIndex("dbo.Tickets", new[] { "Incident2ndLineSupportKey" });
            // SQL Server refuses to narrow the column if any Ip stored since Up is longer than 16
            // characters.
            AlterColumn("dbo.Events", "Ip", c => c.String(maxLength: 16));
        }
    }
}
