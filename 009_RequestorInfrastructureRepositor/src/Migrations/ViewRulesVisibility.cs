/*
 * Adds a RulesVisibility flag to dbo.ViewUsers on upgrade and removes it on downgrade.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ViewRulesVisibility : DbMigration
    {
        public override void Up()
        {
            // The column cannot be null, so existing rows take the default value true.
            AddColumn("dbo.ViewUsers", "RulesVisibility", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ViewUsers", "RulesVisibility");
        }
    }
}
