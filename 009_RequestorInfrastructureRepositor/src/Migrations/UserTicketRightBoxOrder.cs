/*
 * Creates a table that holds an IsInDetailView flag for each user key, Type and Index; Down drops
 * it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UserTicketRightBoxOrder : DbMigration
    {
        public override void Up()
        {
            // The key spans user, Type and Index, so a user may hold the same Type at several
            // indexes, but no two rows can share all three values.
            CreateTable(
                "dbo.UserTicketRightBoxOrders",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        Type = c.Int(nullable: false),
                        Index = c.Int(nullable: false),
                        IsInDetailView = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.Type, t.Index });
            
        }
        
        public override void Down()
        {
            DropTable("dbo.UserTicketRightBoxOrders");
        }
    }
}
