/*
 * Adds a required long column named Term to dbo.TicketSchedulers and removes it on rollback.
 */
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using Requestor.Domain.Enumerations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TicketSchedulerTerm : DbMigration
    {
        public override void Up()
        {
            // The default of 0 fills existing scheduler rows, so the non-null column can be added
            // to a table that already has data.
            AddColumn("dbo.TicketSchedulers", "Term", c => c.Long(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
            // Dropping the column discards every stored Term value.
            DropColumn("dbo.TicketSchedulers", "Term");
        }
    }
}
