/*
 * Turns the single ConfigurationItemId link on each approval into a many-to-many join table, and
 * adds a nullable InventoryCategoryId link to inventory categories. Up builds the new table and
 * column, copies the old links and categories across with SQL, then removes the old column. Down
 * restores the old schema but runs no SQL, so the re-added ConfigurationItemId column starts
 * empty.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ApprovalMultiSelectForConfigurationItem : DbMigration
    {
        public override void Up()
        {
            // The composite key on both ids lets each configuration item and approval pair appear
            // only once, and the cascade deletes remove a link row when either side is deleted.
            CreateTable(
                "dbo.ConfigurationItemApprovals",
                c => new
                    {
                        ConfigurationItem_Id = c.Int(nullable: false),
                        Approval_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ConfigurationItem_Id, t.Approval_Id })
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItem_Id, cascadeDelete: true)
                .ForeignKey("dbo.Approvals", t => t.Approval_Id, cascadeDelete: true)
                .Index(t => t.ConfigurationItem_Id)
                .Index(t => t.Approval_Id);
            
            AddColumn("dbo.Approvals", "InventoryCategoryId", c => c.Int());
            CreateIndex("dbo.Approvals", "InventoryCategoryId");
            AddForeignKey("dbo.Approvals", "InventoryCategoryId", "dbo.InventoryCategories", "Id");
            // Runs while ConfigurationItemId still exists. An approval with Id 7 and
            // ConfigurationItemId 12 yields link row (12, 7), and approvals with a null id add no
            // row.
            Sql("INSERT INTO dbo.ConfigurationItemApprovals (ConfigurationItem_Id, Approval_Id) SELECT ConfigurationItemId, Id FROM dbo.Approvals AS ap WHERE ap.ConfigurationItemId IS NOT NULL");
            // Copies the linked item's CategoryId into the new column.
            Sql("UPDATE ap SET ap.InventoryCategoryId = ci.CategoryId FROM dbo.Approvals AS ap INNER JOIN dbo.ConfigurationItems AS ci ON ap.ConfigurationItemId = ci.Id WHERE ap.ConfigurationItemId IS NOT NULL ");
            // The index and foreign key go before the column drop, because SQL Server will not
            // drop a column they depend on.
            DropIndex("dbo.Approvals", new[] { "ConfigurationItemId" });
            DropForeignKey("dbo.Approvals", "ConfigurationItemId", "dbo.ConfigurationItems");
            DropColumn("dbo.Approvals", "ConfigurationItemId");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Approvals", "ConfigurationItemId", c => c.Int());
            DropForeignKey("dbo.Approvals", "InventoryCategoryId", "dbo.InventoryCategories");
            DropForeignKey("dbo.ConfigurationItemApprovals", "Approval_Id", "dbo.Approvals");
            DropForeignKey("dbo.ConfigurationItemApprovals", "ConfigurationItem_Id", "dbo.ConfigurationItems");
            DropIndex("dbo.ConfigurationItemApprovals", new[] { "Approval_Id" });
            DropIndex("dbo.ConfigurationItemApprovals", new[] { "ConfigurationItem_Id" });
            DropIndex("dbo.Approvals", new[] { "InventoryCategoryId" });
            DropColumn("dbo.Approvals", "InventoryCategoryId");
            DropTable("dbo.ConfigurationItemApprovals");
            CreateIndex("dbo.Approvals", "ConfigurationItemId");
            AddForeignKey("dbo.Approvals", "ConfigurationItemId", "dbo.ConfigurationItems", "Id");
        }
    }
}
