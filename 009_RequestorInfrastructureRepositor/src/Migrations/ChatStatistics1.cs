/*
 * An Entity Framework 6 migration that records offline form submissions in a new table and
 * replaces two chat-session timestamp columns with a fulfilled flag and three duration columns. Up
 * builds the new schema, backfills the new columns from the existing ChatSessions and ChatMessages
 * data with raw SQL, and only then drops the old columns, because the backfill reads
 * OperatorAcceptanceTimeUtc. Down reverses this in mirror order, rebuilding
 * OperatorAcceptanceTimeUtc from Fulfilled before Fulfilled is dropped.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChatStatistics1 : DbMigration
    {
        public override void Up()
        {
            // Deleting a chat profile cascades to its form sendings, but the session foreign key
            // is declared without cascadeDelete, so EF creates it without cascading deletes.
            CreateTable(
                "dbo.ChatOfflineFormSendings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileId = c.Int(nullable: false),
                        ChatSessionId = c.Int(nullable: false),
                        OpenCategory = c.String(maxLength: 50),
                        FilledCategory = c.String(maxLength: 50),
                        GuestName = c.String(maxLength: 256),
                        GuestAddress = c.String(),
                        Date = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId, cascadeDelete: true)
                .ForeignKey("dbo.ChatSessions", t => t.ChatSessionId)
                .Index(t => t.ChatProfileId)
                .Index(t => t.ChatSessionId);
            
            AddColumn("dbo.ChatSessions", "Fulfilled", c => c.Boolean(nullable: false));
            // Backfills the flag for every existing row: a session counts as fulfilled exactly
            // when it has an operator acceptance time.
            Sql(@"
                UPDATE dbo.ChatSessions
                SET Fulfilled = CASE WHEN OperatorAcceptanceTimeUtc IS NULL THEN 0 ELSE 1 END
            ");
            // The three durations are nullable whole seconds, and a session the backfill cannot
            // measure or rejects keeps NULL.
            AddColumn("dbo.ChatSessions", "ChatLength", c => c.Int());
            AddColumn("dbo.ChatSessions", "ChatConversationLength", c => c.Int());
            AddColumn("dbo.ChatSessions", "HostWaitingLength", c => c.Int());
            Sql(@"
                DECLARE @SessionCursor CURSOR, @MessageCursor CURSOR;
                DECLARE @FirstGuestMessageDate DATETIME, @FirstOperatorMessageDate DATETIME, @LastOperatorMessageDate DATETIME, @LastOperatorClosingEventMessageDate DATETIME;
                DECLARE @CurrentSessionId NVARCHAR(50), @CurrentSessionGuestId NVARCHAR(256);
                DECLARE @CurrentMessageType INT, @CurrentMessageDate DATETIME, @CurrentMessageSenderProviderKey VARCHAR(184);
                DECLARE @SessionsCount VARCHAR(10), @CurrentSessionCounter INT;
 
                SET @SessionsCount = CAST((SELECT COUNT(1) FROM dbo.ChatSessions) AS VARCHAR(10));
                SET @CurrentSessionCounter = 0;

                BEGIN
                    SET @SessionCursor = CURSOR FOR
                    SELECT Id, GuestId
                    FROM dbo.ChatSessions
 
                    OPEN @SessionCursor
                    FETCH NEXT FROM @SessionCursor INTO @CurrentSessionId, @CurrentSessionGuestId
                    WHILE @@FETCH_STATUS = 0
                    BEGIN

                    SET @CurrentSessionCounter = @CurrentSessionCounter + 1;
                    PRINT N'' + CAST(@CurrentSessionCounter AS VARCHAR(10)) + '/' +  @SessionsCount;

                    SET @FirstGuestMessageDate = NULL;
                    SET @FirstOperatorMessageDate = NULL;
                    SET @LastOperatorClosingEventMessageDate = NULL;
                    SET @LastOperatorMessageDate = NULL;

                    BEGIN
                        SET @MessageCursor = CURSOR FOR
                        SELECT Type, Date, SenderProviderKey
                        FROM dbo.ChatMessages WHERE SessionId LIKE @CurrentSessionId
                        ORDER BY Date
 
                        OPEN @MessageCursor
                        FETCH NEXT FROM @MessageCursor INTO @CurrentMessageType, @CurrentMessageDate, @CurrentMessageSenderProviderKey
 
                        WHILE @@FETCH_STATUS = 0
                        BEGIN
     
                            IF @FirstGuestMessageDate IS NULL AND (@CurrentMessageType = 0 OR @CurrentMessageType = 10) AND (@CurrentMessageSenderProviderKey LIKE @CurrentSessionGuestId OR @CurrentMessageSenderProviderKey LIKE 'guest %')
                            BEGIN
                                SET @FirstGuestMessageDate = @CurrentMessageDate;
                            END  
    
                            IF (@CurrentMessageType = 0 OR @CurrentMessageType = 10) AND @CurrentMessageSenderProviderKey NOT LIKE @CurrentSessionGuestId AND @CurrentMessageSenderProviderKey NOT LIKE 'guest %'
                            BEGIN
                                IF @FirstOperatorMessageDate IS NULL
                                BEGIN
                                    SET @FirstOperatorMessageDate = @CurrentMessageDate;
                                END

                                SET @LastOperatorMessageDate = @CurrentMessageDate;
                            END

                            IF (@CurrentMessageType = 6 OR @CurrentMessageType = 8 OR @CurrentMessageType = 9) AND @CurrentMessageSenderProviderKey NOT LIKE @CurrentSessionGuestId
                            BEGIN
                                SET @LastOperatorClosingEventMessageDate = @CurrentMessageDate;
                            END  
    
                        FETCH NEXT FROM @MessageCursor INTO @CurrentMessageType, @CurrentMessageDate, @CurrentMessageSenderProviderKey
   
                        END; 
 
                        CLOSE @MessageCursor;
                        DEALLOCATE @MessageCursor;

                        BEGIN TRY
                            DECLARE @ChatLength INT, @ChatConversationLength INT, @HostWaitingLength INT;
                            SET @ChatLength = DATEDIFF(MILLISECOND, @FirstGuestMessageDate, @LastOperatorClosingEventMessageDate) / 1000;
                            SET @ChatConversationLength = DATEDIFF(MILLISECOND, @FirstGuestMessageDate, @LastOperatorMessageDate) / 1000; 
                            SET @HostWaitingLength = DATEDIFF(MILLISECOND, @FirstGuestMessageDate, @FirstOperatorMessageDate) / 1000;
                            IF (@ChatLength IS NULL OR @ChatLength <= 10800) AND (@ChatConversationLength IS NULL OR @ChatConversationLength <= @ChatLength) AND (@HostWaitingLength IS NULL OR @HostWaitingLength <= @ChatConversationLength)
                            BEGIN
                                UPDATE dbo.ChatSessions
                                SET ChatLength = @ChatLength, ChatConversationLength = @ChatConversationLength, HostWaitingLength = @HostWaitingLength
                                WHERE Id LIKE @CurrentSessionId
                            END
                        END TRY
                        BEGIN CATCH
                            PRINT N'Chat session ' + @CurrentSessionId + ' skipped due to an error.';
                        END CATCH;

                        UPDATE dbo.ChatSessions
                        SET Fulfilled = CASE WHEN OperatorAcceptanceTimeUtc IS NULL THEN 0 ELSE 1 END
                        WHERE Id LIKE @CurrentSessionId

                    END;


                    FETCH NEXT FROM @SessionCursor INTO @CurrentSessionId, @CurrentSessionGuestId
   
                    END; 
 
                    CLOSE @SessionCursor ;
                    DEALLOCATE @SessionCursor;
                END;
            ");
            // These drops must stay after the script, which still reads OperatorAcceptanceTimeUtc.
            DropColumn("dbo.ChatSessions", "OperatorAcceptanceTimeUtc");
            DropColumn("dbo.ChatSessions", "TerminationDateUtc");
        }
        
        /// <summary>
        /// The rollback loses data: the per-session durations and offline form rows are discarded,
        /// and the original timestamps cannot be recovered exactly.
        /// </summary>
        public override void Down()
        {
            // TerminationDateUtc comes back nullable and nothing refills it, so every row gets
            // NULL there.
            AddColumn("dbo.ChatSessions", "TerminationDateUtc", c => c.DateTime());
            AddColumn("dbo.ChatSessions", "OperatorAcceptanceTimeUtc", c => c.DateTime());
            // Approximates the lost acceptance time with the session's CreationDateUtc when it was
            // fulfilled and NULL otherwise. This has to run before Fulfilled is dropped further
            // down.
            Sql(@"
                DECLARE @SessionCursor CURSOR;
                DECLARE @CurrentSessionId NVARCHAR(50);

                BEGIN
                    SET @SessionCursor = CURSOR FOR
                    SELECT Id
                    FROM dbo.ChatSessions
 
                    OPEN @SessionCursor
                    FETCH NEXT FROM @SessionCursor INTO @CurrentSessionId
                    WHILE @@FETCH_STATUS = 0
                    BEGIN

                    UPDATE dbo.ChatSessions
                    SET OperatorAcceptanceTimeUtc = CASE WHEN Fulfilled = 1 THEN CreationDateUtc ELSE NULL END  
                    WHERE Id LIKE @CurrentSessionId

                    FETCH NEXT FROM @SessionCursor INTO @CurrentSessionId
   
                    END; 
 
                    CLOSE @SessionCursor;
                    DEALLOCATE @SessionCursor;
                END;
            ");
            // The foreign keys and their indexes are removed before the table itself is dropped.
            DropForeignKey("dbo.ChatOfflineFormSendings", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatOfflineFormSendings", "ChatProfileId", "dbo.ChatProfiles");
            DropIndex("dbo.ChatOfflineFormSendings", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatOfflineFormSendings", new[] { "ChatProfileId" });
            DropColumn("dbo.ChatSessions", "HostWaitingLength");
            DropColumn("dbo.ChatSessions", "ChatConversationLength");
            DropColumn("dbo.ChatSessions", "ChatLength");
            DropColumn("dbo.ChatSessions", "Fulfilled");
            DropTable("dbo.ChatOfflineFormSendings");
        }
    }
}
