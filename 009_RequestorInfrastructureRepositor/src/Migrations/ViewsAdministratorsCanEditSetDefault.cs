/*
 * Up is data-only: it sets AdministratorsCanEdit on existing Views. Down is empty, so a rollback
 * keeps those values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;

    public partial class ViewsAdministratorsCanEditSetDefault : DbMigration
    {
        public override void Up()
        {
            // Rows whose ShareType equals 1 keep their current value.
            Sql("UPDATE dbo.Views SET AdministratorsCanEdit = 1 WHERE ShareType != 1");
        }
        
        public override void Down()
        {
        }
    }
}
