/*
 * Adds a separate non-unique single-column index on Name in five tables and on each of the three
 * UserDetails name parts; Down drops them in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class OrderByNameIndexes : DbMigration
    {
        public override void Up()
        {
            CreateIndex("dbo.Customers", "Name");
            CreateIndex("dbo.InternalGroups", "Name");
            CreateIndex("dbo.OperatorGroups", "Name");
            CreateIndex("dbo.Services", "Name");
            CreateIndex("dbo.CustomerGroups", "Name");
            // Three separate indexes, not one composite: a query ordering by LastName then
            // FirstName can use at most one of them for its leading column.
            CreateIndex("dbo.UserDetails", "FirstName");
            CreateIndex("dbo.UserDetails", "LastName");
            CreateIndex("dbo.UserDetails", "MiddleName");
        }
        
        /// <summary>
        /// Indexes are dropped by column array, so EF derives the default names it used in Up, e.g.
        /// IX_Name on Customers and IX_MiddleName on UserDetails.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.UserDetails", new[] { "MiddleName" });
            DropIndex("dbo.UserDetails", new[] { "LastName" });
            DropIndex("dbo.UserDetails", new[] { "FirstName" });
            DropIndex("dbo.CustomerGroups", new[] { "Name" });
            DropIndex("dbo.Services", new[] { "Name" });
            DropIndex("dbo.OperatorGroups", new[] { "Name" });
            DropIndex("dbo.InternalGroups", new[] { "Name" });
            DropIndex("dbo.Customers", new[] { "Name" });
        }
    }
}
