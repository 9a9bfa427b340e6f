/*
 * Adds a required boolean WfDisableIncidentPostponeAction column to dbo.Services and sets it to 1
 * for all existing services. Also clears the SLA goal fields on inactive TicketSlas rows.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using Requestor.Domain.Enumerations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class IncidentPosponedState : DbMigration
    {
        public override void Up()
        {
            // The false default lets a non-null column be added to a table that already has rows.
            AddColumn("dbo.Services", "WfDisableIncidentPostponeAction", c => c.Boolean(nullable: false, defaultValue: false));

            // This must run after AddColumn so the column exists. Existing rows end up as 1, while
            // rows inserted later without a value get false.
            Sql("UPDATE dbo.Services SET WfDisableIncidentPostponeAction = 1");

            // Clean-up broken states
            Sql("UPDATE [dbo].[TicketSlas] SET [SlaGoalSlaId] = NULL, [SlaGoalIndex] = NULL WHERE Active = 0 AND ([SlaGoalSlaId] IS NOT NULL OR [SlaGoalIndex] IS NOT NULL)");
        }
        
        public override void Down()
        {
            // Rollback only drops the column; the TicketSlas cleanup is left in place.
            DropColumn("dbo.Services", "WfDisableIncidentPostponeAction");
        }
    }
}
