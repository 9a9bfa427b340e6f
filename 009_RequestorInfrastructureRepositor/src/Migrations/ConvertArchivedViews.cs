/*
 * Folds the Archive flag of dbo.Views into view titles, then drops the flag column.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ConvertArchivedViews : DbMigration
    {
        public override void Up()
        {
            // This runs before the drop so the flag can still be read; for example, an archived
            // view titled Sales becomes Sales (A).
            Sql("UPDATE dbo.Views SET Title = Title + ' (A)' WHERE Archive = 1");
            DropColumn("dbo.Views", "Archive");
        }
        
        public override void Down()
        {
            // This restores the column but not the archived flags, and the added suffix stays in
            // the titles.
            AddColumn("dbo.Views", "Archive", c => c.Boolean(nullable: false));
        }
    }
}
