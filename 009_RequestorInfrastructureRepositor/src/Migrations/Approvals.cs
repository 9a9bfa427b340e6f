/*
 * Builds the database schema for approvals as an Entity Framework 6 code-based migration. Up
 * creates template approvals with nested items and their approvers, per-ticket copies of approvals
 * with their items and per-user answers, and join tables linking approvals or items to services,
 * customers, internal groups and operator groups. Up also renames two existing join tables and
 * rebuilds their composite primary keys with the columns swapped. Down undoes everything in
 * reverse: foreign keys first, then indexes, keys and tables, and finally the original keys and
 * names.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Approvals : DbMigration {
        /// <summary>
        /// The steps at the start and end of Up belong together: rename, drop the old keys under
        /// the new names, and re-add the keys with swapped column order once the new tables exist.
        /// </summary>
        public override void Up() {
            // The new name carries no schema prefix, so the table stays in dbo; every later call
            // must use the new name.
            RenameTable(name: "dbo.TicketConfigurationItems", newName: "ConfigurationItemTickets");
            RenameTable(name: "dbo.ServiceCustomers", newName: "CustomerServices");
            // A table holds only one primary key, so the old one has to go before the reordered
            // key is added near the end of Up.
            DropPrimaryKey("dbo.ConfigurationItemTickets");
            DropPrimaryKey("dbo.CustomerServices");
            // Several item kinds share one table, and Discriminator records the kind of each row.
            // Columns that not every kind needs are nullable. Deleting an approval cascades to its
            // items. The ParentGroupId self-reference has no cascade, so the database rejects
            // deleting an item that other items still point to as their parent.
            CreateTable(
                "dbo.ApprovalItems",
                c => new {
                        Id = c.Int(nullable: false, identity: true),
                        ApprovalId = c.Int(nullable: false),
                        Position = c.Int(nullable: false),
                        ParentGroupId = c.Int(),
                        ApproversQty = c.Int(),
                        ExpirationDays = c.Double(),
                        SelectedOptionId = c.Int(),
                        Discriminator = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Approvals", t => t.ApprovalId, cascadeDelete: true)
                .ForeignKey("dbo.ApprovalItems", t => t.ParentGroupId)
                .Index(t => t.ApprovalId)
                .Index(t => t.ParentGroupId);
            
            // Approval templates. Name is required and holds at most 256 characters; each flag is
            // a non-nullable bit, so every row must state it.
            CreateTable(
                "dbo.Approvals",
                c => new {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Description = c.String(),
                        BlockAfter = c.Boolean(nullable: false),
                        Mandatory = c.Boolean(nullable: false),
                        HasExpiration = c.Boolean(nullable: false),
                        IsWorkflow = c.Boolean(nullable: false),
                        IsGroup = c.Boolean(nullable: false),
                        IsMyApprovalsEscalation = c.Boolean(nullable: false),
                        IsApprovingUsersEscalation = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Users who approve an item. The composite key of user key and item id stops the same
            // user being listed twice on one item. The user key is non-Unicode text of at most 184
            // characters. Rows are removed when their item is deleted.
            CreateTable(
                "dbo.ApprovalItemApprovingUsers",
                c => new {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        ApprovalItemApprovingId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.ApprovalItemApprovingId })
                .ForeignKey("dbo.ApprovalItems", t => t.ApprovalItemApprovingId, cascadeDelete: true)
                .Index(t => t.ApprovalItemApprovingId);
            
            // Mirrors ApprovalItems for ticket copies but has no Discriminator column. Items
            // cascade from their ticket approval and can nest through a self-reference that has no
            // cascade.
            CreateTable(
                "dbo.TicketApprovalItems",
                c => new {
                        Id = c.Int(nullable: false, identity: true),
                        TicketApprovalId = c.Int(nullable: false),
                        Position = c.Int(nullable: false),
                        ParentGroupId = c.Int(),
                        ApproversQty = c.Int(),
                        ExpirationDays = c.Double(),
                        SelectedOptionId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TicketApprovalItems", t => t.ParentGroupId)
                .ForeignKey("dbo.TicketApprovals", t => t.TicketApprovalId, cascadeDelete: true)
                .Index(t => t.TicketApprovalId)
                .Index(t => t.ParentGroupId);
            
            // A ticket's own copy of an approval, holding name, description and flags separately
            // from the template. Deleting a ticket cascades here, and from here on to items and
            // user answers. ApprovalId is optional and has no cascade, so a copy can exist without
            // a template, and deleting a template that a copy still references fails with a
            // foreign key error.
            CreateTable(
                "dbo.TicketApprovals",
                c => new {
                        Id = c.Int(nullable: false, identity: true),
                        TicketId = c.Int(nullable: false),
                        ApprovalId = c.Int(),
                        Name = c.String(nullable: false, maxLength: 256),
                        Description = c.String(),
                        BlockAfter = c.Boolean(nullable: false),
                        Mandatory = c.Boolean(nullable: false),
                        HasExpiration = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        CompletedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Approvals", t => t.ApprovalId)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId)
                .Index(t => t.ApprovalId);
            
            // One answer per user per ticket item, enforced by the composite key. Value is a
            // nullable bit, so it can be null, true or false. LastUpdated is required and
            // LastUpdatedLocal is optional.
            CreateTable(
                "dbo.TicketApprovalItemApprovingUsers",
                c => new {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        TicketApprovalItemApprovingId = c.Int(nullable: false),
                        Value = c.Boolean(),
                        LastUpdated = c.DateTime(nullable: false),
                        LastUpdatedLocal = c.DateTime(),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TicketApprovalItemApprovingId })
                .ForeignKey("dbo.TicketApprovalItems", t => t.TicketApprovalItemApprovingId, cascadeDelete: true)
                .Index(t => t.TicketApprovalItemApprovingId);
            
            // Many-to-many link between services and approvals, using EF's underscore column
            // naming. Both foreign keys cascade, so deleting either side removes its link rows.
            CreateTable(
                "dbo.ServiceApprovals",
                c => new {
                        Service_Id = c.Int(nullable: false),
                        Approval_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Service_Id, t.Approval_Id })
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .ForeignKey("dbo.Approvals", t => t.Approval_Id, cascadeDelete: true)
                .Index(t => t.Service_Id)
                .Index(t => t.Approval_Id);
            
            // Many-to-many link between approval items and customers. Both sides cascade on
            // delete, and each foreign key column gets its own index.
            CreateTable(
                "dbo.ApprovalItemApprovingCustomers",
                c => new {
                        ApprovalItemApproving_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ApprovalItemApproving_Id, t.Customer_Id })
                .ForeignKey("dbo.ApprovalItems", t => t.ApprovalItemApproving_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.ApprovalItemApproving_Id)
                .Index(t => t.Customer_Id);
            
            // Same shape as the customer link, joining internal groups to approval items, with
            // cascade on both sides.
            CreateTable(
                "dbo.InternalGroupApprovalItemApprovings",
                c => new {
                        InternalGroup_Id = c.Int(nullable: false),
                        ApprovalItemApproving_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalGroup_Id, t.ApprovalItemApproving_Id })
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.ApprovalItems", t => t.ApprovalItemApproving_Id, cascadeDelete: true)
                .Index(t => t.InternalGroup_Id)
                .Index(t => t.ApprovalItemApproving_Id);
            
            // Same shape again, joining operator groups to approval items.
            CreateTable(
                "dbo.OperatorGroupApprovalItemApprovings",
                c => new {
                        OperatorGroup_Id = c.Int(nullable: false),
                        ApprovalItemApproving_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.OperatorGroup_Id, t.ApprovalItemApproving_Id })
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.ApprovalItems", t => t.ApprovalItemApproving_Id, cascadeDelete: true)
                .Index(t => t.OperatorGroup_Id)
                .Index(t => t.ApprovalItemApproving_Id);
            
            // The keys come back with the columns in a new order. The first key column leads the
            // key's index, so this order decides which lookups can seek on the leading column.
            AddPrimaryKey("dbo.ConfigurationItemTickets", new[] { "ConfigurationItem_Id", "Ticket_Id" });
            AddPrimaryKey("dbo.CustomerServices", new[] { "Customer_Id", "Service_Id" });
        }
        
        /// <summary>
        /// Foreign keys go first because a referenced table or key cannot be dropped while a
        /// constraint still points at it. All sixteen constraints and sixteen indexes that Up
        /// created are removed here before any table.
        /// </summary>
        public override void Down() {
            DropForeignKey("dbo.TicketApprovalItemApprovingUsers", "TicketApprovalItemApprovingId", "dbo.TicketApprovalItems");
            DropForeignKey("dbo.TicketApprovalItems", "TicketApprovalId", "dbo.TicketApprovals");
            DropForeignKey("dbo.TicketApprovals", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.TicketApprovals", "ApprovalId", "dbo.Approvals");
            DropForeignKey("dbo.TicketApprovalItems", "ParentGroupId", "dbo.TicketApprovalItems");
            DropForeignKey("dbo.ApprovalItems", "ParentGroupId", "dbo.ApprovalItems");
            DropForeignKey("dbo.ApprovalItems", "ApprovalId", "dbo.Approvals");
            DropForeignKey("dbo.ApprovalItemApprovingUsers", "ApprovalItemApprovingId", "dbo.ApprovalItems");
            DropForeignKey("dbo.OperatorGroupApprovalItemApprovings", "ApprovalItemApproving_Id", "dbo.ApprovalItems");
            DropForeignKey("dbo.OperatorGroupApprovalItemApprovings", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.InternalGroupApprovalItemApprovings", "ApprovalItemApproving_Id", "dbo.ApprovalItems");
            DropForeignKey("dbo.InternalGroupApprovalItemApprovings", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.ApprovalItemApprovingCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.ApprovalItemApprovingCustomers", "ApprovalItemApproving_Id", "dbo.ApprovalItems");
            DropForeignKey("dbo.ServiceApprovals", "Approval_Id", "dbo.Approvals");
            DropForeignKey("dbo.ServiceApprovals", "Service_Id", "dbo.Services");
            DropIndex("dbo.OperatorGroupApprovalItemApprovings", new[] { "ApprovalItemApproving_Id" });
            DropIndex("dbo.OperatorGroupApprovalItemApprovings", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.InternalGroupApprovalItemApprovings", new[] { "ApprovalItemApproving_Id" });
            DropIndex("dbo.InternalGroupApprovalItemApprovings", new[] { "InternalGroup_Id" });
            DropIndex("dbo.ApprovalItemApprovingCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.ApprovalItemApprovingCustomers", new[] { "ApprovalItemApproving_Id" });
            DropIndex("dbo.ServiceApprovals", new[] { "Approval_Id" });
            DropIndex("dbo.ServiceApprovals", new[] { "Service_Id" });
            DropIndex("dbo.TicketApprovalItemApprovingUsers", new[] { "TicketApprovalItemApprovingId" });
            DropIndex("dbo.TicketApprovals", new[] { "ApprovalId" });
            DropIndex("dbo.TicketApprovals", new[] { "TicketId" });
            DropIndex("dbo.TicketApprovalItems", new[] { "ParentGroupId" });
            DropIndex("dbo.TicketApprovalItems", new[] { "TicketApprovalId" });
            DropIndex("dbo.ApprovalItemApprovingUsers", new[] { "ApprovalItemApprovingId" });
            DropIndex("dbo.ApprovalItems", new[] { "ParentGroupId" });
            DropIndex("dbo.ApprovalItems", new[] { "ApprovalId" });
            // These are the keys Up added, so they are dropped under the renamed table names
            // before the old column order is restored below.
            DropPrimaryKey("dbo.CustomerServices");
            DropPrimaryKey("dbo.ConfigurationItemTickets");
            // Link tables are dropped before the tables they reference, even though their
            // constraints are already gone.
            DropTable("dbo.OperatorGroupApprovalItemApprovings");
            DropTable("dbo.InternalGroupApprovalItemApprovings");
            DropTable("dbo.ApprovalItemApprovingCustomers");
            DropTable("dbo.ServiceApprovals");
            DropTable("dbo.TicketApprovalItemApprovingUsers");
            DropTable("dbo.TicketApprovals");
            DropTable("dbo.TicketApprovalItems");
            DropTable("dbo.ApprovalItemApprovingUsers");
            DropTable("dbo.Approvals");
            // ApprovalItems goes last among the new tables. Its self-reference and its link to
            // Approvals were dropped above, so the order of these drops no longer matters to the
            // database.
            DropTable("dbo.ApprovalItems");
            // Restores the original key column order, undoing the AddPrimaryKey calls at the end
            // of Up.
            AddPrimaryKey("dbo.CustomerServices", new[] { "Service_Id", "Customer_Id" });
            AddPrimaryKey("dbo.ConfigurationItemTickets", new[] { "Ticket_Id", "ConfigurationItem_Id" });
            // Renaming back comes last because every earlier call in Down addresses these two
            // tables by the names Up gave them.
            RenameTable(name: "dbo.CustomerServices", newName: "ServiceCustomers");
            RenameTable(name: "dbo.ConfigurationItemTickets", newName: "TicketConfigurationItems");
        }
    }
}
