/*
 * Defines a schema migration that adds a table of users awaiting approval and links internal
 * groups to it. Up builds the table with its customer foreign key, then adds a nullable reference
 * column on InternalGroups. Down undoes these steps in reverse dependency order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddTableUserAwaitingForApproval : DbMigration {
        public override void Up() {
            // CustomerId may be NULL, but cascadeDelete means deleting a customer also deletes its
            // pending rows here.
            CreateTable(
                "dbo.UserAwaitingForApproval",
                c => new {
                        Id = c.Int(nullable: false, identity: true),
                        RequestDate = c.DateTime(nullable: false),
                        RequestServer = c.String(),
                        IpRequest = c.String(),
                        SourceSite = c.Int(nullable: false),
                        Surname = c.String(nullable: false),
                        Name = c.String(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        CustomerId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Customers", t => t.CustomerId, cascadeDelete: true)
                .Index(t => t.CustomerId);
            
            // The column is nullable with no cascade, so existing groups get NULL and each group
            // can point at no more than one pending user.
            AddColumn("dbo.InternalGroups", "UserAwaitingForApproval_Id", c => c.Int());
            CreateIndex("dbo.InternalGroups", "UserAwaitingForApproval_Id");
            AddForeignKey("dbo.InternalGroups", "UserAwaitingForApproval_Id", "dbo.UserAwaitingForApproval", "Id");
        }
        
        public override void Down() {
            // The foreign keys go first, since the table cannot be dropped while InternalGroups
            // still references it.
            DropForeignKey("dbo.InternalGroups", "UserAwaitingForApproval_Id", "dbo.UserAwaitingForApproval");
            DropForeignKey("dbo.UserAwaitingForApproval", "CustomerId", "dbo.Customers");
            DropIndex("dbo.UserAwaitingForApproval", new[] { "CustomerId" });
            DropIndex("dbo.InternalGroups", new[] { "UserAwaitingForApproval_Id" });
            DropColumn("dbo.InternalGroups", "UserAwaitingForApproval_Id");
            DropTable("dbo.UserAwaitingForApproval");
        }
    }
}
