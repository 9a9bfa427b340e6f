namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TrackTimeRecordAddTicketRef : DbMigration
    {
        public override void Up()
        {
            // The column is nullable with at most 20 characters. Existing records get null.
            AddColumn("dbo.TrackTimeRecords", "DeletedTicketRef", c => c.String(maxLength: 20));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TrackTimeRecords", "DeletedTicketRef");
        }
    }
}
