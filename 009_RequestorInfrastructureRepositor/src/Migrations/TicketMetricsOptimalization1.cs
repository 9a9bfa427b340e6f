namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class TicketMetricsOptimalization1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Tickets", "TicketSubmitMode", c => c.Int(nullable: false));
            AddColumn("dbo.Statistics", "ComputedUtc", c => c.DateTime(nullable: false));
            AlterColumn("dbo.Statistics", "DateTimeUTC", c => c.DateTime());

            Sql($"UPDATE [Tickets] SET TicketSubmitMode = {(int)Domain.Model.Enumerations.TicketSubmitModeEnum.Standard}");

            Sql($@"
              UPDATE t
              SET t.TicketSubmitMode = {(int)Domain.Model.Enumerations.TicketSubmitModeEnum.Email}
              FROM [dbo].[Tickets] AS t
              WHERE t.EmailBehavior = 1 AND t.CreatedUTC > '2016-05-01' AND t.SubmitterKey <> (SELECT TOP 1 UserProviderKey FROM TicketMessages WHERE TicketId = t.Id AND FirstMessage = 1)
            ");
        }
        
        public override void Down()
        {
            Sql("DELETE FROM dbo.Statistics WHERE DateTimeUTC IS NULL");
            AlterColumn("dbo.Statistics", "DateTimeUTC", c => c.DateTime(nullable: false));
            DropColumn("dbo.Statistics", "ComputedUtc");
            DropColumn("dbo.Tickets", "TicketSubmitMode");
        }
    }
}
