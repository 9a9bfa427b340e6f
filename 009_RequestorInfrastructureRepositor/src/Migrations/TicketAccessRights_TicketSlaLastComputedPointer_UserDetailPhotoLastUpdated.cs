/*
 * Creates a TicketAccessRights table keyed by user, ticket and base-set flag, adds nullable UTC
 * timestamps to TicketSlas and UserDetails, and recreates TrackTimeRecords.OperatorsOnly as a
 * non-nullable boolean that defaults to true. Down undoes the table and the two timestamps but
 * does not touch OperatorsOnly.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketAccessRights_TicketSlaLastComputedPointer_UserDetailPhotoLastUpdated : DbMigration
    {
        public override void Up()
        {
            // BaseTicketSet is part of the composite key, so one user can hold two rows for the
            // same ticket, one for each flag value; deleting a ticket cascades to its rows.
            CreateTable(
                "dbo.TicketAccessRights",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184),
                        TicketId = c.Int(nullable: false),
                        Access = c.Int(nullable: false),
                        BaseTicketSet = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TicketId, t.BaseTicketSet })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.UserProviderKey)
                .Index(t => t.TicketId);
            
            AddColumn("dbo.TicketSlas", "LastComputedPointerUtc", c => c.DateTime());
            // Dropping and then re-adding the column throws away any earlier OperatorsOnly values,
            // and the update below sets every row to true.
            DropColumn("dbo.TrackTimeRecords", "OperatorsOnly");
            AddColumn("dbo.TrackTimeRecords", "OperatorsOnly", c => c.Boolean(nullable: false, defaultValue: true));
            Sql("UPDATE dbo.TrackTimeRecords SET OperatorsOnly = 1");
            AddColumn("dbo.UserDetails", "PhotoLastUpdatedUtc", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.UserDetails", "PhotoLastUpdatedUtc");
            DropColumn("dbo.TicketSlas", "LastComputedPointerUtc");
            // The foreign key and both indexes are removed before DropTable, in reverse order of
            // how Up created them.
            DropForeignKey("dbo.TicketAccessRights", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketAccessRights", new[] { "TicketId" });
            DropIndex("dbo.TicketAccessRights", new[] { "UserProviderKey" });
            DropTable("dbo.TicketAccessRights");
        }
    }
}
