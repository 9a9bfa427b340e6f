namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using Requestor.Domain.Enumerations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AutomaticTicketAssignment : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            DropForeignKey("dbo.AutomationEventConditionValues", "AutomationEventConditionId", "dbo.AutomationEventConditions");
            DropForeignKey("dbo.AutomationEventConditions", "ParentAutomationEventConditionId", "dbo.AutomationEventConditions");
            DropForeignKey("dbo.AutomationEventConditions", "PriorityId", "dbo.Priorities");
            DropIndex("dbo.AutomationEventConditions", new[] { "ParentAutomationEventConditionId" });
            DropIndex("dbo.AutomationEventConditionValues", new[] { "AutomationEventConditionId" });
            DropIndex("dbo.AutomationEventConditions", new[] { "PriorityId" });
            DropPrimaryKey("dbo.AutomationEventConditions");
            CreateTable(
                "dbo.AutomaticTicketAssignments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Priority = c.Int(nullable: false),
                        Stop = c.Boolean(nullable: false),
                        Name = c.String(nullable: false, maxLength: 256),
                        Index = c.Int(nullable: false),
                        OperatorGroupBehavior = c.Int(),
                        AssigneeID = c.Int(nullable: false),
                        AssigneeIsTeam = c.Boolean(nullable: false),
                        ShuffleEvenly = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            CreateTable(
                "dbo.AutomaticTicketAssignmentUserAvailabilities",
                c => new
                    {
                        UserId = c.String(nullable: false, maxLength: 184, unicode: false),
                        AutomaticTicketAssignmentId = c.Int(nullable: false),
                        IsAvailable = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserId, t.AutomaticTicketAssignmentId })
                .ForeignKey("dbo.AutomaticTicketAssignments", t => t.AutomaticTicketAssignmentId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId)
                .Index(t => t.AutomaticTicketAssignmentId);
            
            CreateTable(
                "dbo.UsersSkills",
                c => new
                    {
                        SkillId = c.Int(nullable: false),
                        UserId = c.String(nullable: false, maxLength: 184, unicode: false),
                        Level = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SkillId, t.UserId })
                .ForeignKey("dbo.Skills", t => t.SkillId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .Index(t => t.SkillId)
                .Index(t => t.UserId);
            
            CreateTable(
                "dbo.Skills",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CompanyID = c.Int(nullable: false),
                        Name = c.String(maxLength: 256),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.TicketConditions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ParentTicketConditionId = c.Int(),
                        Index = c.Int(nullable: false),
                        IsAND = c.Boolean(nullable: false),
                        CustomFormFieldId = c.Int(),
                        PriorityId = c.Int(),
                        ConditionOperator = c.Int(nullable: false),
                        ConditionField = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomFormFields", t => t.CustomFormFieldId)
                .ForeignKey("dbo.Priorities", t => t.PriorityId)
                .Index(t => t.ParentTicketConditionId)
                .Index(t => t.CustomFormFieldId)
                .Index(t => t.PriorityId);
            
            CreateTable(
                "dbo.TicketConditionValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TicketConditionId = c.Int(nullable: false),
                        ValueInt = c.Int(),
                        ValueString = c.String(),
                        ValueDateTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TicketConditions", t => t.TicketConditionId, cascadeDelete: true)
                .Index(t => t.TicketConditionId);
            
            CreateTable(
                "dbo.TicketUserMessageEmailAddresses",
                c => new
                    {
                        TicketUserMessageId = c.Int(nullable: false),
                        Type = c.Int(nullable: false),
                        Index = c.Int(nullable: false),
                        EmailAddress = c.String(nullable: false, maxLength: 254),
                        EmailFriendlyName = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => new { t.TicketUserMessageId, t.Type, t.Index })
                .ForeignKey("dbo.TicketMessages", t => t.TicketUserMessageId, cascadeDelete: true)
                .Index(t => t.TicketUserMessageId);
            
            CreateTable(
                "dbo.UserAutomaticTicketAssignments",
                c => new
                    {
                        User_Id = c.String(nullable: false, maxLength: 184, unicode: false),
                        AutomaticTicketAssignment_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.User_Id, t.AutomaticTicketAssignment_Id })
                .ForeignKey("dbo.AspNetUsers", t => t.User_Id, cascadeDelete: true)
                .ForeignKey("dbo.AutomaticTicketAssignments", t => t.AutomaticTicketAssignment_Id, cascadeDelete: true)
                .Index(t => t.User_Id)
                .Index(t => t.AutomaticTicketAssignment_Id);
            
            CreateTable(
                "dbo.SkillAutomaticTicketAssignments",
                c => new
                    {
                        Skill_Id = c.Int(nullable: false),
                        AutomaticTicketAssignment_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Skill_Id, t.AutomaticTicketAssignment_Id })
                .ForeignKey("dbo.Skills", t => t.Skill_Id, cascadeDelete: true)
                .ForeignKey("dbo.AutomaticTicketAssignments", t => t.AutomaticTicketAssignment_Id, cascadeDelete: true)
                .Index(t => t.Skill_Id)
                .Index(t => t.AutomaticTicketAssignment_Id);
            
            CreateTable(
                "dbo.ServiceAutomaticTicketAssignments",
                c => new
                    {
                        Service_Id = c.Int(nullable: false),
                        AutomaticTicketAssignment_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Service_Id, t.AutomaticTicketAssignment_Id })
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .ForeignKey("dbo.AutomaticTicketAssignments", t => t.AutomaticTicketAssignment_Id, cascadeDelete: true)
                .Index(t => t.Service_Id)
                .Index(t => t.AutomaticTicketAssignment_Id);
            
            CreateTable(
                "dbo.AutomaticTicketAssignmentOperatorGroups",
                c => new
                    {
                        AutomaticTicketAssignment_Id = c.Int(nullable: false),
                        OperatorGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutomaticTicketAssignment_Id, t.OperatorGroup_Id })
                .ForeignKey("dbo.AutomaticTicketAssignments", t => t.AutomaticTicketAssignment_Id, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .Index(t => t.AutomaticTicketAssignment_Id)
                .Index(t => t.OperatorGroup_Id);
            
            CreateTable(
                "dbo.AutomaticTicketAssignmentConditions",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        AutomaticTicketAssignmentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TicketConditions", t => t.Id)
                .ForeignKey("dbo.AutomaticTicketAssignments", t => t.AutomaticTicketAssignmentId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.AutomaticTicketAssignmentId);
            
            Sql("SET IDENTITY_INSERT dbo.TicketConditions ON");
            Sql(@"
                INSERT INTO dbo.TicketConditions (Id,ParentTicketConditionId,[Index],IsAND,PriorityId,ConditionOperator,ConditionField)
                SELECT Id,ParentAutomationEventConditionId,[Index],IsAND,PriorityId,ConditionOperator,ConditionField FROM dbo.AutomationEventConditions
            ");
            Sql("SET IDENTITY_INSERT dbo.TicketConditions OFF");

            Sql(@"
                INSERT INTO dbo.TicketConditionValues (TicketConditionId,ValueInt, ValueString, ValueDateTime)
                SELECT AutomationEventConditionId,ValueInt, ValueString, ValueDateTime FROM dbo.AutomationEventConditionValues
            ");


            AddColumn("dbo.TicketMessages", "DeliveredEmailFromFriendlyName", c => c.String(maxLength: 256));
            Sql("UPDATE dbo.TicketMessages SET DeliveredEmailFrom = LEFT(DeliveredEmailFrom, 254)");
            AlterColumn("dbo.TicketMessages", "DeliveredEmailFrom", c => c.String(maxLength: 254));
            DropColumn("dbo.AutomationEventConditions", "ParentAutomationEventConditionId");
            DropColumn("dbo.AutomationEventConditions", "PriorityId");
            DropColumn("dbo.AutomationEventConditions", "Index");
            DropColumn("dbo.AutomationEventConditions", "IsAND");
            DropColumn("dbo.AutomationEventConditions", "ConditionOperator");
            DropColumn("dbo.AutomationEventConditions", "ConditionField");

            DropForeignKey("dbo.AutomationEventConditions", "AutomationEventId", "dbo.AutomationEvents");
            RenameTable("dbo.AutomationEventConditions", "AutomationEventConditionsTemp");

            CreateTable(
                "dbo.AutomationEventConditions",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        AutomationEventId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TicketConditions", t => t.Id)
                .ForeignKey("dbo.AutomationEvents", t => t.AutomationEventId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.AutomationEventId);

            Sql(@"
                INSERT INTO dbo.AutomationEventConditions (Id, AutomationEventId)
                SELECT Id, AutomationEventId FROM dbo.AutomationEventConditionsTemp
            ");

            DropTable("dbo.AutomationEventConditionsTemp");

            Sql("UPDATE dbo.TicketMessages SET DeliveredEmailFrom = LEFT(DeliveredEmailFrom, 254)");
            AlterColumn("dbo.TicketMessages", "DeliveredEmailFrom", c => c.String(maxLength: 254));

            #region Create SplitString function
            Sql(@"
                CREATE FUNCTION [dbo].[SplitString]
                (@List nvarchar(max), @Delimiter Char(1))
                RETURNS @Items Table (SplittedString nvarchar(256), Position_ID int identity(1,1))
                AS
                BEGIN
	                Declare @Item nvarchar(256), @Pos Int
	                While CHARINDEX(@Delimiter,@List,0) > 0 
	                Begin
		                insert into @Items (SplittedString) values(SUBSTRING(@List,0,CHARINDEX(@Delimiter,@List,0)))
		                set @List = SUBSTRING(@List,CHARINDEX(@Delimiter,@List,0)+1,len(@List)-CHARINDEX(@Delimiter,@List,0)+1)
	                End
	                if len(@List) > 0
	                insert into @Items (SplittedString) values(@List);
	                Return
                END");
            #endregion

            #region fill TicketUserMessageEmailAddresses

            /* MESSAGE User */

            Sql(@"
                INSERT INTO TicketUserMessageEmailAddresses(TicketUserMessageId, [Type], [Index], EmailAddress)
                SELECT Id AS TicketUserMessageId, " + (int)Requestor.Domain.Model.Enumerations.EmailAddressRecipientTypeEnum.To + @" AS [Type], [Index], EmailAddress FROM
                (
	                SELECT Id, LEFT(RTRIM(LTRIM(f.SplittedString)), 254) AS EmailAddress, f.Position_ID - 1 AS [Index]
	                FROM TicketMessages
	                cross apply [dbo].[SplitString] (DeliveredEmailTo,',') as f --function
	                WHERE Discriminator = 'TicketUserMessage' AND DeliveredEmailTo IS NOT NULL AND RTRIM(DeliveredEmailTo) <> ''
                ) AS splitted
                WHERE RTRIM(EmailAddress) <> ''");

            Sql(@"
                INSERT INTO TicketUserMessageEmailAddresses(TicketUserMessageId, [Type], [Index], EmailAddress)
                SELECT Id AS TicketUserMessageId, " + (int)Requestor.Domain.Model.Enumerations.EmailAddressRecipientTypeEnum.Cc + @" AS [Type], [Index], EmailAddress FROM
                (
	                SELECT Id, LEFT(RTRIM(LTRIM(f.SplittedString)), 254) AS EmailAddress, f.Position_ID - 1 AS [Index]
	                FROM TicketMessages
	                cross apply [dbo].[SplitString] (DeliveredEmailCc,',') as f --function
	                WHERE Discriminator = 'TicketUserMessage' AND DeliveredEmailCc IS NOT NULL AND RTRIM(DeliveredEmailCc) <> ''
                ) AS splitted
                WHERE RTRIM(EmailAddress) <> ''");

            Sql(@"
                INSERT INTO TicketUserMessageEmailAddresses(TicketUserMessageId, [Type], [Index], EmailAddress)
                SELECT Id AS TicketUserMessageId, " + (int)Requestor.Domain.Model.Enumerations.EmailAddressRecipientTypeEnum.Bcc + @" AS [Type], [Index], EmailAddress FROM
                (
	                SELECT Id, LEFT(RTRIM(LTRIM(f.SplittedString)), 254) AS EmailAddress, f.Position_ID - 1 AS [Index]
	                FROM TicketMessages
	                cross apply [dbo].[SplitString] (DeliveredEmailBcc,',') as f --function
	                WHERE Discriminator = 'TicketUserMessage' AND DeliveredEmailBcc IS NOT NULL AND RTRIM(DeliveredEmailBcc) <> ''
                ) AS splitted
                WHERE RTRIM(EmailAddress) <> ''");

            Sql(@"
                INSERT INTO TicketUserMessageEmailAddresses(TicketUserMessageId, [Type], [Index], EmailAddress)
                SELECT Id AS TicketUserMessageId, " + (int)Requestor.Domain.Model.Enumerations.EmailAddressRecipientTypeEnum.ReplyTo + @" AS [Type], [Index], EmailAddress FROM
                (
	                SELECT Id, LEFT(RTRIM(LTRIM(f.SplittedString)), 254) AS EmailAddress, f.Position_ID - 1 AS [Index]
	                FROM TicketMessages
	                cross apply [dbo].[SplitString] (DeliveredEmailReplyTo,',') as f --function
	                WHERE Discriminator = 'TicketUserMessage' AND DeliveredEmailReplyTo IS NOT NULL AND RTRIM(DeliveredEmailReplyTo) <> ''
                ) AS splitted
                WHERE RTRIM(EmailAddress) <> ''");

            #endregion

            DropColumn("dbo.TicketMessages", "DeliveredEmailTo");
            DropColumn("dbo.TicketMessages", "DeliveredEmailReplyTo");
            DropColumn("dbo.TicketMessages", "DeliveredEmailCc");
            DropColumn("dbo.TicketMessages", "DeliveredEmailBcc");

            DropTable("dbo.AutomationEventConditionValues");

            AddColumn("dbo.TicketConditions", "CustomerFieldId", c => c.Int());
            CreateIndex("dbo.TicketConditions", "CustomerFieldId");
            AddForeignKey("dbo.TicketConditions", "CustomerFieldId", "dbo.CustomerFields", "Id");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.AutomationEventConditionValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AutomationEventConditionId = c.Int(nullable: false),
                        ValueInt = c.Int(),
                        ValueString = c.String(),
                        ValueDateTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.TicketMessages", "DeliveredEmailBcc", c => c.String());
            AddColumn("dbo.TicketMessages", "DeliveredEmailCc", c => c.String());
            AddColumn("dbo.TicketMessages", "DeliveredEmailReplyTo", c => c.String());
            AddColumn("dbo.TicketMessages", "DeliveredEmailTo", c => c.String());
            AddColumn("dbo.AutomationEventConditions", "ConditionField", c => c.Int(nullable: false));
            AddColumn("dbo.AutomationEventConditions", "ConditionOperator", c => c.Int(nullable: false));
            AddColumn("dbo.AutomationEventConditions", "PriorityId", c => c.Int());
            AddColumn("dbo.AutomationEventConditions", "IsAND", c => c.Boolean(nullable: false));
            AddColumn("dbo.AutomationEventConditions", "Index", c => c.Int(nullable: false));
            AddColumn("dbo.AutomationEventConditions", "ParentAutomationEventConditionId", c => c.Int());
            DropForeignKey("dbo.AutomationEventConditions", "Id", "dbo.TicketConditions");
            DropForeignKey("dbo.AutomaticTicketAssignmentConditions", "AutomaticTicketAssignmentId", "dbo.AutomaticTicketAssignments");
            DropForeignKey("dbo.AutomaticTicketAssignmentConditions", "Id", "dbo.TicketConditions");
            DropForeignKey("dbo.AutomaticTicketAssignmentOperatorGroups", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.AutomaticTicketAssignmentOperatorGroups", "AutomaticTicketAssignment_Id", "dbo.AutomaticTicketAssignments");
            DropForeignKey("dbo.TicketConditionValues", "TicketConditionId", "dbo.TicketConditions");
            DropForeignKey("dbo.TicketUserMessageEmailAddresses", "TicketUserMessageId", "dbo.TicketMessages");
            DropForeignKey("dbo.ServiceAutomaticTicketAssignments", "AutomaticTicketAssignment_Id", "dbo.AutomaticTicketAssignments");
            DropForeignKey("dbo.ServiceAutomaticTicketAssignments", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.TicketConditions", "CustomFormFieldId", "dbo.CustomFormFields");
            DropForeignKey("dbo.TicketConditions", "CustomerFieldId", "dbo.CustomerFields");
            DropForeignKey("dbo.AutomaticTicketAssignmentUserAvailabilities", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.UsersSkills", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.UsersSkills", "SkillId", "dbo.Skills");
            DropForeignKey("dbo.SkillAutomaticTicketAssignments", "AutomaticTicketAssignment_Id", "dbo.AutomaticTicketAssignments");
            DropForeignKey("dbo.SkillAutomaticTicketAssignments", "Skill_Id", "dbo.Skills");
            DropForeignKey("dbo.UserAutomaticTicketAssignments", "AutomaticTicketAssignment_Id", "dbo.AutomaticTicketAssignments");
            DropForeignKey("dbo.UserAutomaticTicketAssignments", "User_Id", "dbo.AspNetUsers");
            DropForeignKey("dbo.AutomaticTicketAssignmentUserAvailabilities", "AutomaticTicketAssignmentId", "dbo.AutomaticTicketAssignments");
            DropIndex("dbo.AutomationEventConditions", new[] { "Id" });
            DropIndex("dbo.AutomaticTicketAssignmentConditions", new[] { "AutomaticTicketAssignmentId" });
            DropIndex("dbo.AutomaticTicketAssignmentConditions", new[] { "Id" });
            DropIndex("dbo.AutomaticTicketAssignmentOperatorGroups", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.AutomaticTicketAssignmentOperatorGroups", new[] { "AutomaticTicketAssignment_Id" });
            DropIndex("dbo.ServiceAutomaticTicketAssignments", new[] { "AutomaticTicketAssignment_Id" });
            DropIndex("dbo.ServiceAutomaticTicketAssignments", new[] { "Service_Id" });
            DropIndex("dbo.SkillAutomaticTicketAssignments", new[] { "AutomaticTicketAssignment_Id" });
            DropIndex("dbo.SkillAutomaticTicketAssignments", new[] { "Skill_Id" });
            DropIndex("dbo.UserAutomaticTicketAssignments", new[] { "AutomaticTicketAssignment_Id" });
            DropIndex("dbo.UserAutomaticTicketAssignments", new[] { "User_Id" });
            DropIndex("dbo.TicketConditionValues", new[] { "TicketConditionId" });
            DropIndex("dbo.TicketUserMessageEmailAddresses", new[] { "TicketUserMessageId" });
            DropIndex("dbo.TicketConditions", new[] { "PriorityId" });
            DropIndex("dbo.TicketConditions", new[] { "CustomerFieldId" });
            DropIndex("dbo.TicketConditions", new[] { "CustomFormFieldId" });
            DropIndex("dbo.TicketConditions", new[] { "ParentTicketConditionId" });
            DropIndex("dbo.UsersSkills", new[] { "UserId" });
            DropIndex("dbo.UsersSkills", new[] { "SkillId" });
            DropIndex("dbo.AutomaticTicketAssignmentUserAvailabilities", new[] { "AutomaticTicketAssignmentId" });
            DropIndex("dbo.AutomaticTicketAssignmentUserAvailabilities", new[] { "UserId" });
            DropPrimaryKey("dbo.AutomationEventConditions");
            AlterColumn("dbo.TicketMessages", "DeliveredEmailFrom", c => c.String());
            AlterColumn("dbo.AutomationEventConditions", "Id", c => c.Int(nullable: false, identity: true));
            DropColumn("dbo.TicketMessages", "DeliveredEmailFromFriendlyName");
            DropTable("dbo.AutomaticTicketAssignmentConditions");
            DropTable("dbo.AutomaticTicketAssignmentOperatorGroups");
            DropTable("dbo.ServiceAutomaticTicketAssignments");
            DropTable("dbo.SkillAutomaticTicketAssignments");
            DropTable("dbo.UserAutomaticTicketAssignments");
            DropTable("dbo.TicketConditionValues");
            DropTable("dbo.TicketUserMessageEmailAddresses");
            RenameColumn(table: "dbo.TicketConditions", name: "ParentTicketConditionId", newName: "ParentAutomationEventConditionId");
            DropTable("dbo.TicketConditions");
            DropTable("dbo.Skills");
            DropTable("dbo.UsersSkills");
            DropTable("dbo.AutomaticTicketAssignmentUserAvailabilities");
            DropTable("dbo.AutomaticTicketAssignments");
            AddPrimaryKey("dbo.AutomationEventConditions", "Id");
            CreateIndex("dbo.AutomationEventConditionValues", "AutomationEventConditionId");
            CreateIndex("dbo.AutomationEventConditions", "PriorityId");
            CreateIndex("dbo.AutomationEventConditions", "ParentAutomationEventConditionId");
            AddForeignKey("dbo.AutomationEventConditions", "ParentAutomationEventConditionId", "dbo.AutomationEventConditions", "Id");
            AddForeignKey("dbo.AutomationEventConditionValues", "AutomationEventConditionId", "dbo.AutomationEventConditions", "Id", cascadeDelete: true);
        }

        #region Migration Resource
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201710020934503_AutomaticTicketAssignment"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(AutomaticTicketAssignment));

        #endregion
    }
}
