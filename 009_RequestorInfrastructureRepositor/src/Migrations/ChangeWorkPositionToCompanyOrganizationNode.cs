/*
 * Turns the work-position tables into a tree of company organization nodes. Up renames the node
 * and node-user tables, adds two join tables linking nodes to configuration items, tags existing
 * nodes as Type 1, and places every top-level node under a new root of Type 2. Down removes the
 * join tables and the Type column, then renames the tables back last.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChangeWorkPositionToCompanyOrganizationNode : DbMigration
    {
        public override void Up()
        {
            // A rename keeps existing rows and ids, and the join tables below must reference the
            // node table by its new name.
            RenameTable("dbo.WorkPositions", "CompanyOrganizationNodes");
            RenameTable("dbo.WorkPositionUsers", "CompanyOrganizationNodeUsers");
            // The key on both columns allows each node and configuration item pair at most once,
            // and each column points at an existing row.
            CreateTable(
                "dbo.CompanyOrganizationNodeConfigurationItemForDepartments",
                c => new
                    {
                        CompanyOrganizationNode_Id = c.Int(nullable: false),
                        ConfigurationItem_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CompanyOrganizationNode_Id, t.ConfigurationItem_Id })
                .ForeignKey("dbo.CompanyOrganizationNodes", t => t.CompanyOrganizationNode_Id)
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItem_Id)
                .Index(t => t.CompanyOrganizationNode_Id)
                .Index(t => t.ConfigurationItem_Id);
            
            // Same layout as the department join table, but a separate table, so pairs stored here
            // are independent of those stored there.
            CreateTable(
                "dbo.CompanyOrganizationNodeConfigurationItemForWorkPositions",
                c => new
                    {
                        CompanyOrganizationNode_Id = c.Int(nullable: false),
                        ConfigurationItem_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CompanyOrganizationNode_Id, t.ConfigurationItem_Id })
                .ForeignKey("dbo.CompanyOrganizationNodes", t => t.CompanyOrganizationNode_Id)
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItem_Id)
                .Index(t => t.CompanyOrganizationNode_Id)
                .Index(t => t.ConfigurationItem_Id);
            
            // The column is non-nullable, and the update below marks each row present at this
            // point as Type 1 before the root row of Type 2 is inserted.
            AddColumn("dbo.CompanyOrganizationNodes", "Type", c => c.Int(nullable: false));
            Sql("UPDATE [dbo].[CompanyOrganizationNodes] SET [Type] = 1");

            // The insert and update run in one batch so SCOPE_IDENTITY() returns the new root's
            // id. Each row with a NULL ParentId becomes its child, the root itself is excluded by
            // its title, and rows with a NULL Title are not matched, because the comparison yields
            // unknown.
            Sql("INSERT INTO [dbo].[CompanyOrganizationNodes] ([Title], [Type]) VALUES('%COMPANY%', 2); " +
                "UPDATE [dbo].[CompanyOrganizationNodes] SET [ParentId] = SCOPE_IDENTITY() WHERE ParentId IS NULL AND Not(Title = '%COMPANY%')");
        }
        
        public override void Down()
        {
            // Foreign keys and indexes are dropped first because the join tables that hold them
            // are dropped afterwards.
            DropForeignKey("dbo.CompanyOrganizationNodeConfigurationItemForWorkPositions", "ConfigurationItem_Id", "dbo.ConfigurationItems");
            DropForeignKey("dbo.CompanyOrganizationNodeConfigurationItemForWorkPositions", "CompanyOrganizationNode_Id", "dbo.CompanyOrganizationNodes");
            DropForeignKey("dbo.CompanyOrganizationNodeConfigurationItemForDepartments", "ConfigurationItem_Id", "dbo.ConfigurationItems");
            DropForeignKey("dbo.CompanyOrganizationNodeConfigurationItemForDepartments", "CompanyOrganizationNode_Id", "dbo.CompanyOrganizationNodes");
            DropIndex("dbo.CompanyOrganizationNodeConfigurationItemForWorkPositions", new[] { "ConfigurationItem_Id" });
            DropIndex("dbo.CompanyOrganizationNodeConfigurationItemForWorkPositions", new[] { "CompanyOrganizationNode_Id" });
            DropIndex("dbo.CompanyOrganizationNodeConfigurationItemForDepartments", new[] { "ConfigurationItem_Id" });
            DropIndex("dbo.CompanyOrganizationNodeConfigurationItemForDepartments", new[] { "CompanyOrganizationNode_Id" });
            DropColumn("dbo.CompanyOrganizationNodes", "Type");
            DropTable("dbo.CompanyOrganizationNodeConfigurationItemForWorkPositions");
            DropTable("dbo.CompanyOrganizationNodeConfigurationItemForDepartments");
            RenameTable("dbo.CompanyOrganizationNodeUsers", "WorkPositionUsers");
            RenameTable("dbo.CompanyOrganizationNodes", "WorkPositions");
        }
    }
}
