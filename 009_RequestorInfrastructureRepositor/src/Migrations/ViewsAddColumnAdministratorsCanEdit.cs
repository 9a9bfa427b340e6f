/*
 * Up adds a non-nullable boolean AdministratorsCanEdit column to dbo.Views. Down drops it.
 * ViewsAdministratorsCanEditSetDefault later sets its values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ViewsAddColumnAdministratorsCanEdit : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Views", "AdministratorsCanEdit", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Views", "AdministratorsCanEdit");
        }
    }
}
