/*
 * Moves EmailRuleLogs rows that match no rule and record no action into ServiceMailboxEvents as
 * Duplicity events, then deletes them from the log; Down does nothing.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using Requestor.Domain.Enumerations;
    using System.Data.Entity.Migrations;
    
    public partial class EmailRuleLogsMoveDuplicateEmailsToServiceMailboxEvents : DbMigration
    {
        public override void Up()
        {
            // Message is the sender in brackets followed by the quoted start of the subject;
            // SUBSTRING from position 0 yields at most 39 characters.
            Sql(@"INSERT INTO dbo.ServiceMailboxEvents (CreatedUTC, Message, ServiceMailboxId, ServiceMailboxEventType) 
                  SELECT CreatedUtc, ('[' + Sender + '] ""' + SUBSTRING(Subject, 0 , 40) + '"": ' ), ServiceMailboxId, " + (int)Requestor.Domain.Model.Enumerations.ServiceMailboxEventTypeEnum.Duplicity + @"
                  FROM dbo.EmailRuleLogs
                  WHERE EmailRuleId IS NULL AND ActionEmailIgnored = 0 AND ActionEmailIgnoredAndRejected = 0 AND ActionEmailForwarded = 0 AND ActionEmailRepliedToSender = 0");
            // Uses the same WHERE clause as the insert, so it removes the rows just copied.
            Sql(@"DELETE
                  FROM dbo.EmailRuleLogs
                  WHERE EmailRuleId IS NULL AND ActionEmailIgnored = 0 AND ActionEmailIgnoredAndRejected = 0 AND ActionEmailForwarded = 0 AND ActionEmailRepliedToSender = 0");
        }
        
        public override void Down()
        {
        }
    }
}
