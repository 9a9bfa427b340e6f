/*
 * Strips every space from phone values on customers and user details. This is a one-way data
 * cleanup.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class RemoveSpacesFromUserAndCustomerPhone : DbMigration
    {
        public override void Up()
        {
            // Only rows containing a space are changed, so " 12 34 " becomes "1234". Down is
            // empty, so the removed spaces are not restored.
            Sql("UPDATE dbo.Customers\r\nSET Phones = REPLACE(LTRIM(RTRIM(Phones)), ' ', '')\r\nWHERE Phones like '% %'");
            Sql("UPDATE dbo.UserDetails\r\nSET Phones = REPLACE(LTRIM(RTRIM(Phones)), ' ', '')\r\nWHERE Phones like '% %'");
        }
        
        public override void Down()
        {
        }
    }
}
