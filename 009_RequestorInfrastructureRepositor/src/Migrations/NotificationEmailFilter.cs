/*
 * Creates dbo.NotificationEmailFilters, keyed by an identity Id, plus three child tables that
 * point to it: email addresses per filter, integer resources per filter, and a join table linking
 * filters to dbo.ServiceMailboxes. Up creates the parent first so the foreign keys can reference
 * it. Down removes everything in reverse dependency order: foreign keys, then indexes, then child
 * tables, then the parent.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Linq;
using Requestor.Domain.Enumerations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NotificationEmailFilter : DbMigration
    {
        public override void Up()
        {
            // Every filter needs a MailServerId of at most 256 characters. Id is generated by the
            // database.
            CreateTable(
                "dbo.NotificationEmailFilters",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        MailServerId = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            // The composite key on filter and Email stops the same address from being listed twice
            // for one filter. This foreign key has no cascade, so a filter that still has emails
            // cannot be deleted until they are removed.
            CreateTable(
                "dbo.NotificationEmailFilterEmails",
                c => new
                    {
                        NotificationEmailFilterId = c.Int(nullable: false),
                        Email = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.NotificationEmailFilterId, t.Email })
                .ForeignKey("dbo.NotificationEmailFilters", t => t.NotificationEmailFilterId)
                .Index(t => t.NotificationEmailFilterId);
            
            // Resource is stored as a plain int, and the composite key allows each value only once
            // per filter. As with the emails, there is no cascade delete.
            CreateTable(
                "dbo.NotificationEmailFilterNotificationResources",
                c => new
                    {
                        NotificationEmailFilterId = c.Int(nullable: false),
                        Resource = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.NotificationEmailFilterId, t.Resource })
                .ForeignKey("dbo.NotificationEmailFilters", t => t.NotificationEmailFilterId)
                .Index(t => t.NotificationEmailFilterId);
            
            // This many-to-many link table cascades on both foreign keys. Deleting either a filter
            // or a service mailbox removes its link rows. dbo.ServiceMailboxes must already exist.
            CreateTable(
                "dbo.NotificationEmailFilterServiceMailboxes",
                c => new
                    {
                        NotificationEmailFilter_Id = c.Int(nullable: false),
                        ServiceMailbox_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.NotificationEmailFilter_Id, t.ServiceMailbox_Id })
                .ForeignKey("dbo.NotificationEmailFilters", t => t.NotificationEmailFilter_Id, cascadeDelete: true)
                .ForeignKey("dbo.ServiceMailboxes", t => t.ServiceMailbox_Id, cascadeDelete: true)
                .Index(t => t.NotificationEmailFilter_Id)
                .Index(t => t.ServiceMailbox_Id);
        }
        
        public override void Down()
        {
            // Foreign keys are dropped first, so the referenced table and the indexed columns can
            // be removed afterwards.
            DropForeignKey("dbo.NotificationEmailFilterNotificationResources", "NotificationEmailFilterId", "dbo.NotificationEmailFilters");
            DropForeignKey("dbo.NotificationEmailFilterEmails", "NotificationEmailFilterId", "dbo.NotificationEmailFilters");
            DropForeignKey("dbo.NotificationEmailFilterServiceMailboxes", "ServiceMailbox_Id", "dbo.ServiceMailboxes");
            DropForeignKey("dbo.NotificationEmailFilterServiceMailboxes", "NotificationEmailFilter_Id", "dbo.NotificationEmailFilters");
            // Indexes are removed before their tables are dropped.
            DropIndex("dbo.NotificationEmailFilterServiceMailboxes", new[] { "ServiceMailbox_Id" });
            DropIndex("dbo.NotificationEmailFilterServiceMailboxes", new[] { "NotificationEmailFilter_Id" });
            DropIndex("dbo.NotificationEmailFilterNotificationResources", new[] { "NotificationEmailFilterId" });
            DropIndex("dbo.NotificationEmailFilterEmails", new[] { "NotificationEmailFilterId" });
            // Child tables go before dbo.NotificationEmailFilters, because they reference it.
            DropTable("dbo.NotificationEmailFilterServiceMailboxes");
            DropTable("dbo.NotificationEmailFilterNotificationResources");
            DropTable("dbo.NotificationEmailFilterEmails");
            DropTable("dbo.NotificationEmailFilters");
        }
    }
}
