namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class DeleteOldSatisfactionEmailsFix : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(DeleteOldSatisfactionEmailsFix));
        
        public override void Up()
        {
            Sql(@"UPDATE [dbo].[TicketSatisfactions]
                  SET [EmailWasSent] = 1 
                  FROM [dbo].[TicketSatisfactions]
                  INNER JOIN [Tickets] ON [TicketSatisfactions].TicketId = [Tickets].Id
                  WHERE Closed = 1 AND ClosedUTC < '2018-09-14T22:00:00.000' AND TicketSatisfactions.IsCompleted = 0 AND TicketSatisfactions.EmailWasSent = 0");
        }
        
        public override void Down()
        {
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201809202028147_DeleteOldSatisfactionEmailsFix"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
