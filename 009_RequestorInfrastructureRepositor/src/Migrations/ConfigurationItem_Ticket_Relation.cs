/*
 * Up adds a join table that links tickets to configuration items in a many-to-many relation, with
 * one row for each linked pair. Down removes that table again. Its foreign keys and indexes are
 * created in Up and dropped in Down, in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ConfigurationItem_Ticket_Relation : DbMigration
    {
        public override void Up()
        {
            // The composite primary key allows each ticket–item pair only once. With cascade
            // delete on both foreign keys, deleting a ticket or a configuration item also deletes
            // its link rows. Each key column gets its own index.
            CreateTable(
                "dbo.TicketConfigurationItems",
                c => new
                    {
                        Ticket_Id = c.Int(nullable: false),
                        ConfigurationItem_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Ticket_Id, t.ConfigurationItem_Id })
                .ForeignKey("dbo.Tickets", t => t.Ticket_Id, cascadeDelete: true)
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItem_Id, cascadeDelete: true)
                .Index(t => t.Ticket_Id)
                .Index(t => t.ConfigurationItem_Id);
            
        }
        
        public override void Down()
        {
            // Steps run in the reverse of Up: foreign keys first, then indexes, then the table.
            DropForeignKey("dbo.TicketConfigurationItems", "ConfigurationItem_Id", "dbo.ConfigurationItems");
            DropForeignKey("dbo.TicketConfigurationItems", "Ticket_Id", "dbo.Tickets");
            DropIndex("dbo.TicketConfigurationItems", new[] { "ConfigurationItem_Id" });
            DropIndex("dbo.TicketConfigurationItems", new[] { "Ticket_Id" });
            DropTable("dbo.TicketConfigurationItems");
        }
    }
}
