/*
 * Entity Framework migration that creates the IpWhiteListApis table with an identity integer key,
 * a required Method string and an optional Route string; Down drops the table.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class IpWhiteListApi : DbMigration
    {
        public override void Up()
        {
            // Method is created NOT NULL while Route allows null, so a row can have no route.
            CreateTable(
                "dbo.IpWhiteListApis",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Method = c.String(nullable: false),
                        Route = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.IpWhiteListApis");
        }
    }
}
