/*
 * Rebuilds the Notifications table with bounded text columns and keeps only recent rows. Up
 * creates a temporary table with its indexes and copies the rows into it. It then drops the old
 * table, renames the temporary one into its place and restores the foreign key to Tickets.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NotificationsShrink : DbMigration
    {
        public override void Up()
        {
            Sql(@"
                CREATE TABLE [dbo].[NotificationsTemp] (
                    [Id] [int] NOT NULL IDENTITY,
                    [ToUserProviderKey] [varchar](184) NOT NULL,
                    [TicketId] [int],
                    [CreatedUTC] [datetime] NOT NULL,
                    [Showed] [bit] NOT NULL,
                    [Important] [bit] NOT NULL,
                    [UserFullname] [nvarchar](256),
                    [Param1] [nvarchar](2048),
                    [Resource] [int] NOT NULL,
                    CONSTRAINT [PK_dbo.NotificationsTemp] PRIMARY KEY ([Id])
                )

                CREATE INDEX [IX_ToUserProviderKey] ON [dbo].[NotificationsTemp]([ToUserProviderKey])
                CREATE INDEX [IX_TicketId] ON [dbo].[NotificationsTemp]([TicketId])
                CREATE INDEX [IX_CreatedUTC] ON [dbo].[NotificationsTemp]([CreatedUTC])
                CREATE INDEX [IX_Showed] ON [dbo].[NotificationsTemp]([Showed])
            ");

            // Copies at most the 10000 highest Ids whose TicketId still exists in Tickets, and
            // LEFT cuts UserFullname and Param1 to the new lengths. Rows with a null TicketId fail
            // the IN test and are dropped. Copied rows get new identity values in ascending Id
            // order.
            Sql(@"  
                INSERT INTO [dbo].[NotificationsTemp](ToUserProviderKey, TicketId, CreatedUTC, Showed, Important, UserFullname, Param1, [Resource])  
				SELECT ToUserProviderKey, TicketId, CreatedUTC, Showed, Important, LEFT(UserFullname, 256), LEFT(Param1, 2048), [Resource] FROM [dbo].[Notifications]
				WHERE Id IN (SELECT TOP(10000) Id FROM [dbo].[Notifications] ORDER BY Id DESC) AND TicketId IN (SELECT Id FROM Tickets) ORDER BY Id
            ");

            // The old table has to be dropped before the rename can take its name, and the key is
            // added after the rename so it binds to the final table.
            DropTable("dbo.Notifications");
            RenameTable("dbo.NotificationsTemp", "Notifications");
            AddForeignKey("dbo.Notifications", "TicketId", "dbo.Tickets", "Id");
        }
        
        /// <summary>
        /// Down only adjusts columns and indexes of the rebuilt table, so the rows Up removed stay
        /// gone.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.Notifications", "ResourceValue", c => c.Int(nullable: false));
            DropIndex("dbo.Notifications", new[] { "Showed" });
            DropIndex("dbo.Notifications", new[] { "CreatedUTC" });
            AlterColumn("dbo.Notifications", "Param1", c => c.String());
            AlterColumn("dbo.Notifications", "UserFullname", c => c.String());
        }
    }
}
