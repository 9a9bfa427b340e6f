/*
 * Renames the Categories flag column and flips each stored bit so existing rows keep their meaning
 * under the inverted name. Down undoes both steps.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CategoryChangeColumnName : DbMigration
    {
        public override void Up()
        {
            RenameColumn("dbo.Categories", "ForNewTickets", "DisableForNewEntity");
            // XOR with 1 turns 1 into 0 and 0 into 1.
            Sql("UPDATE dbo.Categories SET DisableForNewEntity = 1 ^ DisableForNewEntity");
        }
        
        public override void Down()
        {
            RenameColumn("dbo.Categories", "DisableForNewEntity", "ForNewTickets");
            Sql("UPDATE dbo.Categories SET ForNewTickets = 1 ^ ForNewTickets");
        }
    }
}
