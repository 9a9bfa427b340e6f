using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed class AutomaticTicketAssignments_OptimalizationTicketsIndex : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AutomaticTicketAssignments_OptimalizationTicketsIndex));
        
        string IMigrationMetadata.Id
        {
            get { return "202011271650050_AutomaticTicketAssignments_OptimalizationTicketsIndex"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            Sql(
                @"CREATE NONCLUSTERED INDEX [IX_Closed_TicketState_SolverKey]
                    ON [dbo].[Tickets] ([Closed],[TicketState])
                    INCLUDE ([SolverKey])");
        }
        
        public override void Down()
        {
            Sql("DROP INDEX [IX_Closed_TicketState_SolverKey] ON [dbo].[Tickets]");
        }
    }
}
