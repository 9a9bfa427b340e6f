/*
 * Entity Framework 6 migration that creates the Tasks table, with each row tied to a ticket. Up
 * defines the columns, an identity key, a foreign key to Tickets and an index on TicketId. Down
 * removes the index, the foreign key and then the table. Source is null and only Target is read
 * from resources.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class Tasks : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Tasks));

        string IMigrationMetadata.Id
        {
            get { return "201308221255278_Tasks"; }
        }

        string IMigrationMetadata.Source
        {
            // Unlike ChangeManagement, no source model is supplied here.
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // Eleven of the fifteen columns are required; Creation, Scheduled, UriToView and
            // Modified may be empty. The foreign key uses the default of no cascade delete, so a
            // ticket that still has tasks cannot be deleted.
            CreateTable(
                "dbo.Tasks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TicketId = c.Int(nullable: false),
                        TicketSubType = c.Int(nullable: false),
                        Title = c.String(nullable: false, maxLength: 256),
                        Creation = c.String(maxLength: 256),
                        Scheduled = c.DateTime(),
                        DelegationId = c.Int(nullable: false),
                        IsRead = c.Boolean(nullable: false),
                        UriToEdit = c.String(nullable: false, maxLength: 256),
                        UriToView = c.String(maxLength: 256),
                        Modified = c.DateTime(),
                        RecordState = c.Int(nullable: false),
                        IsToReset = c.Boolean(nullable: false),
                        RecordCreatedUTC = c.DateTime(nullable: false),
                        RecordModifiedUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tickets", t => t.TicketId)
                .Index(t => t.TicketId);
            
        }
        
        public override void Down()
        {
            // Index and foreign key are removed before the table, undoing Up in reverse order.
            DropIndex("dbo.Tasks", new[] { "TicketId" });
            DropForeignKey("dbo.Tasks", "TicketId", "dbo.Tickets");
            DropTable("dbo.Tasks");
        }
    }
}
