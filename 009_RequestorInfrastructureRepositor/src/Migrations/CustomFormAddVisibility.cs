/*
 * Links customer, internal-group and operator-group rows to a custom form, and adds visibility
 * settings to custom forms. Up adds a nullable CustomForm_Id column to each of the three tables,
 * indexes it and ties it to CustomForms.Id by a foreign key. It also adds a non-null SetVisibility
 * flag and a free-text Users column to CustomForms. Down undoes every step in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomFormAddVisibility : DbMigration
    {
        public override void Up()
        {
            // The int columns are nullable, so existing rows get NULL and stay unlinked until a
            // form is assigned.
            AddColumn("dbo.Customers", "CustomForm_Id", c => c.Int());
            AddColumn("dbo.InternalGroups", "CustomForm_Id", c => c.Int());
            AddColumn("dbo.OperatorGroups", "CustomForm_Id", c => c.Int());
            AddColumn("dbo.CustomForms", "SetVisibility", c => c.Boolean(nullable: false));
            AddColumn("dbo.CustomForms", "Users", c => c.String());
            CreateIndex("dbo.Customers", "CustomForm_Id");
            CreateIndex("dbo.InternalGroups", "CustomForm_Id");
            CreateIndex("dbo.OperatorGroups", "CustomForm_Id");
            AddForeignKey("dbo.Customers", "CustomForm_Id", "dbo.CustomForms", "Id");
            AddForeignKey("dbo.InternalGroups", "CustomForm_Id", "dbo.CustomForms", "Id");
            AddForeignKey("dbo.OperatorGroups", "CustomForm_Id", "dbo.CustomForms", "Id");
        }
        
        public override void Down()
        {
            // Constraints are dropped first, then indexes, because SQL Server refuses to drop a
            // column that a foreign key or index still uses.
            DropForeignKey("dbo.OperatorGroups", "CustomForm_Id", "dbo.CustomForms");
            DropForeignKey("dbo.InternalGroups", "CustomForm_Id", "dbo.CustomForms");
            DropForeignKey("dbo.Customers", "CustomForm_Id", "dbo.CustomForms");
            DropIndex("dbo.OperatorGroups", new[] { "CustomForm_Id" });
            DropIndex("dbo.InternalGroups", new[] { "CustomForm_Id" });
            DropIndex("dbo.Customers", new[] { "CustomForm_Id" });
            DropColumn("dbo.CustomForms", "Users");
            DropColumn("dbo.CustomForms", "SetVisibility");
            DropColumn("dbo.OperatorGroups", "CustomForm_Id");
            DropColumn("dbo.InternalGroups", "CustomForm_Id");
            DropColumn("dbo.Customers", "CustomForm_Id");
        }
    }
}
