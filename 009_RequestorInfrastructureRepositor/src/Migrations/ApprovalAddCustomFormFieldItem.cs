/*
 * An Entity Framework migration that renames three service link tables and rebuilds their
 * composite primary keys with Service_Id as the first column. It also adds a
 * CustomFormFieldItemApprovals link table between custom form field items and approvals, adds an
 * ApprovalInitiator column to Approvals, and turns empty Users strings on CustomForms into NULL.
 * Down undoes the schema steps in reverse order; the Users update is one-way, so any NULLs it
 * wrote stay in place.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ApprovalAddCustomFormFieldItem : DbMigration
    {
        public override void Up()
        {
            RenameTable(name: "dbo.CustomerServices", newName: "ServiceCustomers");
            RenameTable(name: "dbo.InternalGroupServices", newName: "ServiceInternalGroups");
            RenameTable(name: "dbo.OperatorGroupServices", newName: "ServiceOperatorGroupsForSubmit");
            // Keys are dropped after the renames, so these calls use the new table names; the old
            // keys must be gone before AddPrimaryKey can re-create them with a different column
            // order.
            DropPrimaryKey("dbo.ServiceCustomers");
            DropPrimaryKey("dbo.ServiceInternalGroups");
            DropPrimaryKey("dbo.ServiceOperatorGroupsForSubmit");
            // The composite key stops the same item and approval from being linked twice, and
            // cascade delete removes a link row when either side is deleted.
            CreateTable(
                "dbo.CustomFormFieldItemApprovals",
                c => new
                    {
                        CustomFormFieldItem_Id = c.Int(nullable: false),
                        Approval_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomFormFieldItem_Id, t.Approval_Id })
                .ForeignKey("dbo.CustomFormFieldItems", t => t.CustomFormFieldItem_Id, cascadeDelete: true)
                .ForeignKey("dbo.Approvals", t => t.Approval_Id, cascadeDelete: true)
                .Index(t => t.CustomFormFieldItem_Id)
                .Index(t => t.Approval_Id);
            
            AddColumn("dbo.Approvals", "ApprovalInitiator", c => c.Int(nullable: false));
            AddPrimaryKey("dbo.ServiceCustomers", new[] { "Service_Id", "Customer_Id" });
            AddPrimaryKey("dbo.ServiceInternalGroups", new[] { "Service_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.ServiceOperatorGroupsForSubmit", new[] { "Service_Id", "OperatorGroup_Id" });
            // Only rows holding exactly an empty string change; rows already NULL or with text are
            // untouched.
            Sql("UPDATE dbo.CustomForms SET [Users] = NULL WHERE Users = ''");

        }
        
        public override void Down()
        {
            // Foreign keys and indexes must go before DropTable can remove the link table.
            DropForeignKey("dbo.CustomFormFieldItemApprovals", "Approval_Id", "dbo.Approvals");
            DropForeignKey("dbo.CustomFormFieldItemApprovals", "CustomFormFieldItem_Id", "dbo.CustomFormFieldItems");
            DropIndex("dbo.CustomFormFieldItemApprovals", new[] { "Approval_Id" });
            DropIndex("dbo.CustomFormFieldItemApprovals", new[] { "CustomFormFieldItem_Id" });
            DropPrimaryKey("dbo.ServiceOperatorGroupsForSubmit");
            DropPrimaryKey("dbo.ServiceInternalGroups");
            DropPrimaryKey("dbo.ServiceCustomers");
            DropColumn("dbo.Approvals", "ApprovalInitiator");
            DropTable("dbo.CustomFormFieldItemApprovals");
            // This restores the old key order with Service_Id second, for example Customer_Id then
            // Service_Id.
            AddPrimaryKey("dbo.ServiceOperatorGroupsForSubmit", new[] { "OperatorGroup_Id", "Service_Id" });
            AddPrimaryKey("dbo.ServiceInternalGroups", new[] { "InternalGroup_Id", "Service_Id" });
            AddPrimaryKey("dbo.ServiceCustomers", new[] { "Customer_Id", "Service_Id" });
            // Renames come last because the key steps above refer to the new table names.
            RenameTable(name: "dbo.ServiceOperatorGroupsForSubmit", newName: "OperatorGroupServices");
            RenameTable(name: "dbo.ServiceInternalGroups", newName: "InternalGroupServices");
            RenameTable(name: "dbo.ServiceCustomers", newName: "CustomerServices");
        }
    }
}
