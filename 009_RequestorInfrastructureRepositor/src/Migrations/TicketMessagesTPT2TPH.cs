namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketMessagesTPT2TPH : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketMessagesTPT2TPH));

        public override void Up()
        {
            DropForeignKey("dbo.EmailQueue", "TicketUserMessageId", "dbo.TicketUserMessages");
            DropForeignKey("dbo.TicketSysMessages", "Id", "dbo.TicketMessages");
            DropForeignKey("dbo.TicketUserMessages", "Id", "dbo.TicketMessages");
            DropForeignKey("dbo.TicketUserMessageAttachments", "TicketUserMessageId", "dbo.TicketUserMessages");
            DropForeignKey("dbo.TicketUserMessageReads", "Id", "dbo.TicketUserMessages");
            DropIndex("dbo.TicketSysMessages", new[] { "Id" });
            DropIndex("dbo.TicketUserMessages", new[] { "Id" });
            DropIndex("dbo.TicketUserMessages", new[] { "MergedFromTicketId" });
            AddColumn("dbo.TicketMessages", "Private", c => c.Boolean(nullable: false));
            AddColumn("dbo.TicketMessages", "Resource", c => c.Int());
            AddColumn("dbo.TicketMessages", "CodeBook1", c => c.String());
            AddColumn("dbo.TicketMessages", "CodeBook2", c => c.String());
            AddColumn("dbo.TicketMessages", "CodeBook3", c => c.String());
            AddColumn("dbo.TicketMessages", "CodeBook4", c => c.String());
            AddColumn("dbo.TicketMessages", "CodeBook5", c => c.String());
            AddColumn("dbo.TicketMessages", "CodeBook6", c => c.String());
            AddColumn("dbo.TicketMessages", "FirstMessage", c => c.Boolean());
            AddColumn("dbo.TicketMessages", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.TicketMessages", "FullName", c => c.String());
            AddColumn("dbo.TicketMessages", "NoteBesideName", c => c.String());
            AddColumn("dbo.TicketMessages", "Html", c => c.Boolean());
            AddColumn("dbo.TicketMessages", "Body", c => c.String());
            AddColumn("dbo.TicketMessages", "BodyHtml", c => c.String());
            AddColumn("dbo.TicketMessages", "SolvingTimeInMinutes", c => c.Int());
            AddColumn("dbo.TicketMessages", "Edited", c => c.Boolean());
            AddColumn("dbo.TicketMessages", "EditedTimeUTC", c => c.DateTime());
            AddColumn("dbo.TicketMessages", "BodyOriginal", c => c.String());
            AddColumn("dbo.TicketMessages", "BodyHtmlOriginal", c => c.String());
            AddColumn("dbo.TicketMessages", "IsMobileDevice", c => c.Boolean());
            AddColumn("dbo.TicketMessages", "MergedFromTicketId", c => c.Int());
            AddColumn("dbo.TicketMessages", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            CreateIndex("dbo.TicketMessages", "MergedFromTicketId");
            AddForeignKey("dbo.TicketUserMessageAttachments", "TicketUserMessageId", "dbo.TicketMessages", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TicketUserMessageReads", "Id", "dbo.TicketMessages", "Id", cascadeDelete: true);
            AddForeignKey("dbo.EmailQueue", "TicketUserMessageId", "dbo.TicketMessages", "Id");
            Sql(@"
                 UPDATE TicketMessages 
                 SET 
	                TicketMessages.[Private] = tsm.[Private],
	                TicketMessages.[Resource] = tsm.[Resource],
	                TicketMessages.[CodeBook1] = tsm.[CodeBook1],
	                TicketMessages.[CodeBook2] = tsm.[CodeBook2],
	                TicketMessages.[CodeBook3] = tsm.[CodeBook3],
	                TicketMessages.[CodeBook4] = tsm.[CodeBook4],
	                TicketMessages.[CodeBook5] = tsm.[CodeBook5],
	                TicketMessages.[CodeBook6] = tsm.[CodeBook6],
	                TicketMessages.[Discriminator] = 'TicketSysMessage'
                 FROM TicketMessages tm INNER JOIN TicketSysMessages tsm ON tm.Id = tsm.Id
            ");

            Sql(@"
                UPDATE TicketMessages 
                 SET 
	                TicketMessages.[FirstMessage] = tum.[FirstMessage],
                      TicketMessages.[UserProviderKey] = tum.[UserProviderKey],
                      TicketMessages.[FullName] = tum.[FullName],
                      TicketMessages.[NoteBesideName] = tum.[NoteBesideName],
                      TicketMessages.[Html] = tum.[Html],
                      TicketMessages.[Body] = tum.[Body],
                      TicketMessages.[BodyHtml] = tum.[BodyHtml],
                      TicketMessages.[SolvingTimeInMinutes] = tum.[SolvingTimeInMinutes],
                      TicketMessages.[Edited] = tum.[Edited],
                      TicketMessages.[EditedTimeUTC] = tum.[EditedTimeUTC],
                      TicketMessages.[BodyOriginal] = tum.[BodyOriginal],
                      TicketMessages.[BodyHtmlOriginal] = tum.[BodyHtmlOriginal],
                      TicketMessages.[Private] = tum.[Private],
                      TicketMessages.[IsMobileDevice] = tum.[IsMobileDevice],
                      TicketMessages.[MergedFromTicketId] = tum.[MergedFromTicketId],
	                  TicketMessages.[Discriminator] = 'TicketUserMessage'
                 FROM TicketMessages tm INNER JOIN TicketUserMessages tum ON tm.Id = tum.Id
            ");

            DropTable("dbo.TicketSysMessages");
            DropTable("dbo.TicketUserMessages");
        }

        public override void Down()
        {
            throw new NotImplementedException("Tady (TicketMessagesTPT2TPH) neni implementovan downgrade DB");
        }

        string IMigrationMetadata.Id
        {
            get { return "201507021240213_TicketMessagesTPT2TPH"; }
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
