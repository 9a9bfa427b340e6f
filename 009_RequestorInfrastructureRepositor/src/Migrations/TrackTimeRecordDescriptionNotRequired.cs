/*
 * A migration that makes TrackTimeRecords.Description optional. Down makes it required again,
 * which fails if any row holds NULL by then.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TrackTimeRecordDescriptionNotRequired : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.TrackTimeRecords", "Description", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TrackTimeRecords", "Description", c => c.String(nullable: false));
        }
    }
}
