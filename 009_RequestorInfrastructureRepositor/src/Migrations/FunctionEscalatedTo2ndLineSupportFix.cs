/*
 * Clears the 2nd-line escalation flag on closed tickets that still have it set and sets their
 * escalation state to 3 in one update. Down changes nothing.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FunctionEscalatedTo2ndLineSupportFix : DbMigration
    {
        public override void Up()
        {
            Sql("UPDATE Tickets SET FunctionEscalatedTo2ndLineSupport = 0, TicketEscalationState = 3 WHERE Closed = 1 AND FunctionEscalatedTo2ndLineSupport = 1");
        }
        
        public override void Down()
        {
        }
    }
}
