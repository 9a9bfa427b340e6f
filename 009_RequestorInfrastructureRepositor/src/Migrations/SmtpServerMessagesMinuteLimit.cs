/*
 * Adds a non-nullable integer MessagesMinuteLimit column to SmtpServers. Down drops it again, so
 * any stored limits are lost on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class SmtpServerMessagesMinuteLimit : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.SmtpServers", "MessagesMinuteLimit", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.SmtpServers", "MessagesMinuteLimit");
        }
    }
}
