/*
 * Adds two nullable columns to EmailQueue for the last send error: a message of at most 256
 * characters and an integer SMTP status code. Down drops them in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EmailQueueItemLastError : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.EmailQueue", "LastErrorMessage", c => c.String(maxLength: 256));
            AddColumn("dbo.EmailQueue", "LastErrorSmtpStatusCode", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.EmailQueue", "LastErrorSmtpStatusCode");
            DropColumn("dbo.EmailQueue", "LastErrorMessage");
        }
    }
}
