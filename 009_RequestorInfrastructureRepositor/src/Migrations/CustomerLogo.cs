/*
 * Adds a nullable binary Image column to dbo.Customers on upgrade; Down drops it along with any
 * stored data.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CustomerLogo : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Customers", "Image", c => c.Binary());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Customers", "Image");
        }
    }
}
