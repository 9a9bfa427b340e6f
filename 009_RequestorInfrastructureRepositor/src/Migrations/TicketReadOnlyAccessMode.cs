/*
 * Adds read-only ticket access: per-service access modes for incidents and service requests, and a
 * ReadOnly flag that joins the primary keys of operator and operator-group assignments. Down
 * restores the earlier keys and TicketTypeValue.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using Requestor.Domain.Enumerations;
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketReadOnlyAccessMode : DbMigration
    {
        public override void Up()
        {
            // A primary key cannot be altered in place, so both keys are dropped here and rebuilt
            // once ReadOnly exists.
            DropPrimaryKey("dbo.ServiceOperators");
            DropPrimaryKey("dbo.ServiceOperatorGroups");
            AddColumn("dbo.Services", "IncidentReadOnlyAccessMode", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Services", "ServiceRequestReadOnlyAccessMode", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.ServiceOperators", "ReadOnly", c => c.Boolean(nullable: false));
            AddColumn("dbo.ServiceOperatorGroups", "ReadOnly", c => c.Boolean(nullable: false));
            // With ReadOnly in the key, one operator may hold both a read-only row and a full row
            // for the same service, ticket type and support line.
            AddPrimaryKey("dbo.ServiceOperators", new[] { "UserProviderKey", "ServiceId", "TicketType", "SupportLine", "ReadOnly" });
            AddPrimaryKey("dbo.ServiceOperatorGroups", new[] { "ServiceId", "OperatorGroupId", "TicketType", "SupportLine", "ReadOnly" });
            DropColumn("dbo.ServiceOperatorGroups", "TicketTypeValue");
            // Every existing service is set to the integer value of NoOthers, which is read from
            // the enum when the migration runs.
            Sql($"UPDATE dbo.[Services] SET IncidentReadOnlyAccessMode = {(int)Requestor.Domain.Model.Enumerations.TicketReadOnlyAccessModeEnum.NoOthers}, ServiceRequestReadOnlyAccessMode = {(int)Requestor.Domain.Model.Enumerations.TicketReadOnlyAccessModeEnum.NoOthers}");
        }
        
        public override void Down()
        {
            // TicketTypeValue comes back first because the restored group key includes it, and
            // both keys are dropped before ReadOnly because they contain it.
            AddColumn("dbo.ServiceOperatorGroups", "TicketTypeValue", c => c.Int(nullable: false));
            DropPrimaryKey("dbo.ServiceOperatorGroups");
            DropPrimaryKey("dbo.ServiceOperators");
            DropColumn("dbo.ServiceOperatorGroups", "ReadOnly");
            DropColumn("dbo.ServiceOperators", "ReadOnly");
            DropColumn("dbo.Services", "ServiceRequestReadOnlyAccessMode");
            DropColumn("dbo.Services", "IncidentReadOnlyAccessMode");
            AddPrimaryKey("dbo.ServiceOperatorGroups", new[] { "ServiceId", "OperatorGroupId", "TicketTypeValue", "SupportLine" });
            AddPrimaryKey("dbo.ServiceOperators", new[] { "UserProviderKey", "ServiceId", "TicketType", "SupportLine" });
        }
    }
}
