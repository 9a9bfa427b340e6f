/*
 * Adds a ten-character hash column to portal items and satisfaction options and fills it for rows
 * that have an image or icon.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PortalAndSatisfactionImageUrlHash : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PortalItems", "ImageUrlHash", c => c.String(maxLength: 10));
            // Seeds the value from the first ten characters of Id, matching maxLength 10; rows
            // with a NULL Image stay NULL.
            Sql("UPDATE dbo.PortalItems SET ImageUrlHash = LEFT(Id, 10) WHERE [Image] IS NOT NULL");
            AddColumn("dbo.SatisfactionOptions", "IconUrlHash", c => c.String(maxLength: 10));
            Sql("UPDATE dbo.SatisfactionOptions SET IconUrlHash = LEFT(Id, 10) WHERE [Icon] IS NOT NULL");
        }        

        public override void Down()
        {
            DropColumn("dbo.SatisfactionOptions", "IconUrlHash");
            DropColumn("dbo.PortalItems", "ImageUrlHash");
        }
    }
}
