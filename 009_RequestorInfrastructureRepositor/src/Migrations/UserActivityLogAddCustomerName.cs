/*
 * Adds a nullable CustomerName string column with no length limit to user activity logs; Down
 * drops it along with any stored names.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UserActivityLogAddCustomerName : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UserActivityLogs", "CustomerName", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.UserActivityLogs", "CustomerName");
        }
    }
}
