/*
 * Entity Framework 6 migration that adds change-management fields to the Tickets and Services
 * tables. Up adds nine nullable or flag columns to Tickets and five columns to Services, then
 * fills the new ChangeManager column from each service's ProblemManager. Down drops those fourteen
 * columns in the reverse order of Up. The Id, Source and Target metadata are what the migrations
 * framework uses to identify this step and compare models; Source and Target are read from this
 * class's resources.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ChangeManagement : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Built from this type, so GetString reads the resource file that belongs to this
        /// migration; Source and Target depend on it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(ChangeManagement));

        string IMigrationMetadata.Id
        {
            // The numeric prefix of the Id orders migrations, so this one runs before any
            // migration with a larger prefix, such as Tasks.
            get { return "201308141238326_ChangeManagement"; }
        }

        string IMigrationMetadata.Source
        {
            get { return Resources.GetString("Source"); }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // Except for the strings and the date, these Tickets columns are nullable ints, so
            // existing tickets get no value rather than a default.
            AddColumn("dbo.Tickets", "TicketSubType", c => c.Int());
            AddColumn("dbo.Tickets", "ChangeRiskProbabilityValue", c => c.Int());
            AddColumn("dbo.Tickets", "ChangeImpactValue", c => c.Int());
            AddColumn("dbo.Tickets", "ChangeRiskCategoryValue", c => c.Int());
            AddColumn("dbo.Tickets", "RfcText", c => c.String());
            AddColumn("dbo.Tickets", "RfcModifiedUTC", c => c.DateTime());
            AddColumn("dbo.Tickets", "RfcEdited", c => c.Boolean(nullable: false));
            AddColumn("dbo.Tickets", "RfcUserProviderKey", c => c.String(maxLength: 256));
            AddColumn("dbo.Tickets", "RfcFullName", c => c.String());
            AddColumn("dbo.Services", "ChangeLimitedAccess", c => c.Boolean(nullable: false));
            // ChangeManager is required and limited to 256 characters, the same limit as
            // RfcUserProviderKey.
            AddColumn("dbo.Services", "ChangeManager", c => c.String(nullable: false, maxLength: 256));
            AddColumn("dbo.Services", "WfDisableChangeTakeFromQueueAction", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "WfDisableChangeAssignedState", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "WfDisableChangeStartPreparationAction", c => c.Boolean(nullable: false));

            // This must come after the AddColumn calls because the column has to exist first; it
            // copies the value into every service row, so existing services start with their
            // problem manager as change manager.
            Sql("UPDATE dbo.Services SET ChangeManager = ProblemManager");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "WfDisableChangeStartPreparationAction");
            DropColumn("dbo.Services", "WfDisableChangeAssignedState");
            DropColumn("dbo.Services", "WfDisableChangeTakeFromQueueAction");
            DropColumn("dbo.Services", "ChangeManager");
            DropColumn("dbo.Services", "ChangeLimitedAccess");
            DropColumn("dbo.Tickets", "RfcFullName");
            DropColumn("dbo.Tickets", "RfcUserProviderKey");
            DropColumn("dbo.Tickets", "RfcEdited");
            DropColumn("dbo.Tickets", "RfcModifiedUTC");
            DropColumn("dbo.Tickets", "RfcText");
            DropColumn("dbo.Tickets", "ChangeRiskCategoryValue");
            DropColumn("dbo.Tickets", "ChangeImpactValue");
            DropColumn("dbo.Tickets", "ChangeRiskProbabilityValue");
            DropColumn("dbo.Tickets", "TicketSubType");
        }
    }
}
