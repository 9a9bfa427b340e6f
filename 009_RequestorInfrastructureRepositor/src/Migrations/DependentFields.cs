/*
 * An Entity Framework migration that lets custom form fields and their items point to a parent row
 * in their own table. Up adds a nullable parent column to each table, indexes it and ties it by
 * foreign key to that table's Id. Down undoes these steps in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class DependentFields : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing rows get no parent and a row without a parent
            // stays valid.
            AddColumn("dbo.CustomFormFields", "CustomFormFieldParentId", c => c.Int());
            AddColumn("dbo.CustomFormFieldItems", "CustomFormFieldItemParentId", c => c.Int());
            CreateIndex("dbo.CustomFormFields", "CustomFormFieldParentId");
            CreateIndex("dbo.CustomFormFieldItems", "CustomFormFieldItemParentId");
            // This is a self-reference, so a parent value must be the Id of an existing row in the
            // same table.
            AddForeignKey("dbo.CustomFormFieldItems", "CustomFormFieldItemParentId", "dbo.CustomFormFieldItems", "Id");
            AddForeignKey("dbo.CustomFormFields", "CustomFormFieldParentId", "dbo.CustomFormFields", "Id");
        }
        
        public override void Down()
        {
            // The foreign keys are dropped before the indexes and columns they depend on.
            DropForeignKey("dbo.CustomFormFields", "CustomFormFieldParentId", "dbo.CustomFormFields");
            DropForeignKey("dbo.CustomFormFieldItems", "CustomFormFieldItemParentId", "dbo.CustomFormFieldItems");
            DropIndex("dbo.CustomFormFieldItems", new[] { "CustomFormFieldItemParentId" });
            DropIndex("dbo.CustomFormFields", new[] { "CustomFormFieldParentId" });
            DropColumn("dbo.CustomFormFieldItems", "CustomFormFieldItemParentId");
            DropColumn("dbo.CustomFormFields", "CustomFormFieldParentId");
        }
    }
}
