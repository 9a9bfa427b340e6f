/*
 * Adds the schema for task template sets as an EF6 code-first migration and removes it again. Up
 * creates the parent TaskTemplateSets table first, then three child tables that each point back to
 * it with cascading deletes, then a join table linking sets to the existing Services table.
 * Finally it gives Tasks an optional link to a set. Down undoes every step in reverse dependency
 * order: constraints first, then indexes, the column and the tables.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TaskTemplateSet : DbMigration
    {
        /// <summary>
        /// Order matters: TaskTemplateSets must exist before any table whose foreign key references
        /// it. dbo.Services must already exist from an earlier migration for the join table's key
        /// to be created.
        /// </summary>
        public override void Up()
        {
            CreateTable(
                "dbo.TaskTemplateSets",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        CreateDate = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each template belongs to exactly one set (non-nullable key), and deleting a set
            // deletes its templates through the cascade. The index on TaskTemplateSetId supports
            // that lookup. Priority and VisibilityInManual are stored as non-Unicode strings.
            CreateTable(
                "dbo.TaskTemplates",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false),
                        TemplateTypeId = c.Int(),
                        VisibilityInManual = c.String(maxLength: 184, unicode: false),
                        TeamId = c.Int(),
                        Priority = c.String(maxLength: 184, unicode: false),
                        DeadtimeHours = c.Int(),
                        DurationHours = c.Int(nullable: false),
                        OrderNumber = c.Int(nullable: false),
                        TaskTemplateSetId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TaskTemplateSets", t => t.TaskTemplateSetId, cascadeDelete: true)
                .Index(t => t.TaskTemplateSetId);
            
            // Same one-to-many shape as TaskTemplates. Each row ties one ticket state id to a set,
            // and it is removed along with its set.
            CreateTable(
                "dbo.TaskTemplateSetTicketStates",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TicketStateId = c.Int(nullable: false),
                        TaskTemplateSetId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TaskTemplateSets", t => t.TaskTemplateSetId, cascadeDelete: true)
                .Index(t => t.TaskTemplateSetId);
            
            CreateTable(
                "dbo.TaskTemplateSetTicketTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TicketTypeId = c.Int(nullable: false),
                        TaskTemplateSetId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TaskTemplateSets", t => t.TaskTemplateSetId, cascadeDelete: true)
                .Index(t => t.TaskTemplateSetId);
            
            // Many-to-many join with no surrogate key. The composite primary key stops the same
            // service being linked to a set twice. Removing either the set or the service deletes
            // the link row.
            CreateTable(
                "dbo.TaskTemplateSetServices",
                c => new
                    {
                        TaskTemplateSet_Id = c.Int(nullable: false),
                        Service_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TaskTemplateSet_Id, t.Service_Id })
                .ForeignKey("dbo.TaskTemplateSets", t => t.TaskTemplateSet_Id, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .Index(t => t.TaskTemplateSet_Id)
                .Index(t => t.Service_Id);
            
            // The column is nullable, so existing Tasks rows simply get null and the column can be
            // added to a populated table.
            AddColumn("dbo.Tasks", "TaskTemplateSetId", c => c.Int());
            CreateIndex("dbo.Tasks", "TaskTemplateSetId");
            // No cascadeDelete is passed here, unlike the child tables, so deleting a set does not
            // delete the tasks that reference it.
            AddForeignKey("dbo.Tasks", "TaskTemplateSetId", "dbo.TaskTemplateSets", "Id");
        }
        
        public override void Down()
        {
            // Foreign keys go first, because neither the referenced tables nor the indexed columns
            // can be dropped while constraints still depend on them.
            DropForeignKey("dbo.TaskTemplateSetTicketTypes", "TaskTemplateSetId", "dbo.TaskTemplateSets");
            DropForeignKey("dbo.Tasks", "TaskTemplateSetId", "dbo.TaskTemplateSets");
            DropForeignKey("dbo.TaskTemplateSetTicketStates", "TaskTemplateSetId", "dbo.TaskTemplateSets");
            DropForeignKey("dbo.TaskTemplates", "TaskTemplateSetId", "dbo.TaskTemplateSets");
            DropForeignKey("dbo.TaskTemplateSetServices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.TaskTemplateSetServices", "TaskTemplateSet_Id", "dbo.TaskTemplateSets");
            DropIndex("dbo.TaskTemplateSetServices", new[] { "Service_Id" });
            DropIndex("dbo.TaskTemplateSetServices", new[] { "TaskTemplateSet_Id" });
            DropIndex("dbo.TaskTemplateSetTicketTypes", new[] { "TaskTemplateSetId" });
            DropIndex("dbo.Tasks", new[] { "TaskTemplateSetId" });
            DropIndex("dbo.TaskTemplateSetTicketStates", new[] { "TaskTemplateSetId" });
            DropIndex("dbo.TaskTemplates", new[] { "TaskTemplateSetId" });
            // The column is dropped only after its foreign key and index have been removed above.
            DropColumn("dbo.Tasks", "TaskTemplateSetId");
            DropTable("dbo.TaskTemplateSetServices");
            DropTable("dbo.TaskTemplateSetTicketTypes");
            DropTable("dbo.TaskTemplateSetTicketStates");
            DropTable("dbo.TaskTemplates");
            // TaskTemplateSets is dropped last, since every other table dropped here referenced
            // it.
            DropTable("dbo.TaskTemplateSets");
        }
    }
}
