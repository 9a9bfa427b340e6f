namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class CorrectChat : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            Sql("DELETE dbo.ChatSessionInTickets");
            Sql("DELETE dbo.ChatFormCustomValues");
            Sql("DELETE dbo.ChatForms");
            Sql("DELETE dbo.ChatMessages");
            Sql("DELETE dbo.ChatConnections");
            Sql("DELETE dbo.ChatSessions");
            Sql("DELETE dbo.ChatProfileOperatorGroups");
            Sql("DELETE dbo.ChatProfileOperatorGroups");
            Sql("DELETE dbo.ChatProfileUserAndEmails");
            Sql("DELETE dbo.ChatProfileTexts");
            Sql("DELETE dbo.ChatProfileOperators");
            Sql("DELETE dbo.ChatProfileAutomationEventConditionValues");
            Sql("DELETE dbo.ChatProfileAutomationEventConditions");
            Sql("DELETE dbo.ChatProfileAutomationActions");
            Sql("DELETE dbo.ChatProfileAutomations");
            Sql("DELETE dbo.ChatProfileAnswers");
            Sql("DELETE dbo.ChatProfileCustomFormFields");
            Sql("DELETE dbo.ChatProfiles");
            DropForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms");
            DropForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions");
            DropIndex("dbo.ChatFormCustomValues", new[] { "ChatFormId" });
            DropIndex("dbo.ChatForms", new[] { "SessionId" });
            DropIndex("dbo.ChatSessions", new[] { "Key" });
            DropIndex("dbo.ChatConnections", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatMessages", new[] { "SessionId" });
            DropIndex("dbo.ChatSessionInTickets", new[] { "ChatSessionId" });
            DropPrimaryKey("dbo.ChatForms");
            DropPrimaryKey("dbo.ChatSessions");
            DropPrimaryKey("dbo.ChatConnections");
            DropPrimaryKey("dbo.ChatSessionInTickets");
            DropColumn("dbo.ChatForms", "Id");
            DropColumn("dbo.ChatSessions", "OperatorProviderKey");
            DropColumn("dbo.ChatSessions", "OperatorFullName");
            DropColumn("dbo.ChatSessions", "Key");
            DropColumn("dbo.ChatSessions", "Id");
            CreateTable(
                "dbo.ChatSessionOperators",
                c => new
                    {
                        ChatSessionId = c.String(nullable: false, maxLength: 50),
                        OperatorProviderKey = c.String(nullable: false, maxLength: 184),
                        Email = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => new { t.ChatSessionId, t.OperatorProviderKey })
                .Index(t => t.ChatSessionId);
            
            AddColumn("dbo.ChatSessions", "GuestId", c => c.String(maxLength: 256));
            AddColumn("dbo.ChatSessions", "ChatProfileId", c => c.Int(nullable: false));
            AddColumn("dbo.ChatSessions", "Id", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.ChatFormCustomValues", "ChatFormId", c => c.String(maxLength: 50));
            AlterColumn("dbo.ChatForms", "SessionId", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.ChatConnections", "ChatSessionId", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.ChatMessages", "SessionId", c => c.String(maxLength: 50));
            AlterColumn("dbo.ChatSessionInTickets", "ChatSessionId", c => c.String(nullable: false, maxLength: 50));
            AddPrimaryKey("dbo.ChatForms", "SessionId");
            AddPrimaryKey("dbo.ChatSessions", "Id");
            AddPrimaryKey("dbo.ChatConnections", "ChatSessionId");
            AddPrimaryKey("dbo.ChatSessionInTickets", new[] { "ChatSessionId", "TicketId" });
            CreateIndex("dbo.ChatFormCustomValues", "ChatFormId");
            CreateIndex("dbo.ChatForms", "SessionId");
            CreateIndex("dbo.ChatSessions", "ChatProfileId");
            CreateIndex("dbo.ChatConnections", "ChatSessionId");
            CreateIndex("dbo.ChatMessages", "SessionId");
            CreateIndex("dbo.ChatSessionInTickets", "ChatSessionId");
            AddForeignKey("dbo.ChatSessions", "ChatProfileId", "dbo.ChatProfiles", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatSessionOperators", "ChatSessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms", "SessionId");
            AddForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            Sql("DELETE dbo.ChatSessionInTickets");
            Sql("DELETE dbo.ChatFormCustomValues");
            Sql("DELETE dbo.ChatForms");
            Sql("DELETE dbo.ChatMessages");
            Sql("DELETE dbo.ChatConnections");
            Sql("DELETE dbo.ChatSessions");
            Sql("DELETE dbo.ChatProfileOperatorGroups");
            Sql("DELETE dbo.ChatProfileOperatorGroups");
            Sql("DELETE dbo.ChatProfileUserAndEmails");
            Sql("DELETE dbo.ChatProfileTexts");
            Sql("DELETE dbo.ChatProfileOperators");
            Sql("DELETE dbo.ChatProfileAutomationEventConditionValues");
            Sql("DELETE dbo.ChatProfileAutomationEventConditions");
            Sql("DELETE dbo.ChatProfileAutomationActions");
            Sql("DELETE dbo.ChatProfileAutomations");
            Sql("DELETE dbo.ChatProfileAnswers");
            Sql("DELETE dbo.ChatProfileCustomFormFields");
            Sql("DELETE dbo.ChatProfiles");
            AddColumn("dbo.ChatSessions", "Key", c => c.String(maxLength: 50));
            AddColumn("dbo.ChatSessions", "OperatorFullName", c => c.String(maxLength: 256));
            AddColumn("dbo.ChatSessions", "OperatorProviderKey", c => c.String(maxLength: 184));
            AddColumn("dbo.ChatForms", "Id", c => c.Int(nullable: false, identity: true));
            DropForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms");
            DropForeignKey("dbo.ChatSessionOperators", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatSessions", "ChatProfileId", "dbo.ChatProfiles");
            DropIndex("dbo.ChatSessionOperators", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatSessionInTickets", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatMessages", new[] { "SessionId" });
            DropIndex("dbo.ChatConnections", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatSessions", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatForms", new[] { "SessionId" });
            DropIndex("dbo.ChatFormCustomValues", new[] { "ChatFormId" });
            DropPrimaryKey("dbo.ChatSessionInTickets");
            DropPrimaryKey("dbo.ChatConnections");
            DropPrimaryKey("dbo.ChatSessions");
            DropPrimaryKey("dbo.ChatForms");
            AlterColumn("dbo.ChatSessionInTickets", "ChatSessionId", c => c.Int(nullable: false));
            AlterColumn("dbo.ChatMessages", "SessionId", c => c.Int(nullable: false));
            AlterColumn("dbo.ChatConnections", "ChatSessionId", c => c.Int(nullable: false));
            DropColumn("dbo.ChatSessions", "Id");
            AddColumn("dbo.ChatSessions", "Id", c => c.Int(nullable: false, identity: true));
            AlterColumn("dbo.ChatForms", "SessionId", c => c.Int(nullable: false));
            AlterColumn("dbo.ChatFormCustomValues", "ChatFormId", c => c.Int(nullable: false));
            DropColumn("dbo.ChatSessions", "ChatProfileId");
            DropColumn("dbo.ChatSessions", "GuestId");
            DropTable("dbo.ChatSessionOperators");
            AddPrimaryKey("dbo.ChatSessionInTickets", new[] { "ChatSessionId", "TicketId" });
            AddPrimaryKey("dbo.ChatConnections", "ChatSessionId");
            AddPrimaryKey("dbo.ChatSessions", "Id");
            AddPrimaryKey("dbo.ChatForms", "Id");
            CreateIndex("dbo.ChatSessionInTickets", "ChatSessionId");
            CreateIndex("dbo.ChatMessages", "SessionId");
            CreateIndex("dbo.ChatConnections", "ChatSessionId");
            CreateIndex("dbo.ChatSessions", "Key", unique: true);
            CreateIndex("dbo.ChatForms", "SessionId");
            CreateIndex("dbo.ChatFormCustomValues", "ChatFormId");
            AddForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions", "Id");
            AddForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms", "Id", cascadeDelete: true);
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201708111726565_CorrectChat"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(CorrectChat));
    }
}
