/*
 * Creates the Iframes table in Up and drops it in Down; ProfileId and LocationId are plain integer
 * columns with no foreign key or index declared.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iframes : DbMigration
    {
        public override void Up()
        {
            // Id is an identity key, so the database assigns it; Name and Url are required and
            // capped at 256 and 2048 characters.
            CreateTable(
                "dbo.Iframes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        ProfileId = c.Int(nullable: false),
                        Url = c.String(nullable: false, maxLength: 2048),
                        Status = c.Boolean(nullable: false),
                        ShowOffline = c.Int(nullable: false),
                        SelfPositioned = c.Boolean(nullable: false),
                        ResizeToFit = c.Boolean(nullable: false),
                        LocationId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.Iframes");
        }
    }
}
