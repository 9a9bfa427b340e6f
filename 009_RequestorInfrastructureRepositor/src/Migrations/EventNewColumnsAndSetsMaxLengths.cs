/*
 * Reshapes dbo.Events: Up adds five columns, caps the length of four existing string columns and
 * indexes UserProviderKey, and Down undoes each step in reverse order. String columns with no
 * maxLength map to unbounded text.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EventNewColumnsAndSetsMaxLengths : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Events", "NewValue", c => c.String());
            AddColumn("dbo.Events", "OldValue", c => c.String());
            AddColumn("dbo.Events", "PriorityName", c => c.String(maxLength: 256));
            AddColumn("dbo.Events", "TicketRef", c => c.String(maxLength: 20));
            AddColumn("dbo.Events", "TicketSubject", c => c.String(maxLength: 450));
            // UserProviderKey gets a bounded length before the CreateIndex at the end of Up,
            // because SQL Server cannot use an nvarchar(max) column as an index key. Existing
            // values longer than a new limit make these alters fail.
            AlterColumn("dbo.Events", "UserProviderKey", c => c.String(nullable: false, maxLength: 184));
            AlterColumn("dbo.Events", "FullName", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Events", "Os", c => c.String(maxLength: 256));
            AlterColumn("dbo.Events", "Browser", c => c.String(maxLength: 256));
            CreateIndex("dbo.Events", "UserProviderKey");
        }
        
        public override void Down()
        {
            // The index is dropped first because the column cannot go back to unbounded length
            // while it is indexed.
            DropIndex("dbo.Events", new[] { "UserProviderKey" });
            AlterColumn("dbo.Events", "Browser", c => c.String());
            AlterColumn("dbo.Events", "Os", c => c.String());
            AlterColumn("dbo.Events", "FullName", c => c.String(nullable: false));
            AlterColumn("dbo.Events", "UserProviderKey", c => c.String(nullable: false));
            DropColumn("dbo.Events", "TicketSubject");
            DropColumn("dbo.Events", "TicketRef");
            DropColumn("dbo.Events", "PriorityName");
            DropColumn("dbo.Events", "OldValue");
            DropColumn("dbo.Events", "NewValue");
        }
    }
}
