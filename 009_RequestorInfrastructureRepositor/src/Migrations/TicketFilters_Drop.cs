/*
 * Removes the TicketFilters table on upgrade; rollback recreates its structure but not the rows it
 * held.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketFilters_Drop : DbMigration
    {
        public override void Up()
        {
            DropTable("dbo.TicketFilters");
        }
        
        public override void Down()
        {
            // The composite key lets each user key hold one row per filter type; the key column is
            // non-Unicode and capped at 184 characters.
            CreateTable(
                "dbo.TicketFilters",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        TicketFilterType = c.Int(nullable: false),
                        SortingType = c.Int(nullable: false),
                        SortingOrderIsReverted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TicketFilterType });
            
        }
    }
}
