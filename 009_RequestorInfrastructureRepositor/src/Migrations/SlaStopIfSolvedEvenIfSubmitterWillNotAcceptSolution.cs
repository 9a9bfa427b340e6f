/*
 * Adds a non-nullable SLA flag that defaults to false. It also shortens two email sender columns
 * to 254 characters, trimming longer stored values first.
 */
using System;
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class SlaStopIfSolvedEvenIfSubmitterWillNotAcceptSolution : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Slas", "StopIfSolvedEvenIfSubmitterWillNotAcceptSolution", c => c.Boolean(nullable: false, defaultValue: false));

            // Trim the SentViaOutboundEmailFrom & FromAddress fields if necessary
            Sql("UPDATE dbo.TicketMessages SET SentViaOutboundEmailFrom = LEFT(SentViaOutboundEmailFrom, 254) WHERE LEN(SentViaOutboundEmailFrom) > 254");
            // The UPDATE before this line cuts stored values to 254 characters. For example, a
            // 300-character value keeps its first 254. This lets the narrower column hold all
            // existing data.
            AlterColumn("dbo.TicketMessages", "SentViaOutboundEmailFrom", c => c.String(maxLength: 254));

            Sql("UPDATE dbo.EmailQueue SET FromAddress = LEFT(FromAddress, 254) WHERE LEN(FromAddress) > 254");
            AlterColumn("dbo.EmailQueue", "FromAddress", c => c.String(maxLength: 254));
        }
        
        public override void Down()
        {
            // The widths are restored here, but values cut by Up keep their shortened length.
            AlterColumn("dbo.EmailQueue", "FromAddress", c => c.String(maxLength: 256));
            AlterColumn("dbo.TicketMessages", "SentViaOutboundEmailFrom", c => c.String());
            DropColumn("dbo.Slas", "StopIfSolvedEvenIfSubmitterWillNotAcceptSolution");
        }
    }
}
