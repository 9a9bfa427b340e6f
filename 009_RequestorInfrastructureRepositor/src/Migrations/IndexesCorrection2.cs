/*
 * Adds a non-unique index on Tickets.OperatorKey, which EF6 names IX_OperatorKey, and Down drops
 * that same derived name; neither step first checks whether the index exists.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class IndexesCorrection2 : DbMigration
    {
        public override void Up()
        {
            CreateIndex("dbo.Tickets", "OperatorKey");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Tickets", new[] { "OperatorKey" });
        }
    }
}
