namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class ChatMessengerOperatorsProcedure : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ChatMessengerOperatorsProcedure));
        
        string IMigrationMetadata.Id
        {
            get { return "201906131246058_ChatMessengerOperatorsProcedure"; }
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
            Sql(@"
                CREATE PROCEDURE [dbo].[GetChatMessengerOperators]
                (
                    @UserProviderKey VARCHAR(100)
                )
                AS
                BEGIN
                    SET NOCOUNT ON

                    SELECT Id AS OperatorProviderKey, [ChatMessengerUsers].LastActivity, us.UnspottedMessagesCount, us.LastMessageDate, us.LastUnspottedMessageDate, us.LastUnspottedMessageSenderFullName, us.LastUnspottedMessageSenderProviderKey, us.LastUnspottedMessageText, us.LastUnspottedMessageType From [dbo].[AspNetUsers]
                    LEFT JOIN [dbo].[ChatMessengerUsers] ON Id = [dbo].[ChatMessengerUsers].UserProviderKey
                    LEFT JOIN (
	                    SELECT theirs.UserProviderKey AS TheirsUserProviderKey, mine.UnspottedMessagesCount, lmsg.Date AS LastMessageDate, lumsg.Date AS LastUnspottedMessageDate, lumsg.SenderFullName AS LastUnspottedMessageSenderFullName, lumsg.SenderProviderKey AS LastUnspottedMessageSenderProviderKey, lumsg.Type AS LastUnspottedMessageType, lumsg.Text AS LastUnspottedMessageText
	                    FROM [dbo].ChatMessengerUserSessions mine
	                    INNER JOIN [dbo].ChatMessengerUserSessions theirs ON mine.SessionId = theirs.SessionId AND mine.UserProviderKey != theirs.UserProviderKey
	                    INNER JOIN [dbo].ChatSessions ON theirs.SessionId = [dbo].ChatSessions.Id AND Discriminator = 'ChatMessengerPeerSession'
	                    LEFT JOIN [dbo].ChatMessages lmsg ON mine.SessionId = lmsg.SessionId AND lmsg.Id = (SELECT MAX(Id) FROM [dbo].ChatMessages WHERE SessionId = mine.SessionId)
	                    LEFT JOIN [dbo].ChatMessages lumsg ON mine.LastUnspottedMessageId = lumsg.Id AND mine.SessionId = lumsg.SessionId
	                    WHERE mine.UserProviderKey = @UserProviderKey
                    ) AS us ON Id = us.TheirsUserProviderKey
                    WHERE Id != @UserProviderKey AND Id IN (SELECT UserId FROM [dbo].[AspNetUserRoles] WHERE
                    UserId = [dbo].[AspNetUsers].Id AND RoleId IN (SELECT Id FROM [dbo].[AspNetRoles] WHERE [Name] = 'Operator'))
                END
            ");
        }
        
        public override void Down()
        {
            Sql(@"
                DROP PROCEDURE[dbo].[GetChatMessengerOperators]
            ");
        }
    }
}
