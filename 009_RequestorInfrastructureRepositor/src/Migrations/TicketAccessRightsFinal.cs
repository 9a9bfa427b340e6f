/*
 * Replaces the ticket access-rights table with a new shape and runs two data corrections. It sets
 * a photo timestamp on users who have a photo, and un-archives tickets that are still open. Down
 * restores only the old table shape.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketAccessRightsFinal : DbMigration
    {
        public override void Up()
        {
            // Dropping the table first discards every existing access-right row, and none are
            // copied into the new table.
            DropTable("dbo.TicketAccessRights");
            // The composite key allows one row per user per ticket. The cascade delete removes a
            // ticket's rights when the ticket is deleted.
            CreateTable(
                "dbo.TicketAccessRights",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184),
                        TicketId = c.Int(nullable: false),
                        AccessLevel = c.Boolean(nullable: false),
                        Creator = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TicketId })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId);
            
            //Mám ukládat ke kdy přesně se fotografie aktualizovala
            Sql("UPDATE dbo.UserDetails SET PhotoLastUpdatedUtc = GETUTCDATE() WHERE PhotoJpeg IS NOT NULL");

            //Předchozí inicializace : Tickets.Archived = true nastavelo se i u tiketů, které nejsou uzavřeny. Musí se vynulovat pro opravu
            Sql("UPDATE dbo.Tickets SET Archived = 0, ArchivedUTC = NULL WHERE Closed = 0 AND Archived = 1");
        }
        
        public override void Down()
        {
            // Rights created under the new shape are discarded here. The photo timestamps and
            // archive resets from Up are not reverted.
            DropTable("dbo.TicketAccessRights");
            // The old key also includes BaseTicketSet, so one user and ticket could hold two rows
            // that differ only in that flag.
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
            
        }
    }
}
