/*
 * Creates a link table that pairs a target and a source custom form field item, and adds a
 * ReadOnly flag to custom form fields; Down undoes both.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomFormFieldItemDefaults : DbMigration
    {
        public override void Up()
        {
            // The composite key allows each target and source pair only once, while one item can
            // appear in many pairs; both columns reference CustomFormFieldItems and each gets its
            // own index.
            CreateTable(
                "dbo.CustomFormFieldItemDefaults",
                c => new
                    {
                        CustomFormFieldItemTargetId = c.Int(nullable: false),
                        CustomFormFieldItemSourceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomFormFieldItemTargetId, t.CustomFormFieldItemSourceId })
                .ForeignKey("dbo.CustomFormFieldItems", t => t.CustomFormFieldItemTargetId)
                .ForeignKey("dbo.CustomFormFieldItems", t => t.CustomFormFieldItemSourceId)
                .Index(t => t.CustomFormFieldItemTargetId)
                .Index(t => t.CustomFormFieldItemSourceId);
            
            // The column is non-nullable with no default given, so on SQL Server existing form
            // fields are filled with false.
            AddColumn("dbo.CustomFormFields", "ReadOnly", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Constraints and indexes are removed before the table itself, the reverse of the
            // order in which Up creates them.
            DropForeignKey("dbo.CustomFormFieldItemDefaults", "CustomFormFieldItemSourceId", "dbo.CustomFormFieldItems");
            DropForeignKey("dbo.CustomFormFieldItemDefaults", "CustomFormFieldItemTargetId", "dbo.CustomFormFieldItems");
            DropIndex("dbo.CustomFormFieldItemDefaults", new[] { "CustomFormFieldItemSourceId" });
            DropIndex("dbo.CustomFormFieldItemDefaults", new[] { "CustomFormFieldItemTargetId" });
            DropColumn("dbo.CustomFormFields", "ReadOnly");
            DropTable("dbo.CustomFormFieldItemDefaults");
        }
    }
}
