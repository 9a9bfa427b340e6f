/*
 * Adds a nullable Description string column with no length limit to users awaiting approval; Down
 * drops the column and any descriptions it holds.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UserAwaitingForApprovalAddDescription : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UserAwaitingForApproval", "Description", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.UserAwaitingForApproval", "Description");
        }
    }
}
