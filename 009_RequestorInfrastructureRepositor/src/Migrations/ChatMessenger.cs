/*
 * Entity Framework 6 code-first migration that reshapes the chat schema. Session key columns
 * become non-Unicode varchar(50), messages get a per-session number that is keyed together with
 * their session, sessions gain an owner, a title and an inheritance discriminator, and three
 * per-user tables are added. Up first drops every foreign key, index and primary key that covers a
 * column it alters, then changes columns and data, then rebuilds keys, indexes and foreign keys in
 * that order, because SQL Server refuses to alter a column that a key or index still uses. Down
 * mirrors this in reverse, after first deleting the sessions the old schema cannot hold.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChatMessenger : DbMigration
    {
        /// <summary>
        /// Foreign keys come off before the primary keys they point at, since SQL Server will not
        /// drop a primary key that a foreign key still references. Indexes go before the column
        /// changes that would otherwise be blocked by them.
        /// </summary>
        public override void Up()
        {
            DropForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms");
            DropForeignKey("dbo.ChatCalls", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatSessionOperators", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatOfflineFormSendings", "ChatSessionId", "dbo.ChatSessions");
            DropIndex("dbo.ChatFormCustomValues", new[] { "ChatFormId" });
            DropIndex("dbo.ChatForms", new[] { "SessionId" });
            // ChatProfileId is indexed, so this index must go before the column becomes nullable
            // further down; it is recreated afterwards.
            DropIndex("dbo.ChatSessions", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatCalls", new[] { "SessionId" });
            DropIndex("dbo.ChatConnections", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatMessages", new[] { "SessionId" });
            DropIndex("dbo.ChatSessionInTickets", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatSessionOperators", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatOfflineFormSendings", new[] { "ChatSessionId" });
            DropPrimaryKey("dbo.ChatForms");
            DropPrimaryKey("dbo.ChatSessions");
            DropPrimaryKey("dbo.ChatConnections");
            DropPrimaryKey("dbo.ChatMessages");
            DropPrimaryKey("dbo.ChatSessionInTickets");
            DropPrimaryKey("dbo.ChatSessionOperators");
            
            // UserProviderKey is both the primary key and the foreign key to AspNetUsers, so each
            // user has at most one row here. SQL Server creates that foreign key only if this
            // varchar(184) column matches AspNetUsers.Id in type and length.
            CreateTable(
                "dbo.ChatMessengerUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        RegistrationDate = c.DateTime(),
                        InstanceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.UserProviderKey)
                .ForeignKey("dbo.AspNetUsers", t => t.UserProviderKey)
                .Index(t => t.UserProviderKey);
            
            // Has one row per user per session, from the composite key. Deleting the user or the
            // session removes the row by cascade. The last-unspotted-message reference is nullable
            // and has no cascade, so a referenced message cannot be deleted while a row points at
            // it. Its two columns target the (Id, SessionId) pair that becomes the ChatMessages
            // key later in Up. LastUnspottedMessageSessionId is a separate column from SessionId,
            // so the schema does not force them to be equal.
            CreateTable(
                "dbo.ChatMessengerUserSessions",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        SessionId = c.String(nullable: false, maxLength: 50, unicode: false),
                        LastUnspottedMessageId = c.Int(),
                        LastUnspottedMessageSessionId = c.String(maxLength: 50, unicode: false),
                        LastUnspottedMessageDate = c.DateTime(nullable: false),
                        DeletedForConsultant = c.Boolean(nullable: false),
                        InstanceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.SessionId })
                .ForeignKey("dbo.ChatMessages", t => new { t.LastUnspottedMessageId, t.LastUnspottedMessageSessionId })
                .ForeignKey("dbo.ChatSessions", t => t.SessionId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.UserProviderKey, cascadeDelete: true)
                .Index(t => t.UserProviderKey)
                .Index(t => t.SessionId)
                .Index(t => new { t.LastUnspottedMessageId, t.LastUnspottedMessageSessionId });
            
            // Holds one settings row per user. The foreign key has no cascade, so a user that has
            // settings cannot be deleted from AspNetUsers until the settings row is removed.
            CreateTable(
                "dbo.ChatMessengerUserSettings",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        AutoOpenSession = c.Boolean(nullable: false),
                        AutoScrolling = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.UserProviderKey)
                .ForeignKey("dbo.AspNetUsers", t => t.UserProviderKey)
                .Index(t => t.UserProviderKey);
            
            // Receives the per-session numbers from the script below while the old Id column is
            // still in place; it replaces Id once the script has run.
            AddColumn("dbo.ChatMessages", "IdTemp", c => c.Int(nullable: false));
            
            // Renumbers each session's messages 1, 2, 3… in Date order into IdTemp and strips
            // markup from Text in the same update. It has to run while the old Id still identifies
            // rows, before Id is dropped below. GO splits batches because CREATE FUNCTION must
            // open its own batch, and the function is dropped once the loop ends. StripHTML turns
            // each tag into a T element and the text between tags into A elements, then keeps only
            // the non-empty A segments, joined by single spaces. For example, '<b>Hi</b>
            // there' yields 'Hi  there'. Text that fails to cast to XML comes back unchanged.
            // Messages with equal Date get an arbitrary relative order. PRINT reports progress as
            // counter/total sessions.
            Sql(@"
                
                CREATE FUNCTION dbo.StripHTML
                (
                 @HTML_STRING NVARCHAR(MAX) -- Variable for string
                )
                RETURNS NVARCHAR(MAX)
                BEGIN
 
                    DECLARE @STRING NVARCHAR(MAX)
                    Declare @Xml AS XML
                    SET @Xml = TRY_CAST(('<A>'+ REPLACE(REPLACE(@HTML_STRING
                        ,'<','</A><T>'),'>','</T><A>') +'</A>') AS XML);
 
                    IF (@Xml IS NOT NULL)
                    BEGIN    
                        WITH CTE AS (SELECT A.value('.', 'NVARCHAR(MAX)') [A] 
                             FROM @Xml.nodes('A') AS FN(A)
                             WHERE ISNULL(A.value('.', 'NVARCHAR(max)'),'')<>'')
 
                        SELECT @STRING=STUFF((SELECT ' ' + [A] FROM CTE FOR XML PATH('')),1,1,'')
                    END
                    ELSE
                    BEGIN
                        SET @STRING = @HTML_STRING
                    END

                    RETURN @STRING
                END
                GO



                DECLARE @SessionCursor CURSOR, @MessageCursor CURSOR;
                DECLARE @CurrentSessionId NVARCHAR(50), @CurrentMessageId INT;
                DECLARE @SessionsCount VARCHAR(10), @CurrentSessionCounter INT, @CurrentMessageCounter INT;
 
                SET @SessionsCount = CAST((SELECT COUNT(1) FROM dbo.ChatSessions) AS VARCHAR(10));
                SET @CurrentSessionCounter = 0;

                BEGIN
                    SET @SessionCursor = CURSOR FOR
                    SELECT Id
                    FROM dbo.ChatSessions
 
                    OPEN @SessionCursor
                    FETCH NEXT FROM @SessionCursor INTO @CurrentSessionId
                    WHILE @@FETCH_STATUS = 0
                    BEGIN

                    SET @CurrentSessionCounter = @CurrentSessionCounter + 1;
                    PRINT N'' + CAST(@CurrentSessionCounter AS VARCHAR(10)) + '/' +  @SessionsCount;

                    SET @CurrentMessageCounter = 0;

                    BEGIN
                        SET @MessageCursor = CURSOR FOR
                        SELECT Id
                        FROM dbo.ChatMessages WHERE SessionId LIKE @CurrentSessionId ORDER BY Date
 
                        OPEN @MessageCursor
                        FETCH NEXT FROM @MessageCursor INTO @CurrentMessageId
 
                        WHILE @@FETCH_STATUS = 0
                        BEGIN
                            SET @CurrentMessageCounter = @CurrentMessageCounter + 1;

                            UPDATE dbo.ChatMessages
                            SET IdTemp = @CurrentMessageCounter, Text = dbo.StripHTML(Text)
                            WHERE Id LIKE @CurrentMessageId

    
                        FETCH NEXT FROM @MessageCursor INTO @CurrentMessageId
   
                        END; 
 
                        CLOSE @MessageCursor;
                        DEALLOCATE @MessageCursor;

                    END;


                    FETCH NEXT FROM @SessionCursor INTO @CurrentSessionId
   
                    END; 
 
                    CLOSE @SessionCursor ;
                    DEALLOCATE @SessionCursor;
                END;

                DROP FUNCTION dbo.StripHTML
                GO
            ");
            
            // OwnerId is nullable and gets a foreign key to AspNetUsers without cascade near the
            // end of Up. Discriminator is non-null and is filled for existing rows only by the
            // final update in Up.
            AddColumn("dbo.ChatSessions", "OwnerId", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.ChatSessions", "Title", c => c.String(maxLength: 256));
            AddColumn("dbo.ChatSessions", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            // Every column that references ChatSessions.Id or ChatForms.SessionId is switched to
            // the same non-Unicode varchar(50) as the key it points at. The foreign keys recreated
            // below need matching types on both sides.
            AlterColumn("dbo.ChatFormCustomValues", "ChatFormId", c => c.String(maxLength: 50, unicode: false));
            AlterColumn("dbo.ChatForms", "SessionId", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.ChatSessions", "Id", c => c.String(nullable: false, maxLength: 50, unicode: false));
            // Fulfilled and ChatProfileId become nullable, so new sessions may leave them empty;
            // Down makes them non-null again.
            AlterColumn("dbo.ChatSessions", "Fulfilled", c => c.Boolean());
            AlterColumn("dbo.ChatSessions", "ChatProfileId", c => c.Int());
            AlterColumn("dbo.ChatCalls", "SessionId", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.ChatConnections", "ChatSessionId", c => c.String(nullable: false, maxLength: 50, unicode: false));
            // The old Id can be dropped only now, after the renumbering script has read it and
            // after the ChatMessages primary key that used it was dropped.
            DropColumn("dbo.ChatMessages", "Id");
            RenameColumn(table: "dbo.ChatMessages", name: "IdTemp", newName: "Id");
            // SessionId is altered after the rename, so both key columns have their final type
            // before the composite primary key is added.
            AlterColumn("dbo.ChatMessages", "SessionId", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.ChatSessionInTickets", "ChatSessionId", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.ChatSessionOperators", "ChatSessionId", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.ChatOfflineFormSendings", "ChatSessionId", c => c.String(maxLength: 50, unicode: false));
            AddPrimaryKey("dbo.ChatForms", "SessionId");
            AddPrimaryKey("dbo.ChatSessions", "Id");
            AddPrimaryKey("dbo.ChatConnections", "ChatSessionId");
            // The key is composite because numbering restarts at 1 for each session. For example,
            // session A's messages become 1, 2, 3 and session B's become 1, 2, so Ids 1 and 2
            // repeat and only SessionId tells them apart.
            AddPrimaryKey("dbo.ChatMessages", new[] { "Id", "SessionId" });
            AddPrimaryKey("dbo.ChatSessionInTickets", new[] { "ChatSessionId", "TicketId" });
            AddPrimaryKey("dbo.ChatSessionOperators", new[] { "ChatSessionId", "OperatorProviderKey" });
            // OwnerId gets a new index; the others restore the indexes dropped at the start of Up.
            CreateIndex("dbo.ChatSessions", "ChatProfileId");
            CreateIndex("dbo.ChatSessions", "OwnerId");
            CreateIndex("dbo.ChatCalls", "SessionId");
            CreateIndex("dbo.ChatMessages", "SessionId");
            CreateIndex("dbo.ChatConnections", "ChatSessionId");
            CreateIndex("dbo.ChatForms", "SessionId");
            CreateIndex("dbo.ChatFormCustomValues", "ChatFormId");
            CreateIndex("dbo.ChatSessionInTickets", "ChatSessionId");
            CreateIndex("dbo.ChatSessionOperators", "ChatSessionId");
            CreateIndex("dbo.ChatOfflineFormSendings", "ChatSessionId");
            // Foreign keys are added last, once the primary keys they reference exist again. With
            // these settings, deleting a session removes its messages, ticket links, operators and
            // calls. Connections, forms and offline form sendings have no cascade, so a session
            // that still has rows there cannot be deleted.
            AddForeignKey("dbo.ChatSessions", "OwnerId", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms", "SessionId");
            AddForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatSessionOperators", "ChatSessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatCalls", "SessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatOfflineFormSendings", "ChatSessionId", "dbo.ChatSessions", "Id");

            // Runs after the Discriminator column exists, when every row is a session that
            // predates this migration, so all of them are labelled ChatGuestSession.
            Sql("UPDATE dbo.ChatSessions SET Discriminator = 'ChatGuestSession';");
        }
        
        /// <summary>
        /// Reverts Up in reverse order, but data changed by Up is not restored.
        /// </summary>
        public override void Down()
        {
            // Runs while the foreign keys from Up still exist, so deleting the non-guest sessions
            // also deletes their messages, ticket links, operators, calls and messenger
            // user-session rows by cascade. The DELETE fails if such a session still has
            // connections, forms or offline form sendings, or if any of its messages is referenced
            // as a last unspotted message.
            Sql("DELETE dbo.ChatSessions WHERE Discriminator != 'ChatGuestSession';");

            DropForeignKey("dbo.ChatOfflineFormSendings", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatCalls", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatSessionOperators", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms");
            // The foreign keys of the three messenger tables and the new OwnerId key are dropped
            // together with the rest, before those tables and columns are removed.
            DropForeignKey("dbo.ChatMessengerUserSettings", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.ChatMessengerUserSessions", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.ChatMessengerUserSessions", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatMessengerUserSessions", new[] { "LastUnspottedMessageId", "LastUnspottedMessageSessionId" }, "dbo.ChatMessages");
            DropForeignKey("dbo.ChatSessions", "OwnerId", "dbo.AspNetUsers");
            DropForeignKey("dbo.ChatMessengerUsers", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.ChatOfflineFormSendings", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatMessengerUserSettings", new[] { "UserProviderKey" });
            DropIndex("dbo.ChatSessionOperators", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatSessionInTickets", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatFormCustomValues", new[] { "ChatFormId" });
            DropIndex("dbo.ChatForms", new[] { "SessionId" });
            DropIndex("dbo.ChatConnections", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatMessages", new[] { "SessionId" });
            DropIndex("dbo.ChatCalls", new[] { "SessionId" });
            DropIndex("dbo.ChatSessions", new[] { "OwnerId" });
            DropIndex("dbo.ChatSessions", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatMessengerUserSessions", new[] { "LastUnspottedMessageId", "LastUnspottedMessageSessionId" });
            DropIndex("dbo.ChatMessengerUserSessions", new[] { "SessionId" });
            DropIndex("dbo.ChatMessengerUserSessions", new[] { "UserProviderKey" });
            DropIndex("dbo.ChatMessengerUsers", new[] { "UserProviderKey" });
            // Primary keys are dropped after the foreign keys that reference them and before their
            // columns are altered.
            DropPrimaryKey("dbo.ChatSessionOperators");
            DropPrimaryKey("dbo.ChatSessionInTickets");
            DropPrimaryKey("dbo.ChatMessages");
            DropPrimaryKey("dbo.ChatConnections");
            DropPrimaryKey("dbo.ChatSessions");
            DropPrimaryKey("dbo.ChatForms");
            // Without unicode: false the session id columns go back to nvarchar(50).
            AlterColumn("dbo.ChatOfflineFormSendings", "ChatSessionId", c => c.String(maxLength: 50));
            AlterColumn("dbo.ChatSessionOperators", "ChatSessionId", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.ChatSessionInTickets", "ChatSessionId", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.ChatMessages", "SessionId", c => c.String(nullable: false, maxLength: 50));
            // The per-session number cannot be made an identity column in place, so it is dropped
            // and re-added. SQL Server assigns fresh identity values to the existing rows, so
            // message Ids do not return to their values before Up, and markup that Up stripped
            // from Text stays stripped.
            DropColumn("dbo.ChatMessages", "Id");
            AddColumn("dbo.ChatMessages", "Id", c => c.Int(nullable: false, identity: true));
            AlterColumn("dbo.ChatConnections", "ChatSessionId", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.ChatCalls", "SessionId", c => c.String(nullable: false, maxLength: 50));
            // Making these columns non-null again succeeds only if every remaining session has
            // ChatProfileId and Fulfilled set.
            AlterColumn("dbo.ChatSessions", "ChatProfileId", c => c.Int(nullable: false));
            AlterColumn("dbo.ChatSessions", "Fulfilled", c => c.Boolean(nullable: false));
            AlterColumn("dbo.ChatSessions", "Id", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.ChatForms", "SessionId", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.ChatFormCustomValues", "ChatFormId", c => c.String(maxLength: 50));
            // Discriminator, Title and OwnerId can be dropped now because their index and foreign
            // key are already gone.
            DropColumn("dbo.ChatSessions", "Discriminator");
            DropColumn("dbo.ChatSessions", "Title");
            DropColumn("dbo.ChatSessions", "OwnerId");
            // The messenger tables are dropped after their foreign keys and indexes were removed
            // above.
            DropTable("dbo.ChatMessengerUserSettings");
            DropTable("dbo.ChatMessengerUserSessions");
            DropTable("dbo.ChatMessengerUsers");
            AddPrimaryKey("dbo.ChatSessionOperators", new[] { "ChatSessionId", "OperatorProviderKey" });
            AddPrimaryKey("dbo.ChatSessionInTickets", new[] { "ChatSessionId", "TicketId" });
            // Id alone is the key again, because identity values are unique across the whole
            // table.
            AddPrimaryKey("dbo.ChatMessages", "Id");
            AddPrimaryKey("dbo.ChatConnections", "ChatSessionId");
            AddPrimaryKey("dbo.ChatSessions", "Id");
            AddPrimaryKey("dbo.ChatForms", "SessionId");
            CreateIndex("dbo.ChatOfflineFormSendings", "ChatSessionId");
            CreateIndex("dbo.ChatSessionOperators", "ChatSessionId");
            CreateIndex("dbo.ChatSessionInTickets", "ChatSessionId");
            CreateIndex("dbo.ChatMessages", "SessionId");
            CreateIndex("dbo.ChatConnections", "ChatSessionId");
            CreateIndex("dbo.ChatCalls", "SessionId");
            CreateIndex("dbo.ChatSessions", "ChatProfileId");
            CreateIndex("dbo.ChatForms", "SessionId");
            CreateIndex("dbo.ChatFormCustomValues", "ChatFormId");
            // Foreign keys are restored last, with the same cascade settings that Up applies.
            AddForeignKey("dbo.ChatOfflineFormSendings", "ChatSessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatSessionOperators", "ChatSessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatCalls", "SessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms", "SessionId");
        }
    }
}
