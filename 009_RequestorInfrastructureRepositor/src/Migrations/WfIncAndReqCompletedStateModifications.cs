/*
 * Entity Framework 6 schema migration that adds four Boolean workflow flags to dbo.Services. Down
 * removes them in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class WfIncAndReqCompletedStateModifications : DbMigration
    {
        public override void Up()
        {
            // Each column is NOT NULL, so the default of true is what fills rows already in the
            // table. It also applies to later inserts that omit the column.
            AddColumn("dbo.Services", "WfDisableIncidentCompletedState", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "WfDoIncidentCompleteActionBySubmittersMessage", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "WfDisableServiceRequestCompletedState", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "WfDoServiceRequestCompleteActionBySubmittersMessage", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            // Dropping discards any values stored since Up.
            DropColumn("dbo.Services", "WfDoServiceRequestCompleteActionBySubmittersMessage");
            DropColumn("dbo.Services", "WfDisableServiceRequestCompletedState");
            DropColumn("dbo.Services", "WfDoIncidentCompleteActionBySubmittersMessage");
            DropColumn("dbo.Services", "WfDisableIncidentCompletedState");
        }
    }
}
