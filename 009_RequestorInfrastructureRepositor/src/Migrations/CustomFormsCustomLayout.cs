/*
 * Adds a CustomLayout flag and a LayoutTemplate text column to dbo.CustomForms on upgrade, and
 * drops both on downgrade in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomFormsCustomLayout : DbMigration
    {
        public override void Up()
        {
            // Not nullable, and no explicit default is passed here.
            AddColumn("dbo.CustomForms", "CustomLayout", c => c.Boolean(nullable: false));
            AddColumn("dbo.CustomForms", "LayoutTemplate", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomForms", "LayoutTemplate");
            DropColumn("dbo.CustomForms", "CustomLayout");
        }
    }
}
