/*
 * Resets the TicketState of tickets that have no SolverKey, mapping 204 or 205 to 201 and 304 or
 * 305 to 301.
 */
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using Requestor.Domain.Enumerations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FixTicketAnalyzingStateWithoutSolver : DbMigration
    {
        public override void Up()
        {
            // Both UPDATEs run as one SQL batch. Tickets that do have a SolverKey keep their
            // current state.
            Sql(@"UPDATE Tickets SET TicketState = 201 WHERE SolverKey IS NULL AND TicketState IN (204,205)
                  UPDATE Tickets SET TicketState = 301 WHERE SolverKey IS NULL AND TicketState IN (304,305)");
        }
        
        public override void Down()
        {
        }
    }
}
