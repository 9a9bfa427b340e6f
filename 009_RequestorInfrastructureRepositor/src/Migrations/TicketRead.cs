/*
 * Replaces per-message read records with one read record per ticket and user, and copies existing
 * data across when migrating up. Down recreates the old table empty, so no read records are copied
 * back.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    /// <inheritdoc />
    public sealed partial class TicketRead : DbMigration
    {
        /// <inheritdoc />
        public override void Up()
        {
            // The old table's link to messages is released first. Its rows are still needed by the
            // copy below, so the table itself is dropped only afterwards.
            DropForeignKey("dbo.TicketUserMessageReads", "Id", "dbo.TicketMessages");
            DropIndex("dbo.TicketUserMessageReads", new[] { "Id" });
            // Each user has at most one row per ticket, and rows are deleted with their ticket or
            // user.
            CreateTable(
                "dbo.TicketReads",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        UserProviderKey = c.String(nullable: false, maxLength: 128),
                        ReadTimeUtc = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TicketId, t.UserProviderKey })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.UserProviderKey, cascadeDelete: true)
                .Index(t => t.TicketId)
                .Index(t => t.UserProviderKey);

            // Collapses message reads into ticket reads. A user who read messages of ticket 5 at
            // 09:00 and 10:30 gets one row for ticket 5 with 10:30. Reads whose user, ticket or
            // message no longer exists are skipped, so the new foreign keys accept every inserted
            // row.
            Sql(@"INSERT INTO TicketReads (TicketId, UserProviderKey, ReadTimeUtc)
                    SELECT tm.TicketId, tumr.UserProviderKey, MAX(tumr.ReadTimeUTC) FROM TicketUserMessageReads tumr
                    INNER JOIN TicketMessages tm ON tumr.Id = tm.Id
                    WHERE tumr.UserProviderKey IN (SELECT AspNetUsers.Id FROM AspNetUsers) AND tm.TicketId IN (SELECT Id FROM Tickets)
                    GROUP BY tm.TicketId, tumr.UserProviderKey");

            DropTable("dbo.TicketUserMessageReads");
        }
        
        /// <inheritdoc />
        public override void Down()
        {
            // Recreates the old table with only its composite key. Its index and its foreign key
            // to messages are added at the end, after TicketReads is gone.
            CreateTable(
                "dbo.TicketUserMessageReads",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        UserProviderKey = c.String(nullable: false, maxLength: 128),
                        ReadTimeUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.Id, t.UserProviderKey });
            
            // Foreign keys and indexes are removed before the table they belong to.
            DropForeignKey("dbo.TicketReads", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.TicketReads", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketReads", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketReads", new[] { "TicketId" });
            DropTable("dbo.TicketReads");
            CreateIndex("dbo.TicketUserMessageReads", "Id");
            AddForeignKey("dbo.TicketUserMessageReads", "Id", "dbo.TicketMessages", "Id");
        }
    }
}
