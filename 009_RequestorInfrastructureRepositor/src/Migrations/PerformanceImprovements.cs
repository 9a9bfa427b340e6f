/*
 * Entity Framework 6 schema migration that narrows six user-key columns on dbo.Tickets from 256 to
 * 184 characters and adds two composite indexes. Up drops the four single-column Tickets indexes,
 * alters the columns, creates the new indexes and then rebuilds the four. Down reverses this in
 * groups and restores the 256 length.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PerformanceImprovements : DbMigration
    {
        public override void Up()
        {
            // Indexes on the key columns go first because SQL Server will not alter a column an
            // index depends on. The single-column invitation index stays (PerformanceImprovements2
            // drops it); the composite below is new.
            DropIndex("dbo.Tickets", "IX_SubmitterKey");
            DropIndex("dbo.Tickets", "IX_SolverKey");
            DropIndex("dbo.Tickets", "IX_SubmitterFullName");
            DropIndex("dbo.Tickets", "IX_SolverFullName");
            // AlterColumn restates the whole column definition, so nullable: false must be
            // repeated or SubmitterKey would become nullable. Shrinking to 184 fails on SQL Server
            // if any stored value is longer.
            AlterColumn("dbo.Tickets", "SubmitterKey", c => c.String(nullable: false, maxLength: 184));
            AlterColumn("dbo.Tickets", "SolverKey", c => c.String(maxLength: 184));
            AlterColumn("dbo.Tickets", "OperatorKey", c => c.String(maxLength: 184));
            AlterColumn("dbo.Tickets", "Incident2ndLineSupportKey", c => c.String(maxLength: 184));
            AlterColumn("dbo.Tickets", "ResolutionUserProviderKey", c => c.String(maxLength: 184));
            AlterColumn("dbo.Tickets", "RfcUserProviderKey", c => c.String(maxLength: 184));
            // InvitedUserProviderKey leads the key, so queries filtering on it can seek, with
            // TicketId carried in the same key.
            CreateIndex("dbo.TicketInvitations", new[] { "InvitedUserProviderKey", "TicketId" }, name: "IX_TicketInvitations_InvitedUserProviderKey_TicketId");
            // Unique, so creating it fails if any two tickets already share the same TicketType
            // and TicketTypeIdREF pair.
            CreateIndex("dbo.Tickets", new[] { "TicketType", "TicketTypeIdREF" }, unique: true, name: "IX_Tickets_TicketType_TicketTypeIdREF");
            // With no name given, EF names the index IX_ plus the column, which matches the names
            // dropped at the start of Up and in Down.
            CreateIndex("dbo.Tickets", "SubmitterKey");
            CreateIndex("dbo.Tickets", "SolverKey");
            CreateIndex("dbo.Tickets", "SubmitterFullName");
            CreateIndex("dbo.Tickets", "SolverFullName");
        }
        
        public override void Down()
        {
            // The new indexes go first, reversing the end of Up, and the key indexes are then
            // cleared before the widening.
            DropIndex("dbo.Tickets", "IX_Tickets_TicketType_TicketTypeIdREF");
            DropIndex("dbo.TicketInvitations", "IX_TicketInvitations_InvitedUserProviderKey_TicketId");
            DropIndex("dbo.Tickets", "IX_SubmitterKey");
            DropIndex("dbo.Tickets", "IX_SolverKey");
            DropIndex("dbo.Tickets", "IX_SubmitterFullName");
            DropIndex("dbo.Tickets", "IX_SolverFullName");
            // Widening back to 256 keeps all data.
            AlterColumn("dbo.Tickets", "RfcUserProviderKey", c => c.String(maxLength: 256));
            AlterColumn("dbo.Tickets", "ResolutionUserProviderKey", c => c.String(maxLength: 256));
            AlterColumn("dbo.Tickets", "Incident2ndLineSupportKey", c => c.String(maxLength: 256));
            AlterColumn("dbo.Tickets", "OperatorKey", c => c.String(maxLength: 256));
            AlterColumn("dbo.Tickets", "SolverKey", c => c.String(maxLength: 256));
            AlterColumn("dbo.Tickets", "SubmitterKey", c => c.String(nullable: false, maxLength: 256));
            CreateIndex("dbo.Tickets", "SubmitterKey");
            CreateIndex("dbo.Tickets", "SolverKey");
            CreateIndex("dbo.Tickets", "SubmitterFullName");
            CreateIndex("dbo.Tickets", "SolverFullName");
        }
    }
}
