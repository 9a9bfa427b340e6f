/*
 * Redefines the GetChatMessengerOperators stored procedure: given one user's provider key, it
 * returns every other user in the Operator role, with their chat activity and the state of any
 * peer chat session they share with the caller. Up replaces the procedure body through raw SQL.
 * Down is empty, so rolling back leaves this definition in place.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AlterGetChatMessengerOperators : DbMigration
    {
        public override void Up()
        {
            // The outer LEFT JOINs keep operators who have no ChatMessengerUsers row or no shared
            // session, and their activity and session columns come back NULL. The inner query
            // pairs the caller's session row (mine) with the other participant's row (theirs) in
            // sessions whose Discriminator is 'ChatMessengerPeerSession'. The unspotted count and
            // the last unspotted message are read from the caller's row. LastMessageDate comes
            // from the message with the highest Id in that session.
            Sql(@"
                ALTER PROCEDURE [dbo].[GetChatMessengerOperators]
                (
                    @UserProviderKey VARCHAR(184)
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
        }
    }
}
