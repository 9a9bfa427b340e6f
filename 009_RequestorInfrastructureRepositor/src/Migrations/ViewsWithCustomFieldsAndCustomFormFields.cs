/*
 * An Entity Framework code-first migration that lets a ViewRules row hold a floating-point or
 * boolean rule value and refer to a custom field or custom form field; Down undoes each step of Up
 * in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ViewsWithCustomFieldsAndCustomFormFields : DbMigration
    {
        public override void Up()
        {
            // All four new columns are nullable, so existing rules stay valid with no default
            // values.
            AddColumn("dbo.ViewRules", "RuleValueDecimal", c => c.Double());
            AddColumn("dbo.ViewRules", "RuleValueBoolean", c => c.Boolean());
            AddColumn("dbo.ViewRules", "CustomFieldId", c => c.Int());
            AddColumn("dbo.ViewRules", "CustomFormFieldId", c => c.Int());
            // With cascadeDelete off, deleting a referenced custom field or form field is not
            // cascaded to its rules.
            AddForeignKey("dbo.ViewRules", "CustomFieldId", "dbo.CustomFields", "Id", cascadeDelete: false);
            AddForeignKey("dbo.ViewRules", "CustomFormFieldId", "dbo.CustomFormFields", "Id", cascadeDelete: false);
            CreateIndex("dbo.ViewRules", "CustomFieldId");
            CreateIndex("dbo.ViewRules", "CustomFormFieldId");
        }
        
        public override void Down()
        {
            // Indexes and foreign keys go before the columns they depend on, which could not be
            // dropped otherwise.
            DropIndex("dbo.ViewRules", new[] { "CustomFormFieldId" });
            DropIndex("dbo.ViewRules", new[] { "CustomFieldId" });
            DropForeignKey("dbo.ViewRules", "CustomFormFieldId", "dbo.CustomFormFields");
            DropForeignKey("dbo.ViewRules", "CustomFieldId", "dbo.CustomFields");
            DropColumn("dbo.ViewRules", "CustomFormFieldId");
            DropColumn("dbo.ViewRules", "CustomFieldId");
            DropColumn("dbo.ViewRules", "RuleValueBoolean");
            DropColumn("dbo.ViewRules", "RuleValueDecimal");
        }
    }
}
