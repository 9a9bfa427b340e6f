/*
 * Up shortens the ticket subject to 450 characters and three full-name columns to 256, trimming
 * any stored values that are longer first. It then adds five single-column indexes on the tickets
 * table. Down drops those indexes and returns the four columns to unbounded length.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketIndexOptimalization : DbMigration
    {
        public override void Up()
        {
            // We need update table before updating the columns because it quietly set datatype like nvarchar(max) on exceed size
            Sql("UPDATE dbo.Tickets SET [Subject] = LEFT([Subject], 450) WHERE LEN([Subject]) > 450");
            // 450 nvarchar characters are 900 bytes, the SQL Server index key size limit, which
            // lets Subject be indexed below. Unbounded columns cannot be index keys.
            AlterColumn("dbo.Tickets", "Subject", c => c.String(nullable: false, maxLength: 450));
            Sql("UPDATE dbo.Tickets SET Incident2ndLineSupportFullName = LEFT(Incident2ndLineSupportFullName, 256) WHERE LEN(Incident2ndLineSupportFullName) > 256");
            AlterColumn("dbo.Tickets", "Incident2ndLineSupportFullName", c => c.String(maxLength: 256));
            Sql("UPDATE dbo.Tickets SET ResolutionFullName = LEFT(ResolutionFullName, 256) WHERE LEN(ResolutionFullName) > 256");
            AlterColumn("dbo.Tickets", "ResolutionFullName", c => c.String(maxLength: 256));
            Sql("UPDATE dbo.Tickets SET RfcFullName = LEFT(RfcFullName, 256) WHERE LEN(RfcFullName) > 256");
            AlterColumn("dbo.Tickets", "RfcFullName", c => c.String(maxLength: 256));
            // The indexes are created only after every AlterColumn call, so the indexed text
            // columns already have a bounded size.
            CreateIndex("dbo.Tickets", "SubmitterFullNameLastNameFirst");
            CreateIndex("dbo.Tickets", "SolverFullNameLastNameFirst");
            CreateIndex("dbo.Tickets", "Subject");
            CreateIndex("dbo.Tickets", "Incident2ndLineSupportFullName");
            CreateIndex("dbo.Tickets", "TicketEscalationState");
        }
        
        public override void Down()
        {
            // The indexes are dropped first because the AlterColumn calls below make the columns
            // unbounded, and unbounded columns cannot stay index keys. Text that Up cut off is not
            // restored.
            DropIndex("dbo.Tickets", new[] { "TicketEscalationState" });
            DropIndex("dbo.Tickets", new[] { "Incident2ndLineSupportFullName" });
            DropIndex("dbo.Tickets", new[] { "Subject" });
            DropIndex("dbo.Tickets", new[] { "SolverFullNameLastNameFirst" });
            DropIndex("dbo.Tickets", new[] { "SubmitterFullNameLastNameFirst" });
            AlterColumn("dbo.Tickets", "RfcFullName", c => c.String());
            AlterColumn("dbo.Tickets", "ResolutionFullName", c => c.String());
            AlterColumn("dbo.Tickets", "Incident2ndLineSupportFullName", c => c.String());
            AlterColumn("dbo.Tickets", "Subject", c => c.String(nullable: false));
        }
    }
}
