/*
 * Creates and removes the CustomerDescriptions table, whose rows each belong to one Customers row
 * through a required CustomerId; Down tears down what Up builds, in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddCustomerDescription : DbMigration
    {
        public override void Up()
        {
            // CustomerId is non-nullable and its key cascades, so deleting a customer also deletes
            // all of that customer's description rows.
            CreateTable(
                "dbo.CustomerDescriptions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CustomerId = c.Int(nullable: false),
                        Description = c.String(),
                        Created = c.DateTime(nullable: false),
                        CreatedBy = c.String(),
                        LastUpdatedBy = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Customers", t => t.CustomerId, cascadeDelete: true)
                .Index(t => t.CustomerId);
            
        }
        
        public override void Down()
        {
            // Reverses Up one step at a time: the constraint first, then its index, then the table
            // and every row in it.
            DropForeignKey("dbo.CustomerDescriptions", "CustomerId", "dbo.Customers");
            DropIndex("dbo.CustomerDescriptions", new[] { "CustomerId" });
            DropTable("dbo.CustomerDescriptions");
        }
    }
}
