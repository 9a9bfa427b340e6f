/*
 * Entity Framework code-based migration that creates the WebHookQueueItems table in Up and removes
 * it in Down. Each row references an AutomationEvents row through a foreign key with cascade
 * delete, so deleting an automation event also deletes its queued webhook items.
 */
using System;
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class WebhookQueue : DbMigration
    {
        /// <inheritdoc />
        public override void Up()
        {
            // Id is a non-null identity primary key; only QueuedDate, EntityId and the string
            // columns accept null, while RetryDate and the counters must always be set.
            this.CreateTable(
                "dbo.WebHookQueueItems",
                c => new
                {
                    Id = c.Int(false, true),
                    AutomationEventId = c.Int(false),
                    CallbackUrl = c.String(),
                    Headers = c.String(),
                    Body = c.String(),
                    Attempts = c.Int(false),
                    RetryAfter = c.Int(false),
                    QueuedDate = c.DateTime(),
                    RetryDate = c.DateTime(false),
                    Method = c.Int(false),
                    EntityId = c.Int(),
                    EntityType = c.String(maxLength: 255),
                    Status = c.String(maxLength: 255),
                    IsProcessing = c.Boolean(false),
                    SucceededAttempts = c.Double(false)
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutomationEvents", t => t.AutomationEventId, cascadeDelete: true)
                .Index(t => t.AutomationEventId);
        }

        /// <inheritdoc />
        public override void Down()
        {
            // Down undoes Up in reverse order, removing the foreign key and index before dropping
            // the table that carries them.
            this.DropForeignKey("dbo.WebHookQueueItems", "AutomationEventId", "dbo.AutomationEvents");
            this.DropIndex("dbo.WebHookQueueItems", new[] {"AutomationEventId"});
            this.DropTable("dbo.WebHookQueueItems");
        }
    }
}
