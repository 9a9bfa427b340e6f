using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ChatLocalization : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ChatLocalization));

        public override void Up()
        {
            DropPrimaryKey("dbo.ChatProfileTexts");
            AddColumn("dbo.ChatProfileTexts", "LangTag", c => c.String(nullable: false, maxLength: 2, unicode: false));
            Sql(@"
                UPDATE dbo.ChatProfileTexts
                SET LangTag =
                    CASE Language
                        WHEN 2 THEN 'cs'
                        ELSE 'en'
                    END
                ");
            AddPrimaryKey("dbo.ChatProfileTexts", new[] { "ChatProfileId", "LangTag" });
            DropColumn("dbo.ChatProfileTexts", "Language");
            AddColumn("dbo.ChatMessages", "User2ProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.ChatMessages", "User2FullName", c => c.String(maxLength: 256));
            CreateTable(
                "dbo.ChatProfileCustomFormFieldLocalizations",
                c => new
                    {
                        ChatProfileCustomFormFieldId = c.Int(nullable: false),
                        LangTag = c.String(nullable: false, maxLength: 2, unicode: false),
                        Title = c.String(maxLength: 50),
                        Label = c.String(),
                    })
                .PrimaryKey(t => new { t.ChatProfileCustomFormFieldId, t.LangTag })
                .ForeignKey("dbo.ChatProfileCustomFormFields", t => t.ChatProfileCustomFormFieldId, cascadeDelete: true)
                .Index(t => t.ChatProfileCustomFormFieldId);
            Sql(@"
                DECLARE @CurrentCustomFormFieldId INT , @MaxCustomFormFieldId INT, @CustomFormFieldTitle NVARCHAR(50)
                SELECT @CurrentCustomFormFieldId = MIN(Id) , @MaxCustomFormFieldId = MAX(Id) 
                FROM dbo.ChatProfileCustomFormFields
                WHILE(@CurrentCustomFormFieldId IS NOT NULL AND @CurrentCustomFormFieldId <= @MaxCustomFormFieldId)
                BEGIN
                    SET @CustomFormFieldTitle = NULL
                    SELECT @CustomFormFieldTitle = Title
                    FROM dbo.ChatProfileCustomFormFields WHERE Id = @CurrentCustomFormFieldId
    
                    IF @CustomFormFieldTitle IS NOT NULL
                    BEGIN
                        INSERT INTO dbo.ChatProfileCustomFormFieldLocalizations
                        VALUES (@CurrentCustomFormFieldId, 'cs', @CustomFormFieldTitle, NULL);

                        INSERT INTO dbo.ChatProfileCustomFormFieldLocalizations
                        VALUES (@CurrentCustomFormFieldId, 'en', LEFT('EN_' + @CustomFormFieldTitle, 50), NULL);
                    END

                    SET @CurrentCustomFormFieldId = @CurrentCustomFormFieldId  + 1
                END");
            DropColumn("dbo.ChatProfileCustomFormFields", "Title");
        }

        public override void Down()
        {
            AddColumn("dbo.ChatProfileTexts", "Language", c => c.Int(nullable: false));
            DropPrimaryKey("dbo.ChatProfileTexts");
            Sql(@"
                DELETE FROM dbo.ChatProfileTexts
                WHERE LangTag NOT LIKE 'cs' AND LangTag NOT LIKE 'en'
                ");
            Sql(@"
                UPDATE dbo.ChatProfileTexts
                SET Language =
                    CASE LangTag
                        WHEN 'en' THEN 0
                        WHEN 'cs' THEN 2
                        ELSE 0
                    END
                ");
            DropColumn("dbo.ChatProfileTexts", "LangTag");
            AddPrimaryKey("dbo.ChatProfileTexts", new[] { "ChatProfileId", "Language" });
            DropColumn("dbo.ChatMessages", "User2FullName");
            DropColumn("dbo.ChatMessages", "User2ProviderKey");
            AddColumn("dbo.ChatProfileCustomFormFields", "Title", c => c.String(maxLength: 50));
            Sql(@"
                DECLARE @CurrentCustomFormFieldId INT , @MaxCustomFormFieldId INT, @CustomFormFieldTitle NVARCHAR(50)
                SELECT @CurrentCustomFormFieldId = MIN(ChatProfileCustomFormFieldId) , @MaxCustomFormFieldId = MAX(ChatProfileCustomFormFieldId) 
                FROM dbo.ChatProfileCustomFormFieldLocalizations
                WHERE LangTag LIKE 'cs'
                WHILE(@CurrentCustomFormFieldId IS NOT NULL AND @CurrentCustomFormFieldId <= @MaxCustomFormFieldId)
                BEGIN
                    SET @CustomFormFieldTitle = NULL
                    SELECT @CustomFormFieldTitle = Title
                    FROM dbo.ChatProfileCustomFormFieldLocalizations WHERE ChatProfileCustomFormFieldId = @CurrentCustomFormFieldId AND LangTag LIKE 'cs'
    
                    IF @CustomFormFieldTitle IS NOT NULL
                    BEGIN
                        UPDATE dbo.ChatProfileCustomFormFields
                        SET Title = @CustomFormFieldTitle
                        WHERE Id = @CurrentCustomFormFieldId
                    END

                    SET @CurrentCustomFormFieldId = @CurrentCustomFormFieldId  + 1
                END");
            DropForeignKey("dbo.ChatProfileCustomFormFieldLocalizations", "ChatProfileCustomFormFieldId", "dbo.ChatProfileCustomFormFields");
            DropIndex("dbo.ChatProfileCustomFormFieldLocalizations", new[] { "ChatProfileCustomFormFieldId" });
            DropTable("dbo.ChatProfileCustomFormFieldLocalizations");
        }

        string IMigrationMetadata.Id
        {
            get { return "201806010852506_ChatLocalization"; }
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
