namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class StopWatches : DbMigration
    {
        public override void Up()
        {
            // UserId is both the primary key and a foreign key to AspNetUsers, so a user has at
            // most one StopWatches row.
            CreateTable(
                "dbo.StopWatches",
                c => new
                    {
                        UserId = c.String(nullable: false, maxLength: 184, unicode: false),
                        Ticket = c.Int(nullable: false),
                        Start = c.DateTime(nullable: false),
                        ActivityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.UserId)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId)
                .Index(t => t.UserId);
            
        }
        
        public override void Down()
        {
            // The foreign key is dropped before the index and the table it depends on.
            DropForeignKey("dbo.StopWatches", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.StopWatches", new[] { "UserId" });
            DropTable("dbo.StopWatches");
        }
    }
}
