/*
 * Adds a many-to-many link between customer groups and services as a join table keyed by both ids,
 * and removes it on Down.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    /// <inheritdoc />
    public sealed partial class ServiceCustomerGroupsRelation : DbMigration
    {
        /// <inheritdoc />
        public override void Up()
        {
            // The composite key lets each group and service pair appear once. Cascade delete
            // removes link rows when either the group or the service is deleted. The two
            // single-column indexes serve lookups from either side.
            CreateTable(
                "dbo.CustomerGroupServices",
                c => new
                    {
                        CustomerGroup_Id = c.Int(nullable: false),
                        Service_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomerGroup_Id, t.Service_Id })
                .ForeignKey("dbo.CustomerGroups", t => t.CustomerGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .Index(t => t.CustomerGroup_Id)
                .Index(t => t.Service_Id);
        }
        
        /// <inheritdoc />
        public override void Down()
        {
            // Foreign keys and indexes are dropped before the table, in the reverse of the order
            // Up created them.
            DropForeignKey("dbo.CustomerGroupServices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.CustomerGroupServices", "CustomerGroup_Id", "dbo.CustomerGroups");
            DropIndex("dbo.CustomerGroupServices", new[] { "Service_Id" });
            DropIndex("dbo.CustomerGroupServices", new[] { "CustomerGroup_Id" });
            DropTable("dbo.CustomerGroupServices");
        }
    }
}
