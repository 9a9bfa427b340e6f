/*
 * Entity Framework migration that adds a TicketSchedulerPriorities table linking ticket schedulers
 * to priorities, with optional value, urgency and impact references, and gives TicketSchedulers a
 * nullable CustomerId foreign key. Up creates these objects and Down removes them in dependency
 * order. The class is partial, and its other part supplies the migration Id and the target model
 * snapshot.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketSchedulerPrioritiesTable : DbMigration
    {
        public override void Up()
        {
            // The composite key (TicketSchedulerId, PriorityId) allows one row per priority per
            // scheduler. Deleting a scheduler or priority cascades to its rows. The value, urgency
            // and impact columns are nullable and do not cascade. Each foreign key column gets its
            // own index.
            CreateTable(
                "dbo.TicketSchedulerPriorities",
                c => new
                    {
                        TicketSchedulerId = c.Int(nullable: false),
                        PriorityId = c.Int(nullable: false),
                        PriorityValueId = c.Int(),
                        PriorityUrgencyId = c.Int(),
                        PriorityImpactId = c.Int(),
                    })
                .PrimaryKey(t => new { t.TicketSchedulerId, t.PriorityId })
                .ForeignKey("dbo.Priorities", t => t.PriorityId, cascadeDelete: true)
                .ForeignKey("dbo.PriorityImpacts", t => t.PriorityImpactId)
                .ForeignKey("dbo.PriorityUrgencies", t => t.PriorityUrgencyId)
                .ForeignKey("dbo.PriorityValues", t => t.PriorityValueId)
                .ForeignKey("dbo.TicketSchedulers", t => t.TicketSchedulerId, cascadeDelete: true)
                .Index(t => t.TicketSchedulerId)
                .Index(t => t.PriorityId)
                .Index(t => t.PriorityValueId)
                .Index(t => t.PriorityUrgencyId)
                .Index(t => t.PriorityImpactId);
            
            // CustomerId is nullable, so existing scheduler rows stay valid without a customer.
            // The column must exist before its index and foreign key are created.
            AddColumn("dbo.TicketSchedulers", "CustomerId", c => c.Int());
            CreateIndex("dbo.TicketSchedulers", "CustomerId");
            AddForeignKey("dbo.TicketSchedulers", "CustomerId", "dbo.Customers", "Id");
        }
        
        /// <summary>
        /// Foreign keys are dropped before the indexes and column they use, and the table is
        /// dropped last.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.TicketSchedulerPriorities", "TicketSchedulerId", "dbo.TicketSchedulers");
            DropForeignKey("dbo.TicketSchedulers", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.TicketSchedulerPriorities", "PriorityValueId", "dbo.PriorityValues");
            DropForeignKey("dbo.TicketSchedulerPriorities", "PriorityUrgencyId", "dbo.PriorityUrgencies");
            DropForeignKey("dbo.TicketSchedulerPriorities", "PriorityImpactId", "dbo.PriorityImpacts");
            DropForeignKey("dbo.TicketSchedulerPriorities", "PriorityId", "dbo.Priorities");
            DropIndex("dbo.TicketSchedulers", new[] { "CustomerId" });
            DropIndex("dbo.TicketSchedulerPriorities", new[] { "PriorityImpactId" });
            DropIndex("dbo.TicketSchedulerPriorities", new[] { "PriorityUrgencyId" });
            DropIndex("dbo.TicketSchedulerPriorities", new[] { "PriorityValueId" });
            DropIndex("dbo.TicketSchedulerPriorities", new[] { "PriorityId" });
            DropIndex("dbo.TicketSchedulerPriorities", new[] { "TicketSchedulerId" });
            DropColumn("dbo.TicketSchedulers", "CustomerId");
            DropTable("dbo.TicketSchedulerPriorities");
        }
    }
}
