/*
 * Migrates the database schema forward and back: Up adds e-mail rule logging, task categories with
 * per-user membership and settings, new task columns, and a relation type on ticket links; Down
 * undoes each change. EF runs Up when moving past this migration and Down when rolling back past
 * it, and both must leave the schema matching the neighbouring migrations.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NewTaskRelatedTicketsEmailRule : DbMigration
    {
        /// <summary>
        /// Drops the ticket-link key, builds the new tables, adds and alters columns, restores the
        /// key with RelationType included, wires indexes and foreign keys, and only then backfills
        /// data, because the UPDATEs need the new columns to exist.
        /// </summary>
        public override void Up()
        {
            DropPrimaryKey("dbo.TicketRelatedTickets");
            // Each log row must belong to a service mailbox, and deleting that mailbox cascades to
            // its logs. The e-mail rule link is optional and has no cascade, so a log can exist
            // with no rule.
            CreateTable(
                "dbo.EmailRuleLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Created = c.DateTime(nullable: false),
                        EmailRuleId = c.Int(),
                        FromAddress = c.String(maxLength: 512),
                        FromName = c.String(maxLength: 256),
                        FromIp = c.String(maxLength: 256),
                        Message = c.String(),
                        Subject = c.String(maxLength: 998),
                        ServiceMailboxId = c.Int(nullable: false),
                        SpamRuleApplied = c.Boolean(nullable: false),
                        SpfRuleApplied = c.Boolean(nullable: false),
                        SucessfulCreation = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EmailRules", t => t.EmailRuleId)
                .ForeignKey("dbo.ServiceMailboxes", t => t.ServiceMailboxId, cascadeDelete: true)
                .Index(t => t.EmailRuleId)
                .Index(t => t.ServiceMailboxId);
            
            CreateTable(
                "dbo.TaskCategories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        OperatorGroupName = c.String(maxLength: 184, unicode: false),
                        Disabled = c.Boolean(nullable: false),
                        UserProviderKey = c.String(maxLength: 32),
                        TimeIntervalMinutes = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            // One row per user and category; the composite key stops a user joining the same
            // category twice, and deleting a category removes its memberships.
            CreateTable(
                "dbo.TaskCategoryUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        TaskCategoryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TaskCategoryId })
                .ForeignKey("dbo.TaskCategories", t => t.TaskCategoryId, cascadeDelete: true)
                .Index(t => t.TaskCategoryId);
            
            // Uses the same composite key and cascade rule as TaskCategoryUsers, giving one
            // settings row per user and category.
            CreateTable(
                "dbo.TaskCategoryUserSettings",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        TaskCategoryId = c.Int(nullable: false),
                        Deleted = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TaskCategoryId })
                .ForeignKey("dbo.TaskCategories", t => t.TaskCategoryId, cascadeDelete: true)
                .Index(t => t.TaskCategoryId);
            
            // Nullable, so existing operator groups need no category.
            AddColumn("dbo.OperatorGroups", "TaskCategory_Id", c => c.Int());
            AddColumn("dbo.TaskTemplates", "Name", c => c.String(nullable: false, maxLength: 256));
            AddColumn("dbo.TaskTemplates", "CategoryId", c => c.Int());
            AddColumn("dbo.Tasks", "Name", c => c.String(nullable: false, maxLength: 256));
            AddColumn("dbo.Tasks", "TaskCategoryId", c => c.Int());
            AddColumn("dbo.Tasks", "ReminderEmailWasSent", c => c.Boolean(nullable: false));
            AddColumn("dbo.Tasks", "ReminderDateUtc", c => c.DateTime());
            AddColumn("dbo.Tasks", "StartDateUtc", c => c.DateTime());
            AddColumn("dbo.TicketRelatedTickets", "RelationType", c => c.Int(nullable: false));
            // Descriptions become optional, since Name now holds the required text.
            AlterColumn("dbo.TaskTemplates", "Description", c => c.String());
            AlterColumn("dbo.Tasks", "Description", c => c.String());
            AddPrimaryKey("dbo.TicketRelatedTickets", new[] { "TicketIdFrom", "TicketIdTo", "RelationType" });
            CreateIndex("dbo.OperatorGroups", "TaskCategory_Id");
            CreateIndex("dbo.TaskTemplates", "CategoryId");
            CreateIndex("dbo.Tasks", "TaskCategoryId");
            AddForeignKey("dbo.OperatorGroups", "TaskCategory_Id", "dbo.TaskCategories", "Id");
            AddForeignKey("dbo.Tasks", "TaskCategoryId", "dbo.TaskCategories", "Id");
            AddForeignKey("dbo.TaskTemplates", "CategoryId", "dbo.TaskCategories", "Id");
            // LEFT truncates to the 256-character limit of Name; for example, a 300-character
            // description yields its first 256 characters, and a 40-character one is copied whole.
            Sql("UPDATE dbo.TaskTemplates SET Name = LEFT(Description,256)");
            Sql("UPDATE dbo.Tasks SET Name = LEFT(Description,256)");
            // Every ticket link that existed before this migration gets relation type 1.
            Sql("UPDATE dbo.TicketRelatedTickets SET RelationType = " + 1.ToString());
        }
        
        /// <summary>
        /// Removes foreign keys and indexes before the columns and tables they depend on, because
        /// SQL Server will not drop columns or tables that are still referenced.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.TaskTemplates", "CategoryId", "dbo.TaskCategories");
            DropForeignKey("dbo.Tasks", "TaskCategoryId", "dbo.TaskCategories");
            DropForeignKey("dbo.TaskCategoryUserSettings", "TaskCategoryId", "dbo.TaskCategories");
            DropForeignKey("dbo.TaskCategoryUsers", "TaskCategoryId", "dbo.TaskCategories");
            DropForeignKey("dbo.OperatorGroups", "TaskCategory_Id", "dbo.TaskCategories");
            DropForeignKey("dbo.EmailRuleLogs", "ServiceMailboxId", "dbo.ServiceMailboxes");
            DropForeignKey("dbo.EmailRuleLogs", "EmailRuleId", "dbo.EmailRules");
            DropIndex("dbo.Tasks", new[] { "TaskCategoryId" });
            DropIndex("dbo.TaskCategoryUserSettings", new[] { "TaskCategoryId" });
            DropIndex("dbo.TaskCategoryUsers", new[] { "TaskCategoryId" });
            DropIndex("dbo.TaskTemplates", new[] { "CategoryId" });
            DropIndex("dbo.EmailRuleLogs", new[] { "ServiceMailboxId" });
            DropIndex("dbo.EmailRuleLogs", new[] { "EmailRuleId" });
            DropIndex("dbo.OperatorGroups", new[] { "TaskCategory_Id" });
            DropPrimaryKey("dbo.TicketRelatedTickets");
            // Fails if any task or template now has a null description.
            AlterColumn("dbo.Tasks", "Description", c => c.String(nullable: false));
            AlterColumn("dbo.TaskTemplates", "Description", c => c.String(nullable: false));
            DropColumn("dbo.TicketRelatedTickets", "RelationType");
            DropColumn("dbo.Tasks", "StartDateUtc");
            DropColumn("dbo.Tasks", "ReminderDateUtc");
            DropColumn("dbo.Tasks", "ReminderEmailWasSent");
            DropColumn("dbo.Tasks", "TaskCategoryId");
            DropColumn("dbo.Tasks", "Name");
            DropColumn("dbo.TaskTemplates", "CategoryId");
            DropColumn("dbo.TaskTemplates", "Name");
            DropColumn("dbo.OperatorGroups", "TaskCategory_Id");
            DropTable("dbo.TaskCategoryUserSettings");
            DropTable("dbo.TaskCategoryUsers");
            DropTable("dbo.TaskCategories");
            DropTable("dbo.EmailRuleLogs");
            // Succeeds only if no two rows share the same TicketIdFrom and TicketIdTo, which can
            // happen once links differ only by RelationType.
            AddPrimaryKey("dbo.TicketRelatedTickets", new[] { "TicketIdFrom", "TicketIdTo" });
        }
    }
}
