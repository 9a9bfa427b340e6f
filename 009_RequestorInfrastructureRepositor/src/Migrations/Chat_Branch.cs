namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Chat_Branch : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.ChatProfiles",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Key = c.Guid(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        Title = c.String(maxLength: 256),
                        EngagementMessage = c.String(maxLength: 32),
                        OfflineIntroductionMessage = c.String(maxLength: 32),
                        OfflineSelectOperatorMessage = c.String(maxLength: 32),
                        OnlineCompletedFormStep_Message = c.String(maxLength: 32),
                        OnlineOperatorAcceptedMessage = c.String(maxLength: 32),
                        OnlineOperatorConnectingMessage = c.String(maxLength: 32),
                        OnlineOperatorSilentlyRejectedMessage = c.String(maxLength: 32),
                        OnlineOperatorWarner_Timeout = c.Int(nullable: false),
                        OnlineOperatorWarner_Repeat = c.Int(nullable: false),
                        Problem_MessageCompletion_Enabled = c.Boolean(nullable: false),
                        Problem_IdleUserForm_Enabled = c.Boolean(nullable: false),
                        Problem_ErrorMessage_Enabled = c.Boolean(nullable: false),
                        Problem_ErrorMessage_ShowDetail = c.Boolean(nullable: false),
                        Problem_ErrorMessage_ReconnectInterval = c.Int(),
                        Problem_ErrorMessage_ReconnectCounts = c.Int(),
                        Problem_ErrorMessage_SecondsStandBy = c.Int(nullable: false),
                        OfflineMessageSent = c.Binary(),
                        Progressive_Enabled = c.Boolean(nullable: false),
                        Progressive_DelayToStartSendMessage = c.Int(),
                        Progressive_DelayBetweenMessages = c.Int(),
                        Progressive_MaxMessages = c.Int(nullable: false),
                        CalendarId = c.Int(),
                        OfflineInsertLogicShowMessage_NameFieldEnabled = c.Boolean(nullable: false),
                        OfflineInsertLogicShowMessage_ConnectOption = c.Int(nullable: false),
                        OfflineInsertLogicShowMessage_CompleteFormMessage = c.String(maxLength: 32),
                        OfflineInsertLogicShowMessage_SuccesfullCompleteFormMessage = c.String(maxLength: 32),
                        OfflineInsertLogicReopenConnection = c.Boolean(nullable: false),
                        OnlineInsertLogicSendMessageConnectingOperator = c.Boolean(nullable: false),
                        OnlineInsertLogicSendMessageOperatorAcceptRejectChat = c.Boolean(nullable: false),
                        OnlineInsertLogicAskForm = c.Boolean(nullable: false),
                        OnlineInsertLogicAskOnceCompleted = c.Boolean(nullable: false),
                        OnlineNoOperatorBehaviour = c.Int(nullable: false),
                        OnlineMaxWait_Option = c.Int(nullable: false),
                        OnlineMaxWait_Days = c.Int(),
                        OnlineMaxWait_Hours = c.Int(),
                        OnlineOperatorBusy_Option = c.Int(nullable: false),
                        OnlineOperatorBusy_Timeout = c.Int(),
                        OnlineNoOperatorAvailable_Option = c.Int(nullable: false),
                        Problem_UserConnection_Timestamp = c.Int(),
                        Problem_ClosingUserClosingInMobileDevice_Timestamp = c.Int(),
                        Problem_ClosingUserClosingInMobileDevice_Message = c.String(maxLength: 50),
                        Problem_ClosingUserClosingInMobileDevice_AlertConditionsMayerBeProblems = c.String(maxLength: 256),
                        Problem_ClosingUserClosingAfterFirstOperatorMessage_Timestamp = c.Int(),
                        Problem_ClosingUserClosingAfterFirstOperatorMessage_Message = c.String(maxLength: 50),
                        Problem_ClosingUserClosingAfterFirstOperatorMessage_AlertConditionsMayerBeProblems = c.String(maxLength: 256),
                        Problem_ClosingFromOperator_Timestamp = c.Int(),
                        Problem_ClosingFromOperator_Message = c.String(maxLength: 50),
                        Problem_ClosingFromOperator_AlertConditionsMayerBeProblems = c.String(maxLength: 256),
                        Problem_MessageCompletion_Timestamp = c.Int(),
                        Problem_MessageCompletion_Message = c.String(maxLength: 50),
                        Problem_MessageCompletion_AlertConditionsMayerBeProblems = c.String(maxLength: 256),
                        Problem_IdleUserForm_Timestamp = c.Int(),
                        Problem_IdleUserForm_Message = c.String(maxLength: 50),
                        Problem_IdleUserForm_AlertConditionsMayerBeProblems = c.String(maxLength: 256),
                        Problem_ErrorMessage_Message = c.String(maxLength: 50),
                        Problem_ErrorMessage_AlertConditionsMayerBeProblems = c.String(maxLength: 256),
                        Problem_UserConnection_Message = c.String(maxLength: 50),
                        Problem_UserConnection_AlertConditionsMayBeProblems = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Calendars", t => t.CalendarId)
                .Index(t => t.Key, unique: true)
                .Index(t => t.CalendarId);
            
            CreateTable(
                "dbo.ChatProfileCustomFormFields",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileId = c.Int(nullable: false),
                        Order = c.Int(nullable: false),
                        Name = c.String(maxLength: 50),
                        Format = c.Int(nullable: false),
                        Required = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId, cascadeDelete: true)
                .Index(t => t.ChatProfileId);
            
            CreateTable(
                "dbo.ChatFormCustomValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileCustomFormFieldId = c.Int(nullable: false),
                        ChatFormId = c.Int(nullable: false),
                        Value = c.String(),
                        InvalidValue = c.Boolean(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatForms", t => t.ChatFormId, cascadeDelete: true)
                .ForeignKey("dbo.ChatProfileCustomFormFields", t => t.ChatProfileCustomFormFieldId, cascadeDelete: true)
                .Index(t => t.ChatProfileCustomFormFieldId)
                .Index(t => t.ChatFormId);
            
            CreateTable(
                "dbo.ChatForms",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileId = c.Int(),
                        SessionId = c.Int(nullable: false),
                        WhoFilledIn = c.String(maxLength: 50),
                        Email = c.String(maxLength: 256),
                        Phone = c.String(maxLength: 20),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId)
                .ForeignKey("dbo.ChatSessions", t => t.SessionId, cascadeDelete: true)
                .Index(t => t.ChatProfileId)
                .Index(t => t.SessionId);
            
            CreateTable(
                "dbo.ChatSessions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Key = c.String(nullable: false, maxLength: 184),
                        Count = c.Int(nullable: false),
                        Created = c.DateTime(nullable: false),
                        Modified = c.DateTime(),
                        Taken = c.DateTime(),
                        City = c.String(maxLength: 256),
                        Country = c.String(maxLength: 256),
                        IP = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Key, unique: true);
            
            CreateTable(
                "dbo.ChatConnections",
                c => new
                    {
                        ChatSessionId = c.Int(nullable: false),
                        LastActivity = c.String(maxLength: 45),
                        UserAgent = c.String(maxLength: 100),
                        Referer = c.String(maxLength: 100),
                        Browser = c.String(maxLength: 100),
                        Latitude = c.Double(),
                        Longitude = c.Double(),
                        PageTitle = c.String(maxLength: 100),
                        PageUrl = c.String(maxLength: 100),
                        OperatingSystem = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.ChatSessionId)
                .ForeignKey("dbo.ChatSessions", t => t.ChatSessionId)
                .Index(t => t.ChatSessionId);
            
            CreateTable(
                "dbo.ChatMessages",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        SessionId = c.Int(nullable: false),
                        Type = c.Int(nullable: false),
                        SenderName = c.String(),
                        Timestamp = c.DateTime(nullable: false),
                        HtmlContent = c.String(maxLength: 256),
                        TextContent = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatSessions", t => t.SessionId)
                .Index(t => t.SessionId);
            
            CreateTable(
                "dbo.ChatSessionInTickets",
                c => new
                    {
                        ChatSessionId = c.Int(nullable: false),
                        TicketId = c.Int(nullable: false),
                        UrlShared = c.String(maxLength: 184),
                        Created = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.ChatSessionId, t.TicketId })
                .ForeignKey("dbo.ChatSessions", t => t.ChatSessionId)
                .ForeignKey("dbo.Tickets", t => t.TicketId)
                .Index(t => t.ChatSessionId)
                .Index(t => t.TicketId);
            
            CreateTable(
                "dbo.ChatProfileAnswers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileId = c.Int(nullable: false),
                        ChatApplicationError = c.String(maxLength: 20),
                        ChatApplicationErrorInfo = c.String(unicode: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId)
                .Index(t => t.ChatProfileId);
            
            CreateTable(
                "dbo.ChatProfileAutomations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileId = c.Int(nullable: false),
                        Enabled = c.Boolean(nullable: false),
                        Name = c.String(maxLength: 256),
                        ChatAutomationScheduleType = c.Int(nullable: false),
                        ChatAutomationScheduleTime = c.Int(nullable: false),
                        Status = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId)
                .Index(t => t.ChatProfileId);
            
            CreateTable(
                "dbo.ChatProfileAutomationActions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileAutomationEventId = c.Int(nullable: false),
                        Enabled = c.Boolean(),
                        Type = c.Int(nullable: false),
                        Status = c.Int(nullable: false),
                        TypeStatus = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfileAutomations", t => t.ChatProfileAutomationEventId)
                .Index(t => t.ChatProfileAutomationEventId);
            
            CreateTable(
                "dbo.ChatProfileAutomationEventConditions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileAutomationEventId = c.Int(nullable: false),
                        ParentChatProfileAutomationEventConditionId = c.Int(),
                        Field = c.Int(nullable: false),
                        Operator = c.Int(nullable: false),
                        Negate = c.Boolean(nullable: false),
                        MinSeconds = c.Int(nullable: false),
                        MaxSeconds = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfileAutomations", t => t.ChatProfileAutomationEventId)
                .ForeignKey("dbo.ChatProfileAutomationEventConditions", t => t.ParentChatProfileAutomationEventConditionId)
                .Index(t => t.ChatProfileAutomationEventId)
                .Index(t => t.ParentChatProfileAutomationEventConditionId);
            
            CreateTable(
                "dbo.ChatProfileAutomationEventConditionValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileAutomationEventConditionId = c.Int(nullable: false),
                        ProductId = c.Int(),
                        Value = c.String(),
                        Date = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfileAutomationEventConditions", t => t.ChatProfileAutomationEventConditionId)
                .Index(t => t.ChatProfileAutomationEventConditionId);
            
            CreateTable(
                "dbo.ChatProfileOperators",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184),
                        ChatProfileId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.ChatProfileId })
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId)
                .Index(t => t.ChatProfileId);
            
            CreateTable(
                "dbo.ChatProfileTexts",
                c => new
                    {
                        ChatProfileId = c.Int(nullable: false),
                        Language = c.Int(nullable: false),
                        EngagementMessage = c.String(unicode: false),
                        OfflineIntroductionMessage = c.String(unicode: false),
                        OfflineSelectOperatorMessage = c.String(unicode: false),
                        OnlineCompletedFormStep_Message = c.String(unicode: false),
                        OnlineOperatorAcceptedMessage = c.String(unicode: false),
                        OnlineOperatorConnectingMessage = c.String(unicode: false),
                        OnlineOperatorSilentlyRejectedMessage = c.String(unicode: false),
                    })
                .PrimaryKey(t => new { t.ChatProfileId, t.Language })
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId)
                .Index(t => t.ChatProfileId);
            
            CreateTable(
                "dbo.ChatProfileUserAndEmails",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ChatProfileId = c.Int(nullable: false),
                        UserProviderKey = c.String(maxLength: 184),
                        Email = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId)
                .Index(t => t.ChatProfileId);
            
            CreateTable(
                "dbo.ChatProfileOperatorGroups",
                c => new
                    {
                        ChatProfile_Id = c.Int(nullable: false),
                        OperatorGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ChatProfile_Id, t.OperatorGroup_Id })
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfile_Id)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id)
                .Index(t => t.ChatProfile_Id)
                .Index(t => t.OperatorGroup_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ChatProfileOperatorGroups", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.ChatProfileOperatorGroups", "ChatProfile_Id", "dbo.ChatProfiles");
            DropForeignKey("dbo.ChatProfileUserAndEmails", "ChatProfileId", "dbo.ChatProfiles");
            DropForeignKey("dbo.ChatProfileTexts", "ChatProfileId", "dbo.ChatProfiles");
            DropForeignKey("dbo.ChatProfileOperators", "ChatProfileId", "dbo.ChatProfiles");
            DropForeignKey("dbo.ChatProfileAutomationEventConditionValues", "ChatProfileAutomationEventConditionId", "dbo.ChatProfileAutomationEventConditions");
            DropForeignKey("dbo.ChatProfileAutomationEventConditions", "ParentChatProfileAutomationEventConditionId", "dbo.ChatProfileAutomationEventConditions");
            DropForeignKey("dbo.ChatProfileAutomationEventConditions", "ChatProfileAutomationEventId", "dbo.ChatProfileAutomations");
            DropForeignKey("dbo.ChatProfileAutomationActions", "ChatProfileAutomationEventId", "dbo.ChatProfileAutomations");
            DropForeignKey("dbo.ChatProfileAutomations", "ChatProfileId", "dbo.ChatProfiles");
            DropForeignKey("dbo.ChatProfileAnswers", "ChatProfileId", "dbo.ChatProfiles");
            DropForeignKey("dbo.ChatProfileCustomFormFields", "ChatProfileId", "dbo.ChatProfiles");
            DropForeignKey("dbo.ChatFormCustomValues", "ChatProfileCustomFormFieldId", "dbo.ChatProfileCustomFormFields");
            DropForeignKey("dbo.ChatFormCustomValues", "ChatFormId", "dbo.ChatForms");
            DropForeignKey("dbo.ChatForms", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatSessionInTickets", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.ChatSessionInTickets", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatConnections", "ChatSessionId", "dbo.ChatSessions");
            DropForeignKey("dbo.ChatForms", "ChatProfileId", "dbo.ChatProfiles");
            DropForeignKey("dbo.ChatProfiles", "CalendarId", "dbo.Calendars");
            DropIndex("dbo.ChatProfileOperatorGroups", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.ChatProfileOperatorGroups", new[] { "ChatProfile_Id" });
            DropIndex("dbo.ChatProfileUserAndEmails", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatProfileTexts", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatProfileOperators", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatProfileAutomationEventConditionValues", new[] { "ChatProfileAutomationEventConditionId" });
            DropIndex("dbo.ChatProfileAutomationEventConditions", new[] { "ParentChatProfileAutomationEventConditionId" });
            DropIndex("dbo.ChatProfileAutomationEventConditions", new[] { "ChatProfileAutomationEventId" });
            DropIndex("dbo.ChatProfileAutomationActions", new[] { "ChatProfileAutomationEventId" });
            DropIndex("dbo.ChatProfileAutomations", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatProfileAnswers", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatSessionInTickets", new[] { "TicketId" });
            DropIndex("dbo.ChatSessionInTickets", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatMessages", new[] { "SessionId" });
            DropIndex("dbo.ChatConnections", new[] { "ChatSessionId" });
            DropIndex("dbo.ChatSessions", new[] { "Key" });
            DropIndex("dbo.ChatForms", new[] { "SessionId" });
            DropIndex("dbo.ChatForms", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatFormCustomValues", new[] { "ChatFormId" });
            DropIndex("dbo.ChatFormCustomValues", new[] { "ChatProfileCustomFormFieldId" });
            DropIndex("dbo.ChatProfileCustomFormFields", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatProfiles", new[] { "CalendarId" });
            DropIndex("dbo.ChatProfiles", new[] { "Key" });
            DropTable("dbo.ChatProfileOperatorGroups");
            DropTable("dbo.ChatProfileUserAndEmails");
            DropTable("dbo.ChatProfileTexts");
            DropTable("dbo.ChatProfileOperators");
            DropTable("dbo.ChatProfileAutomationEventConditionValues");
            DropTable("dbo.ChatProfileAutomationEventConditions");
            DropTable("dbo.ChatProfileAutomationActions");
            DropTable("dbo.ChatProfileAutomations");
            DropTable("dbo.ChatProfileAnswers");
            DropTable("dbo.ChatSessionInTickets");
            DropTable("dbo.ChatMessages");
            DropTable("dbo.ChatConnections");
            DropTable("dbo.ChatSessions");
            DropTable("dbo.ChatForms");
            DropTable("dbo.ChatFormCustomValues");
            DropTable("dbo.ChatProfileCustomFormFields");
            DropTable("dbo.ChatProfiles");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201707180627365_Chat_Branch"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return ((global::System.Resources.ResourceManager)Resources).GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Chat_Branch));
    }
}
