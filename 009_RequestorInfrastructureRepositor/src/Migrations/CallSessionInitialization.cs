/*
 * Defines a Code First schema migration that, when applied, creates five call-tracking tables:
 * call sessions, their links to tickets, configurable call fields, the selectable items of those
 * fields, and per-session field values. When reverted, it removes them again. Up declares each
 * table with its columns, keys, foreign keys and indexes. Down undoes this by removing constraints
 * first, then indexes, then tables. Both methods only record operations through the DbMigration
 * base class, which turns them into SQL when the migration runs.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CallSessionInitialization : DbMigration
    {
        /// <summary>
        /// Tables are joined by string session ids (varchar up to 50, since unicode is false) and
        /// by integer field ids. The foreign key to dbo.Tickets needs that table to exist when this
        /// runs.
        /// </summary>
        public override void Up()
        {
            // The composite primary key lets a session be linked to a given ticket at most once,
            // while either side can have many links. Cascade delete removes the link rows when
            // either the session or the ticket is deleted.
            CreateTable(
                "dbo.CallSessionInTickets",
                c => new
                    {
                        CallSessionId = c.String(nullable: false, maxLength: 50, unicode: false),
                        TicketId = c.Int(nullable: false),
                        CreationAuthorId = c.String(maxLength: 184, unicode: false),
                        CreationTime = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.CallSessionId, t.TicketId })
                .ForeignKey("dbo.CallSessions", t => t.CallSessionId, cascadeDelete: true)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.CallSessionId)
                .Index(t => t.TicketId);
            
            // UniqueId is the string key that CallSessionInTickets and CallFieldData point at. The
            // extra indexes on Processed, From, OperatorKey and UserProviderKey support lookups by
            // those columns. Columns without nullable: false, such as DeletionTime and
            // ProcessedTime, accept null, so a row can be inserted without them.
            CreateTable(
                "dbo.CallSessions",
                c => new
                    {
                        UniqueId = c.String(nullable: false, maxLength: 50, unicode: false),
                        Processed = c.Boolean(nullable: false),
                        RecordingUrl = c.String(),
                        RecordingApiKey = c.String(maxLength: 20),
                        RecordingCustomField = c.String(maxLength: 256),
                        RecordingStatus = c.String(maxLength: 16, unicode: false),
                        CreationTime = c.DateTime(nullable: false),
                        CreationAuthorId = c.String(maxLength: 184, unicode: false),
                        ModificationTime = c.String(maxLength: 256),
                        ModificationAuthorId = c.String(maxLength: 184, unicode: false),
                        DeletionTime = c.DateTime(),
                        From = c.String(maxLength: 50, unicode: false),
                        To = c.String(maxLength: 50, unicode: false),
                        Caller = c.String(maxLength: 50, unicode: false),
                        Duration = c.Int(nullable: false),
                        CallStatus = c.String(maxLength: 50, unicode: false),
                        Direction = c.String(),
                        OperatorKey = c.String(maxLength: 50, unicode: false),
                        UserProviderKey = c.String(maxLength: 50, unicode: false),
                        CallerCity = c.String(maxLength: 50, unicode: false),
                        CallerState = c.String(maxLength: 50, unicode: false),
                        CallerCountry = c.String(maxLength: 50, unicode: false),
                        ProcessedTime = c.DateTime(),
                        TwilioAccountSID = c.String(maxLength: 50, unicode: false),
                        TwilioCallSID = c.String(maxLength: 50, unicode: false),
                        SpamMessage = c.String(maxLength: 100, unicode: false),
                        TwilioDialCommonStatus = c.String(),
                    })
                .PrimaryKey(t => t.UniqueId)
                .Index(t => t.Processed)
                .Index(t => t.From)
                .Index(t => t.OperatorKey)
                .Index(t => t.UserProviderKey);
            
            // The composite key stores at most one value per field per session; for example, field
            // 3 for a given session can have only one row. CallFieldItemId is nullable and its
            // foreign key has no cascade, so an item still referenced by data rows cannot be
            // deleted until those rows are cleared or repointed.
            CreateTable(
                "dbo.CallFieldData",
                c => new
                    {
                        CallFieldId = c.Int(nullable: false),
                        CallSessionUniqueId = c.String(nullable: false, maxLength: 50, unicode: false),
                        Value = c.String(),
                        Deleted = c.Boolean(),
                        CallFieldItemId = c.Int(),
                    })
                .PrimaryKey(t => new { t.CallFieldId, t.CallSessionUniqueId })
                .ForeignKey("dbo.CallFields", t => t.CallFieldId, cascadeDelete: true)
                .ForeignKey("dbo.CallFieldItems", t => t.CallFieldItemId)
                .ForeignKey("dbo.CallSessions", t => t.CallSessionUniqueId, cascadeDelete: true)
                .Index(t => t.CallFieldId)
                .Index(t => t.CallSessionUniqueId)
                .Index(t => t.CallFieldItemId);
            
            // Id is an identity column, so the database assigns it on insert. This table declares
            // no foreign keys of its own and is referenced by both CallFieldItems and
            // CallFieldData.
            CreateTable(
                "dbo.CallFields",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CategoryItemId = c.Int(),
                        ShareLevel = c.Int(nullable: false),
                        Direction = c.String(maxLength: 256),
                        Required = c.Boolean(nullable: false),
                        CreationTime = c.Boolean(nullable: false),
                        CreationAuthorId = c.String(),
                        ModificationTime = c.String(maxLength: 256),
                        ModificationAuthorId = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each item belongs to one call field through the required CallFieldId, and deleting
            // that field cascades to its items. Value is required and limited to 255 characters.
            CreateTable(
                "dbo.CallFieldItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Value = c.String(nullable: false, maxLength: 255),
                        ShowOnMobile = c.Int(nullable: false),
                        CallFieldId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CallFields", t => t.CallFieldId, cascadeDelete: true)
                .Index(t => t.CallFieldId);
            
        }
        
        /// <summary>
        /// Reverses Up in dependency order, so no step hits a constraint that still references the
        /// object being removed.
        /// </summary>
        public override void Down()
        {
            // Foreign keys go first, since a table cannot be dropped while a constraint elsewhere
            // points at it.
            DropForeignKey("dbo.CallSessionInTickets", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.CallSessionInTickets", "CallSessionId", "dbo.CallSessions");
            DropForeignKey("dbo.CallFieldData", "CallSessionUniqueId", "dbo.CallSessions");
            DropForeignKey("dbo.CallFieldData", "CallFieldItemId", "dbo.CallFieldItems");
            DropForeignKey("dbo.CallFieldData", "CallFieldId", "dbo.CallFields");
            DropForeignKey("dbo.CallFieldItems", "CallFieldId", "dbo.CallFields");
            // Indexes are removed next; they were created on the foreign key columns and on the
            // CallSessions lookup columns.
            DropIndex("dbo.CallFieldItems", new[] { "CallFieldId" });
            DropIndex("dbo.CallFieldData", new[] { "CallFieldItemId" });
            DropIndex("dbo.CallFieldData", new[] { "CallSessionUniqueId" });
            DropIndex("dbo.CallFieldData", new[] { "CallFieldId" });
            DropIndex("dbo.CallSessions", new[] { "UserProviderKey" });
            DropIndex("dbo.CallSessions", new[] { "OperatorKey" });
            DropIndex("dbo.CallSessions", new[] { "From" });
            DropIndex("dbo.CallSessions", new[] { "Processed" });
            DropIndex("dbo.CallSessionInTickets", new[] { "TicketId" });
            DropIndex("dbo.CallSessionInTickets", new[] { "CallSessionId" });
            // With all foreign keys gone, the tables no longer depend on each other and can be
            // dropped. Dropping them discards all stored call data.
            DropTable("dbo.CallFieldItems");
            DropTable("dbo.CallFields");
            DropTable("dbo.CallFieldData");
            DropTable("dbo.CallSessions");
            DropTable("dbo.CallSessionInTickets");
        }
    }
}
