/*
 * Moves each chat profile's Renmenex bot settings out of columns on dbo.ChatProfiles into a
 * separate dbo.ChatProfileBotConfigurations table. Up runs in three steps whose order matters: it
 * creates the new table, copies the existing values with raw SQL, and only then drops the old
 * columns, so the copy still has values to read. Down reverses the schema only: it re-adds the old
 * columns and drops the new table. The migration's id and target model come from the metadata half
 * of this partial class.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ChatBotIxlebex : DbMigration
    {
        /// <summary>
        /// The Sql step must sit between CreateTable and the DropColumn calls, because its cursor
        /// both inserts into the new table and selects from the old columns.
        /// </summary>
        public override void Up()
        {
            // ChatProfileId is both the primary key and the foreign key to dbo.ChatProfiles, so
            // each profile has at most one bot configuration row. The non-null Discriminator
            // column holds the type name that EF's table-per-hierarchy mapping uses to pick the
            // configuration subclass for each row. Apart from it and Enabled, every settings
            // column here is nullable.
            CreateTable(
                "dbo.ChatProfileBotConfigurations",
                c => new
                    {
                        ChatProfileId = c.Int(nullable: false),
                        Enabled = c.Boolean(nullable: false),
                        MessageDelay = c.Int(),
                        Url1 = c.String(),
                        Url2 = c.String(),
                        CredentialsName = c.String(),
                        CredentialsPassword = c.String(),
                        NluKB = c.String(),
                        QnAKbName = c.String(),
                        SubscriptionKey = c.String(),
                        PublishedAt = c.DateTime(precision: 7),
                        ConfiguredVersion = c.Int(),
                        ConfiguredPublishMethod = c.String(),
                        Version = c.String(),
                        Discriminator = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.ChatProfileId)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId)
                .Index(t => t.ChatProfileId);
            
            // Copies one row per chat profile whose old bot URL is set. Profiles with no URL get
            // no row, whatever their other bot values are. The discriminator value marks each
            // copied row as the Renmenex configuration type. Url2, SubscriptionKey and the
            // publish/version columns stay null.
            Sql(@"
                DECLARE @ChatProfileCursor CURSOR;
                DECLARE @CurrentChatProfileId INT, @CurrentRenmenexChatBotEnabled BIT, @CurrentRenmenexChatBotUrl NVARCHAR(MAX), @CurrentRenmenexChatBotCredName NVARCHAR(MAX), @CurrentRenmenexChatBotCredPassword NVARCHAR(MAX), @CurrentRenmenexChatBotNluKB NVARCHAR(MAX), @CurrentRenmenexChatBotQnAKbName NVARCHAR(MAX), @CurrentRenmenexChatBotMessageDelay INT;
                
                BEGIN
                    SET @ChatProfileCursor = CURSOR FOR
                    SELECT Id, RenmenexChatBotEnabled, RenmenexChatBotUrl, RenmenexChatBotCredName, RenmenexChatBotCredPassword, RenmenexChatBotNluKB, RenmenexChatBotQnAKbName, RenmenexChatBotMessageDelay
                    FROM dbo.ChatProfiles
 
                    OPEN @ChatProfileCursor
                    FETCH NEXT FROM @ChatProfileCursor INTO @CurrentChatProfileId, @CurrentRenmenexChatBotEnabled, @CurrentRenmenexChatBotUrl, @CurrentRenmenexChatBotCredName, @CurrentRenmenexChatBotCredPassword, @CurrentRenmenexChatBotNluKB, @CurrentRenmenexChatBotQnAKbName, @CurrentRenmenexChatBotMessageDelay
                    WHILE @@FETCH_STATUS = 0
                    BEGIN

                    IF @CurrentRenmenexChatBotUrl IS NOT NULL
                    BEGIN
                        INSERT INTO dbo.ChatProfileBotConfigurations (ChatProfileId, Enabled, MessageDelay, Url1, CredentialsName, CredentialsPassword, NluKB, QnAKbName, Discriminator)
                        VALUES (@CurrentChatProfileId, @CurrentRenmenexChatBotEnabled, @CurrentRenmenexChatBotMessageDelay, @CurrentRenmenexChatBotUrl, @CurrentRenmenexChatBotCredName, @CurrentRenmenexChatBotCredPassword, @CurrentRenmenexChatBotNluKB, @CurrentRenmenexChatBotQnAKbName, 'ChatProfileRenmenexBotConfiguration');
                    END

                    FETCH NEXT FROM @ChatProfileCursor INTO @CurrentChatProfileId, @CurrentRenmenexChatBotEnabled, @CurrentRenmenexChatBotUrl, @CurrentRenmenexChatBotCredName, @CurrentRenmenexChatBotCredPassword, @CurrentRenmenexChatBotNluKB, @CurrentRenmenexChatBotQnAKbName, @CurrentRenmenexChatBotMessageDelay
                    END; 
 
                    CLOSE @ChatProfileCursor ;
                    DEALLOCATE @ChatProfileCursor;
                END;
            ");

            // These seven drops come only after the copy above, which reads every one of these
            // columns.
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotEnabled");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotUrl");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotCredName");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotCredPassword");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotNluKB");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotQnAKbName");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotMessageDelay");
        }
        
        /// <summary>
        /// Undoes the schema steps of Up in reverse order.
        /// </summary>
        public override void Down()
        {
            // Only the column definitions are restored, and none of the settings held in the new
            // table are copied back into them. MessageDelay and Enabled return as non-null, while
            // MessageDelay in the new table is nullable.
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotMessageDelay", c => c.Int(nullable: false));
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotQnAKbName", c => c.String());
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotNluKB", c => c.String());
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotCredPassword", c => c.String());
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotCredName", c => c.String());
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotUrl", c => c.String());
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotEnabled", c => c.Boolean(nullable: false));
            // The foreign key and its index are dropped explicitly before the table itself,
            // reversing the ForeignKey and Index calls chained onto CreateTable in Up.
            DropForeignKey("dbo.ChatProfileBotConfigurations", "ChatProfileId", "dbo.ChatProfiles");
            DropIndex("dbo.ChatProfileBotConfigurations", new[] { "ChatProfileId" });
            DropTable("dbo.ChatProfileBotConfigurations");
        }
    }
}
