/*
 * Entity Framework migration that renames the dbo.Services column CustomersLimitedAccess to
 * NewTicketLimitedAccess; Down renames it back, so the column's data stays in place both ways.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ServiceNewTicketLimitedAccess : DbMigration
    {
        public override void Up()
        {
            RenameColumn("dbo.Services", "CustomersLimitedAccess", "NewTicketLimitedAccess");
        }
        
        public override void Down()
        {
            RenameColumn("dbo.Services", "NewTicketLimitedAccess", "CustomersLimitedAccess");
        }
    }
}
