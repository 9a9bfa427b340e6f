/*
 * Turns four single-valued foreign-key columns into many-to-many join tables without losing the
 * existing links. Up first removes the old foreign-key constraints and indexes, then creates four
 * join tables, copies every non-null link into them with plain SQL, and only then drops the old
 * columns. The order matters: the copy reads the old columns, so they must still exist when it
 * runs. Down has no schema reversal and throws instead.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TaskCategoryCustomFormsRepairRelations : DbMigration
    {
        public override void Up()
        {
            // The constraints and indexes on the old columns are removed here because SQL Server
            // will not drop a column that a foreign key or an index still depends on.
            DropForeignKey("dbo.Customers", "CustomForm_Id", "dbo.CustomForms");
            DropForeignKey("dbo.OperatorGroups", "TaskCategory_Id", "dbo.TaskCategories");
            DropForeignKey("dbo.InternalGroups", "CustomForm_Id", "dbo.CustomForms");
            DropForeignKey("dbo.OperatorGroups", "CustomForm_Id", "dbo.CustomForms");
            DropIndex("dbo.Customers", new[] { "CustomForm_Id" });
            DropIndex("dbo.OperatorGroups", new[] { "TaskCategory_Id" });
            DropIndex("dbo.OperatorGroups", new[] { "CustomForm_Id" });
            DropIndex("dbo.InternalGroups", new[] { "CustomForm_Id" });
            // The composite primary key lets each customer and form pair appear at most once.
            // Cascade delete on both keys removes a link row when either the form or the customer
            // is deleted.
            CreateTable(
                "dbo.CustomFormCustomers",
                c => new
                    {
                        CustomForm_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomForm_Id, t.Customer_Id })
                .ForeignKey("dbo.CustomForms", t => t.CustomForm_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.CustomForm_Id)
                .Index(t => t.Customer_Id);
            
            // Built the same way as the customer join table, linking internal groups to custom
            // forms.
            CreateTable(
                "dbo.InternalGroupCustomForms",
                c => new
                    {
                        InternalGroup_Id = c.Int(nullable: false),
                        CustomForm_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalGroup_Id, t.CustomForm_Id })
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.CustomForms", t => t.CustomForm_Id, cascadeDelete: true)
                .Index(t => t.InternalGroup_Id)
                .Index(t => t.CustomForm_Id);
            
            CreateTable(
                "dbo.OperatorGroupCustomForms",
                c => new
                    {
                        OperatorGroup_Id = c.Int(nullable: false),
                        CustomForm_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.OperatorGroup_Id, t.CustomForm_Id })
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.CustomForms", t => t.CustomForm_Id, cascadeDelete: true)
                .Index(t => t.OperatorGroup_Id)
                .Index(t => t.CustomForm_Id);
            
            // This replaces the single TaskCategory_Id column on OperatorGroups, so an operator
            // group can now belong to several task categories.
            CreateTable(
                "dbo.TaskCategoryOperatorGroups",
                c => new
                    {
                        TaskCategory_Id = c.Int(nullable: false),
                        OperatorGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TaskCategory_Id, t.OperatorGroup_Id })
                .ForeignKey("dbo.TaskCategories", t => t.TaskCategory_Id, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .Index(t => t.TaskCategory_Id)
                .Index(t => t.OperatorGroup_Id);
            
            // Each customer with a form gets one link row, and customers with a null CustomForm_Id
            // are skipped. For example, customer Id 5 with CustomForm_Id 2 becomes the row (2, 5),
            // following the join table's column order.
            Sql(@"INSERT INTO dbo.CustomFormCustomers (CustomForm_Id, Customer_Id) 
                SELECT CustomForm_Id, Id
                FROM dbo.Customers WHERE CustomForm_Id is not null");
            
            Sql(@"INSERT INTO dbo.InternalGroupCustomForms (InternalGroup_Id, CustomForm_Id) 
                SELECT Id, CustomForm_Id
                FROM dbo.InternalGroups WHERE CustomForm_Id is not null");
            
            Sql(@"INSERT INTO dbo.OperatorGroupCustomForms (OperatorGroup_Id, CustomForm_Id) 
                SELECT Id, CustomForm_Id
                FROM dbo.OperatorGroups WHERE CustomForm_Id is not null");
            
            // The source rows are again OperatorGroups, this time read through TaskCategory_Id.
            // Group Id 7 with TaskCategory_Id 3 becomes the row (3, 7).
            Sql(@"INSERT INTO dbo.TaskCategoryOperatorGroups (TaskCategory_Id, OperatorGroup_Id) 
                SELECT TaskCategory_Id, Id
                FROM dbo.OperatorGroups WHERE TaskCategory_Id is not null");
            
            // These drops must stay after all four inserts, because moving any of them earlier
            // would discard links before they are copied.
            DropColumn("dbo.Customers", "CustomForm_Id");
            DropColumn("dbo.OperatorGroups", "TaskCategory_Id");
            DropColumn("dbo.OperatorGroups", "CustomForm_Id");
            DropColumn("dbo.InternalGroups", "CustomForm_Id");
        }
        
        /// <summary>
        /// Rolling the database back past this migration fails with NotImplementedException, so no
        /// downgrade path exists for this schema change.
        /// </summary>
        public override void Down()
        {
            throw new NotImplementedException("TaskCategoryCustomFormsRepairRelations nema implementovan downgrade DB. Kontaktujte prosim podporu.");
        }
    }
}
