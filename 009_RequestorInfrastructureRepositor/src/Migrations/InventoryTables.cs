/*
 * Builds the schema for inventory categories, fields, field items and configuration items, and
 * removes it again on rollback. The other part of this partial class gives the migration its
 * identifier and reads a stored model snapshot from the resource named "Target". Up creates seven
 * tables with their primary keys, foreign keys and indexes. Down undoes this by dropping foreign
 * keys first, then indexes, then tables. A table can't be dropped while a constraint still points
 * at it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InventoryTables : DbMigration
    {
        /// <summary>
        /// Each CreateTable chain adds a table, then its primary key, foreign keys and indexes.
        /// Identity columns let the database assign Id values.
        /// </summary>
        public override void Up()
        {
            // Links a configuration item field to an inventory field item. Deleting an
            // InventoryFieldItems row also deletes its rows here. The link to
            // ConfigurationItemFields has no cascade, so such a field can't be deleted while rows
            // here point at it.
            CreateTable(
                "dbo.ConfigurationItemFieldItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Compose = c.Boolean(nullable: false),
                        FieldId = c.Int(nullable: false),
                        ItemId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ConfigurationItemFields", t => t.FieldId)
                .ForeignKey("dbo.InventoryFieldItems", t => t.ItemId, cascadeDelete: true)
                .Index(t => t.ItemId)
                .Index(t => t.FieldId);
            
            // Gives a configuration item a value per inventory field. DefaultValue holds numbers
            // and DefaultDateValue holds dates. Deleting an InventoryFields row cascades here.
            // Deleting a ConfigurationItems row is blocked while any field row still references
            // it.
            CreateTable(
                "dbo.ConfigurationItemFields",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ConfigurationItemId = c.Int(nullable: false),
                        DisplayName = c.String(),
                        Visible = c.Boolean(),
                        FilterOptions = c.Int(),
                        DefaultValue = c.Double(),
                        DefaultDateValue = c.DateTime(),
                        FieldId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItemId)
                .ForeignKey("dbo.InventoryFields", t => t.FieldId, cascadeDelete: true)
                .Index(t => t.FieldId)
                .Index(t => t.ConfigurationItemId);
            
            // EntityNumber is required and capped at 256 characters. Deleting a category cascades
            // to every configuration item in it.
            CreateTable(
                "dbo.ConfigurationItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EntityNumber = c.String(nullable: false, maxLength: 256),
                        CategoryId = c.Int(nullable: false),
                        Description = c.String(),
                        LastUpdatedDate = c.DateTime(),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.InventoryCategories", t => t.CategoryId, cascadeDelete: true)
                .Index(t => t.CategoryId);
            
            // Categories form a tree through the nullable ParentId. A null value marks a top-level
            // category. The self-reference has no cascade, so a parent with children can't be
            // deleted until the children are moved or removed.
            CreateTable(
                "dbo.InventoryCategories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Description = c.String(),
                        ParentId = c.Int(),
                        LastUpdatedDate = c.DateTime(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.InventoryCategories", t => t.ParentId)
                .Index(t => t.ParentId);
            
            // Join table between categories and fields. The composite key allows each
            // category–field pair only once, so a second insert of the same pair fails. Removing
            // either side deletes the pair.
            CreateTable(
                "dbo.InventoryCategoryRelationInventoryFields",
                c => new
                    {
                        InventoryCategoryId = c.Int(nullable: false),
                        InventoryFieldId = c.Int(nullable: false),
                        SearchOrder = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InventoryCategoryId, t.InventoryFieldId })
                .ForeignKey("dbo.InventoryCategories", t => t.InventoryCategoryId, cascadeDelete: true)
                .ForeignKey("dbo.InventoryFields", t => t.InventoryFieldId, cascadeDelete: true)
                .Index(t => t.InventoryCategoryId)
                .Index(t => t.InventoryFieldId);
            
            // FieldDataType is stored as a plain integer. The Visbile and KeyField columns are
            // required flags.
            CreateTable(
                "dbo.InventoryFields",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Description = c.String(),
                        FieldDataType = c.Int(nullable: false),
                        Visbile = c.Boolean(nullable: false),
                        KeyField = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // FieldInformation_Id ties each item to its owning field, and the items are deleted
            // along with that field. ItemId is a required integer with no foreign key or index
            // declared here.
            CreateTable(
                "dbo.InventoryFieldItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Visbile = c.Boolean(nullable: false),
                        FieldInformation_Id = c.Int(nullable: false),
                        ItemId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.InventoryFields", t => t.FieldInformation_Id, cascadeDelete: true)
                .Index(t => t.FieldInformation_Id);
        }
        
        /// <summary>
        /// Reverses Up in dependency order. Removing every constraint first lets the tables then be
        /// dropped in any order.
        /// </summary>
        public override void Down()
        {
            // Removes the two links out of the leaf table before the tables they reference are
            // dropped.
            DropForeignKey("dbo.ConfigurationItemFieldItems", "ItemId", "dbo.InventoryFieldItems");
            DropForeignKey("dbo.ConfigurationItemFieldItems", "FieldId", "dbo.ConfigurationItemFields");
            DropForeignKey("dbo.ConfigurationItemFields", "FieldId", "dbo.InventoryFields");
            DropForeignKey("dbo.ConfigurationItemFields", "ConfigurationItemId", "dbo.ConfigurationItems");
            DropForeignKey("dbo.ConfigurationItems", "CategoryId", "dbo.InventoryCategories");
            DropForeignKey("dbo.InventoryCategories", "ParentId", "dbo.InventoryCategories");
            DropForeignKey("dbo.InventoryCategoryRelationInventoryFields", "InventoryFieldId", "dbo.InventoryFields");
            DropForeignKey("dbo.InventoryFieldItems", "FieldInformation_Id", "dbo.InventoryFields");
            DropForeignKey("dbo.InventoryCategoryRelationInventoryFields", "InventoryCategoryId", "dbo.InventoryCategories");
            // Drops each index that Up created on a foreign-key column, naming it by the column it
            // covers.
            DropIndex("dbo.InventoryFieldItems", new[] { "FieldInformation_Id" });
            DropIndex("dbo.InventoryCategoryRelationInventoryFields", new[] { "InventoryFieldId" });
            DropIndex("dbo.InventoryCategoryRelationInventoryFields", new[] { "InventoryCategoryId" });
            DropIndex("dbo.InventoryCategories", new[] { "ParentId" });
            DropIndex("dbo.ConfigurationItems", new[] { "CategoryId" });
            DropIndex("dbo.ConfigurationItemFields", new[] { "ConfigurationItemId" });
            DropIndex("dbo.ConfigurationItemFields", new[] { "FieldId" });
            DropIndex("dbo.ConfigurationItemFieldItems", new[] { "FieldId" });
            DropIndex("dbo.ConfigurationItemFieldItems", new[] { "ItemId" });
            // By this point no foreign keys remain, so these drops can't fail on references
            // between the seven tables.
            DropTable("dbo.InventoryFieldItems");
            DropTable("dbo.InventoryFields");
            DropTable("dbo.InventoryCategoryRelationInventoryFields");
            DropTable("dbo.InventoryCategories");
            DropTable("dbo.ConfigurationItems");
            DropTable("dbo.ConfigurationItemFields");
            DropTable("dbo.ConfigurationItemFieldItems");
        }
    }
}
