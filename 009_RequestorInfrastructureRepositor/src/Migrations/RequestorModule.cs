/*
 * Creates and removes a schema that stores per-module access flags and lists which users,
 * customers, internal groups and operator groups are linked to each module. Up builds the module
 * table first, then four tables that point back to it by its integer Module key; Down undoes the
 * same steps in reverse. The Customers, InternalGroups and OperatorGroups tables must already
 * exist when Up runs, and Down leaves them in place.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RequestorModule : DbMigration
    {
        /// <summary>
        /// Tables are created in dependency order: RequestorModules comes first because each of the
        /// four later tables has a foreign key to it.
        /// </summary>
        public override void Up()
        {
            // Module is a plain non-null int key with no identity option, so each row's key value
            // comes from the inserting code rather than from the database.
            CreateTable(
                "dbo.RequestorModules",
                c => new
                    {
                        Module = c.Int(nullable: false),
                        AccessExternalCustomers = c.Boolean(nullable: false),
                        AccessInternalCustomers = c.Boolean(nullable: false),
                        AccessExternalPartners = c.Boolean(nullable: false),
                        AccessInternalPartners = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Module);
            
            // The composite key lets one user key belong to many modules but only once per module,
            // so inserting the pair (same key, module 3) twice fails. The key is non-Unicode text
            // of at most 184 characters. Deleting a module cascades to its user rows.
            CreateTable(
                "dbo.RequestorModuleUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        Module = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.Module })
                .ForeignKey("dbo.RequestorModules", t => t.Module, cascadeDelete: true)
                .Index(t => t.Module);
            
            // Link table for the many-to-many relation between modules and customers; deleting
            // either a module or a customer cascades to the matching link rows.
            CreateTable(
                "dbo.RequestorModuleCustomers",
                c => new
                    {
                        RequestorModule_Module = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.RequestorModule_Module, t.Customer_Id })
                .ForeignKey("dbo.RequestorModules", t => t.RequestorModule_Module, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.RequestorModule_Module)
                .Index(t => t.Customer_Id);
            
            // Same link pattern as the customer table, with its own key and cascade rules, applied
            // to internal groups.
            CreateTable(
                "dbo.RequestorModuleInternalGroups",
                c => new
                    {
                        RequestorModule_Module = c.Int(nullable: false),
                        InternalGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.RequestorModule_Module, t.InternalGroup_Id })
                .ForeignKey("dbo.RequestorModules", t => t.RequestorModule_Module, cascadeDelete: true)
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .Index(t => t.RequestorModule_Module)
                .Index(t => t.InternalGroup_Id);
            
            // Same link pattern again, for operator groups, with an index on each foreign key
            // column.
            CreateTable(
                "dbo.RequestorModuleOperatorGroups",
                c => new
                    {
                        RequestorModule_Module = c.Int(nullable: false),
                        OperatorGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.RequestorModule_Module, t.OperatorGroup_Id })
                .ForeignKey("dbo.RequestorModules", t => t.RequestorModule_Module, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .Index(t => t.RequestorModule_Module)
                .Index(t => t.OperatorGroup_Id);
            
        }
        
        public override void Down()
        {
            // Every foreign key created in Up is dropped before any index or table, so no
            // constraint is left pointing at a table that is about to go.
            DropForeignKey("dbo.RequestorModuleUsers", "Module", "dbo.RequestorModules");
            DropForeignKey("dbo.RequestorModuleOperatorGroups", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.RequestorModuleOperatorGroups", "RequestorModule_Module", "dbo.RequestorModules");
            DropForeignKey("dbo.RequestorModuleInternalGroups", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.RequestorModuleInternalGroups", "RequestorModule_Module", "dbo.RequestorModules");
            DropForeignKey("dbo.RequestorModuleCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.RequestorModuleCustomers", "RequestorModule_Module", "dbo.RequestorModules");
            // Only the indexes Up declared are dropped here; the primary keys go away along with
            // their tables.
            DropIndex("dbo.RequestorModuleOperatorGroups", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.RequestorModuleOperatorGroups", new[] { "RequestorModule_Module" });
            DropIndex("dbo.RequestorModuleInternalGroups", new[] { "InternalGroup_Id" });
            DropIndex("dbo.RequestorModuleInternalGroups", new[] { "RequestorModule_Module" });
            DropIndex("dbo.RequestorModuleCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.RequestorModuleCustomers", new[] { "RequestorModule_Module" });
            DropIndex("dbo.RequestorModuleUsers", new[] { "Module" });
            DropTable("dbo.RequestorModuleOperatorGroups");
            DropTable("dbo.RequestorModuleInternalGroups");
            DropTable("dbo.RequestorModuleCustomers");
            DropTable("dbo.RequestorModuleUsers");
            // RequestorModules is dropped last because every other table in this migration
            // referenced it.
            DropTable("dbo.RequestorModules");
        }
    }
}
