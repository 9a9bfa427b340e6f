/*
 * Renames the stored procedure GetChatMessengerOperators to
 * GetChatMessengerVirtualPeerSessionsByOperators and creates GetChatMessengerVirtualPeerSessions.
 * For one user, the new procedure returns each other user who shares a ChatMessengerPeerSession
 * with them, together with that session's unspotted message count and details of its last
 * messages. Down reverses both steps.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class VirtualMessengerSessionsOptimalization : DbMigration
    {
        public override void Up()
        {
            // sp_rename changes only the name, so the existing procedure body stays as it was.
            Sql(@"
                EXEC sp_rename '[dbo].[GetChatMessengerOperators]', 'GetChatMessengerVirtualPeerSessionsByOperators';
            ");

            // The inner query pairs the caller's session row (mine) with the other participant's
            // row (theirs) in the same peer session. It takes the newest message by maximum Id,
            // plus the message that mine.LastUnspottedMessageId points to. The outer join then
            // adds each partner's LastActivity from ChatMessengerUsers. The LEFT JOINs keep
            // sessions that have no messages, and those come back with null dates and text.
            Sql(@"
                CREATE PROCEDURE [dbo].[GetChatMessengerVirtualPeerSessions]
                (
                    @UserProviderKey VARCHAR(184)
                )
                AS
                BEGIN
                    SET NOCOUNT ON

	                SELECT UserProviderKey AS OperatorProviderKey, [ChatMessengerUsers].LastActivity, us.UnspottedMessagesCount, us.LastMessageDate, us.LastUnspottedMessageDate, us.LastUnspottedMessageSenderFullName, us.LastUnspottedMessageSenderProviderKey, us.LastUnspottedMessageText, us.LastUnspottedMessageType From [dbo].[ChatMessengerUsers]
                    INNER JOIN (
	                    SELECT theirs.UserProviderKey AS TheirsUserProviderKey, mine.UnspottedMessagesCount, lmsg.Date AS LastMessageDate, lumsg.Date AS LastUnspottedMessageDate, lumsg.SenderFullName AS LastUnspottedMessageSenderFullName, lumsg.SenderProviderKey AS LastUnspottedMessageSenderProviderKey, lumsg.Type AS LastUnspottedMessageType, lumsg.Text AS LastUnspottedMessageText
	                    FROM [dbo].ChatMessengerUserSessions mine
	                    INNER JOIN [dbo].ChatMessengerUserSessions theirs ON mine.SessionId = theirs.SessionId AND mine.UserProviderKey != theirs.UserProviderKey
	                    INNER JOIN [dbo].ChatSessions ON theirs.SessionId = [dbo].ChatSessions.Id AND Discriminator = 'ChatMessengerPeerSession'
	                    LEFT JOIN [dbo].ChatMessages lmsg ON mine.SessionId = lmsg.SessionId AND lmsg.Id = (SELECT MAX(Id) FROM [dbo].ChatMessages WHERE SessionId = mine.SessionId)
	                    LEFT JOIN [dbo].ChatMessages lumsg ON mine.LastUnspottedMessageId = lumsg.Id AND mine.SessionId = lumsg.SessionId
	                    WHERE mine.UserProviderKey = @UserProviderKey
                    ) AS us ON UserProviderKey = us.TheirsUserProviderKey
                    WHERE UserProviderKey != @UserProviderKey
                END
            ");
        }
        
        public override void Down()
        {
            // Both statements run in one batch, and the drop removes only the procedure that Up
            // created.
            Sql(@"
                EXEC sp_rename '[dbo].[GetChatMessengerVirtualPeerSessionsByOperators]', 'GetChatMessengerOperators';
                DROP PROCEDURE [dbo].[GetChatMessengerVirtualPeerSessions];
            ");
        }
    }
}
