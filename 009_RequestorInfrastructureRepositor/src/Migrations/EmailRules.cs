/*
 * Adds storage for email rules to the schema: a rules table, a conditions table whose rows belong
 * to a rule and may nest under a parent condition, and a values table holding typed values for
 * each condition, plus an optional link from each service mailbox to a rule. Up creates these
 * structures and Down removes them, dropping every reference before the tables it points at.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class EmailRules : DbMigration
    {
        public override void Up()
        {
            // ParentEmailRuleConditionId is nullable, so a null marks a top-level condition and a
            // set value nests it under another condition of the same table. Only the rule link
            // cascades, so deleting a rule removes its conditions, while a parent condition that
            // still has children cannot be deleted.
            CreateTable(
                "dbo.EmailRuleConditions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IsGroupCondition = c.Boolean(nullable: false),
                        EmailRuleId = c.Int(nullable: false),
                        EmailRuleFilterConditionFieldTypeId = c.Int(nullable: false),
                        EmailRuleFilterConditionComparisonTypeId = c.Int(nullable: false),
                        EmailRuleFilterConditionValueTypeId = c.Int(nullable: false),
                        ParentEmailRuleConditionId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EmailRules", t => t.EmailRuleId, cascadeDelete: true)
                .ForeignKey("dbo.EmailRuleConditions", t => t.ParentEmailRuleConditionId)
                .Index(t => t.EmailRuleId)
                .Index(t => t.ParentEmailRuleConditionId);
            
            // Title is the only required text column here; OriginProp, DestinationProp and Values
            // accept null.
            CreateTable(
                "dbo.EmailRules",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false),
                        Enabled = c.Boolean(nullable: false),
                        Priority = c.Int(nullable: false),
                        MatchAll = c.Boolean(nullable: false),
                        PositionX = c.Boolean(nullable: false),
                        StopProcessingFurther = c.Boolean(nullable: false),
                        SetManagedProperties = c.Boolean(nullable: false),
                        OriginProp = c.String(),
                        DestinationProp = c.String(),
                        Values = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Every value column is nullable, so a row fills only the typed column its condition
            // uses and leaves the others null. Deleting a condition cascades to its value rows.
            CreateTable(
                "dbo.EmailRuleConditionValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        VauleLong = c.Long(),
                        ValueString = c.String(),
                        ValueDateTime = c.DateTime(),
                        ValueDouble = c.Double(),
                        ValueBool = c.Boolean(),
                        EmailRuleConditionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EmailRuleConditions", t => t.EmailRuleConditionId, cascadeDelete: true)
                .Index(t => t.EmailRuleConditionId);
            
            // The new column is nullable, so existing mailbox rows stay valid with no rule
            // assigned.
            AddColumn("dbo.ServiceMailboxes", "EmailRule_Id", c => c.Int());
            CreateIndex("dbo.ServiceMailboxes", "EmailRule_Id");
            AddForeignKey("dbo.ServiceMailboxes", "EmailRule_Id", "dbo.EmailRules", "Id");
        }
        
        public override void Down()
        {
            // All foreign keys, indexes and the mailbox column are removed before any table is
            // dropped, so no drop is blocked by a constraint that still references it.
            DropForeignKey("dbo.EmailRuleConditions", "ParentEmailRuleConditionId", "dbo.EmailRuleConditions");
            DropForeignKey("dbo.EmailRuleConditionValues", "EmailRuleConditionId", "dbo.EmailRuleConditions");
            DropForeignKey("dbo.EmailRuleConditions", "EmailRuleId", "dbo.EmailRules");
            DropForeignKey("dbo.ServiceMailboxes", "EmailRule_Id", "dbo.EmailRules");
            DropIndex("dbo.EmailRuleConditionValues", new[] { "EmailRuleConditionId" });
            DropIndex("dbo.EmailRuleConditions", new[] { "ParentEmailRuleConditionId" });
            DropIndex("dbo.EmailRuleConditions", new[] { "EmailRuleId" });
            DropIndex("dbo.ServiceMailboxes", new[] { "EmailRule_Id" });
            DropColumn("dbo.ServiceMailboxes", "EmailRule_Id");
            DropTable("dbo.EmailRuleConditionValues");
            DropTable("dbo.EmailRules");
            DropTable("dbo.EmailRuleConditions");
        }
    }
}
