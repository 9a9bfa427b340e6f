namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class TicketUserMessageStoredProcedureEmailUniqueId : DbMigration
    {
        public override void Up()
        {
            Sql(@"
                CREATE PROCEDURE [dbo].[DoesAlreadyExistFreshEmailUniqueIdInTicketUserMessages]
                (
                    @ServiceMailboxId int,
	                @DeliveredEmailUniqueId nvarchar(256),
	                @Past datetime
                )
                AS
                BEGIN
                    SET NOCOUNT ON;
	
	                SELECT 
                    CASE WHEN ( EXISTS (SELECT
                        1 AS [C1]
                        FROM  [dbo].[TicketMessages] AS [Extent1]
                        INNER JOIN [dbo].[Tickets] AS [Extent2] ON [Extent1].[TicketId] = [Extent2].[Id]
                        WHERE ([Extent1].[Discriminator] = N'TicketUserMessage') 
		                AND ([Extent2].[ServiceMailboxId] = @ServiceMailboxId) 
		                AND ([Extent1].[DeliveredEmailUniqueId] = @DeliveredEmailUniqueId)
		                AND ([Extent1].[CreatedUTC] > @Past)
                    )) THEN cast(1 as bit) ELSE cast(0 as bit) END AS [C1]
                    FROM  ( SELECT 1 AS X ) AS [SingleRowTable1]

                END
            ");
        }
        
        public override void Down()
        {
            Sql(@"
                DROP PROCEDURE [dbo].[DoesAlreadyExistFreshEmailUniqueIdInTicketUserMessages]
            ");
        }
    }
}
