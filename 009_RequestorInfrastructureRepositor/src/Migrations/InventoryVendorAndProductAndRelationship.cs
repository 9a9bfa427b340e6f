/*
 * Adds the inventory product and vendor tables, a table linking them with per-vendor pricing, and
 * a nullable vendor reference column on configuration item fields. Down reverses all of it. The
 * same partial class also supplies the migration Id and the stored target model used to track this
 * step.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class InventoryVendorAndProductAndRelationship : DbMigration
    {
        public override void Up()
        {
            // Each product must belong to an existing category. Deleting a category cascades to
            // its products.
            CreateTable(
                "dbo.InventoryProducts",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Description = c.String(),
                        Brand = c.String(),
                        CategoryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.InventoryCategories", t => t.CategoryId, cascadeDelete: true)
                .Index(t => t.CategoryId);
            
            // The composite key allows at most one price row per product and vendor pair. Both
            // foreign keys cascade, so deleting either side removes the link rows.
            CreateTable(
                "dbo.InventoryProductAndVendorRelationships",
                c => new
                    {
                        ProductId = c.Int(nullable: false),
                        VendorId = c.Int(nullable: false),
                        Price = c.Double(nullable: false),
                        Image = c.Int(),
                        MinimumOrderQuantity = c.Int(),
                        ReorderLevel = c.String(),
                    })
                .PrimaryKey(t => new { t.ProductId, t.VendorId })
                .ForeignKey("dbo.InventoryProducts", t => t.ProductId, cascadeDelete: true)
                .ForeignKey("dbo.InventoryVendors", t => t.VendorId, cascadeDelete: true)
                .Index(t => t.ProductId)
                .Index(t => t.VendorId);
            
            // Vendors have no foreign keys. LocationId and Name are required strings, and the
            // address fields are capped at 256 characters, or 16 for State.
            CreateTable(
                "dbo.InventoryVendors",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        LocationId = c.String(nullable: false),
                        Name = c.String(nullable: false),
                        Description = c.String(),
                        Address1 = c.String(maxLength: 256),
                        Address2 = c.String(maxLength: 256),
                        City = c.String(maxLength: 256),
                        State = c.String(maxLength: 16),
                        Zip = c.String(),
                        PrimaryPhone = c.String(),
                        PrimaryEmail = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The column is nullable and gets no foreign key or index here, so existing rows stay
            // valid.
            AddColumn("dbo.ConfigurationItemFields", "ValueVendorId", c => c.Int());
        }
        
        /// <summary>
        /// Foreign keys are dropped first so that the tables they tie together can then be dropped
        /// without constraint errors.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.InventoryProductAndVendorRelationships", "VendorId", "dbo.InventoryVendors");
            DropForeignKey("dbo.InventoryProductAndVendorRelationships", "ProductId", "dbo.InventoryProducts");
            DropForeignKey("dbo.InventoryProducts", "CategoryId", "dbo.InventoryCategories");
            DropIndex("dbo.InventoryProductAndVendorRelationships", new[] { "VendorId" });
            DropIndex("dbo.InventoryProductAndVendorRelationships", new[] { "ProductId" });
            DropIndex("dbo.InventoryProducts", new[] { "CategoryId" });
            DropColumn("dbo.ConfigurationItemFields", "ValueVendorId");
            // Tables are dropped only after their constraints and indexes are gone.
            DropTable("dbo.InventoryVendors");
            DropTable("dbo.InventoryProductAndVendorRelationships");
            DropTable("dbo.InventoryProducts");
        }
    }
}
