namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class ServiceDataOptimalization : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ServiceDataOptimalization));

        string IMigrationMetadata.Id
        {
            get { return "201903271516515_ServiceDataOptimalization"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            RenameTable("dbo.ServiceDeputyManagers", "ServiceManagers");
            CreateTable(
                "dbo.ServiceTicketTypeParams",
                c => new
                    {
                        ServiceId = c.Int(nullable: false),
                        TicketType = c.Int(nullable: false),
                        EnableManagement = c.Boolean(nullable: false),
                        AllowAccessToOtherOperators = c.Boolean(nullable: false),
                        WfDisableTakeFromQueueAction = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.ServiceId, t.TicketType })
                .ForeignKey("dbo.Services", t => t.ServiceId)
                .Index(t => t.ServiceId);
            
            CreateTable(
                "dbo.ServiceTicketTypeSupportLineParams",
                c => new
                    {
                        ServiceId = c.Int(nullable: false),
                        TicketType = c.Int(nullable: false),
                        SupportLine = c.Int(nullable: false),
                        LimitedAccess = c.Boolean(nullable: false),
                        ReadOnlyAccessMode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ServiceId, t.TicketType, t.SupportLine })
                .ForeignKey("dbo.Services", t => t.ServiceId)
                .Index(t => t.ServiceId);
            
            Sql(@"INSERT INTO ServiceManagers (UserProviderKey, ServiceId, TicketType)
                    SELECT IncidentManager, Id, 2 FROM [Services] AS s
                    WHERE NOT EXISTS (SELECT * FROM ServiceManagers WHERE UserProviderKey = s.IncidentManager AND ServiceId = s.Id AND TicketType = 2)");
            Sql(@"INSERT INTO ServiceManagers (UserProviderKey, ServiceId, TicketType)
                    SELECT ServiceRequestManager, Id, 3 FROM [Services] AS s
                    WHERE NOT EXISTS (SELECT * FROM ServiceManagers WHERE UserProviderKey = s.ServiceRequestManager AND ServiceId = s.Id AND TicketType = 3)");
            Sql(@"INSERT INTO ServiceManagers (UserProviderKey, ServiceId, TicketType)
                    SELECT ProblemManager, Id, 4 FROM [Services] AS s
                    WHERE NOT EXISTS (SELECT * FROM ServiceManagers WHERE UserProviderKey = s.ProblemManager AND ServiceId = s.Id AND TicketType = 4)");
            Sql(@"INSERT INTO ServiceManagers (UserProviderKey, ServiceId, TicketType)
                    SELECT ChangeManager, Id, 5 FROM [Services] AS s
                    WHERE NOT EXISTS (SELECT * FROM ServiceManagers WHERE UserProviderKey = s.ChangeManager AND ServiceId = s.Id AND TicketType = 5)");

            Sql(@"INSERT INTO ServiceTicketTypeParams (ServiceId, TicketType, EnableManagement, AllowAccessToOtherOperators, WfDisableTakeFromQueueAction)
                    SELECT Id, 2, EnableIncidentManagement, AllowAccessToOtherOperatorsIncidents, WfDisableIncidentTakeFromQueueAction FROM [Services]");
            Sql(@"INSERT INTO ServiceTicketTypeParams (ServiceId, TicketType, EnableManagement, AllowAccessToOtherOperators, WfDisableTakeFromQueueAction)
                    SELECT Id, 3, EnableRequestFulfilment, AllowAccessToOtherOperatorsServiceRequests, WfDisableServiceRequestTakeFromQueueAction FROM [Services]");
            Sql(@"INSERT INTO ServiceTicketTypeParams (ServiceId, TicketType, EnableManagement, AllowAccessToOtherOperators, WfDisableTakeFromQueueAction)
                    SELECT Id, 4, EnableProblemManagement, AllowAccessToOtherOperatorsProblems, 0 FROM [Services]");
            Sql(@"INSERT INTO ServiceTicketTypeParams (ServiceId, TicketType, EnableManagement, AllowAccessToOtherOperators, WfDisableTakeFromQueueAction)
                    SELECT Id, 5, EnableChangeManagement, AllowAccessToOtherOperatorsChanges, WfDisableChangeTakeFromQueueAction FROM [Services]");
            
            Sql(@"INSERT INTO ServiceTicketTypeSupportLineParams (ServiceId, TicketType, SupportLine, LimitedAccess, ReadOnlyAccessMode)
                    SELECT Id, 2, 1, Incident1stLineSupportLimitedAccess, Incident1stLineSupportReadOnlyAccessMode FROM [Services]");
            Sql(@"INSERT INTO ServiceTicketTypeSupportLineParams (ServiceId, TicketType, SupportLine, LimitedAccess, ReadOnlyAccessMode)
                    SELECT Id, 2, 2, Incident2ndLineSupportLimitedAccess, 1 FROM [Services]");
            Sql(@"INSERT INTO ServiceTicketTypeSupportLineParams (ServiceId, TicketType, SupportLine, LimitedAccess, ReadOnlyAccessMode)
                    SELECT Id, 3, 1, ServiceRequest1stLineSupportLimitedAccess, ServiceRequest1stLineSupportReadOnlyAccessMode FROM [Services]");
            Sql(@"INSERT INTO ServiceTicketTypeSupportLineParams (ServiceId, TicketType, SupportLine, LimitedAccess, ReadOnlyAccessMode)
                    SELECT Id, 3, 2, ServiceRequest2ndLineSupportLimitedAccess, 1 FROM [Services]");
            Sql(@"INSERT INTO ServiceTicketTypeSupportLineParams (ServiceId, TicketType, SupportLine, LimitedAccess, ReadOnlyAccessMode)
                    SELECT Id, 4, 1, ProblemLimitedAccess, 1 FROM [Services]");
            Sql(@"INSERT INTO ServiceTicketTypeSupportLineParams (ServiceId, TicketType, SupportLine, LimitedAccess, ReadOnlyAccessMode)
                    SELECT Id, 5, 1, ChangeLimitedAccess, 1 FROM [Services]");
            
            Sql(@"INSERT INTO ServiceManagers (UserProviderKey, ServiceId, TicketType)
                    SELECT DISTINCT UserProviderKey, ServiceId, 1 FROM
                    [ServiceManagers] WHERE TicketType IN (2,3)");

            Sql(@"INSERT INTO ServiceTicketTypeParams (ServiceId, TicketType, EnableManagement, AllowAccessToOtherOperators, WfDisableTakeFromQueueAction)
                    SELECT Id, 1, 
	                    CASE WHEN EnableIncidentManagement = 1 OR EnableRequestFulfilment = 1 THEN 1 ELSE 0 END, 
	                    CASE WHEN AllowAccessToOtherOperatorsIncidents = 1 OR AllowAccessToOtherOperatorsServiceRequests = 1 THEN 1 ELSE 0 END, 
	                    CASE WHEN WfDisableIncidentTakeFromQueueAction = 1 AND WfDisableServiceRequestTakeFromQueueAction = 1 THEN 1 ELSE 0 END
                    FROM [Services]");

            Sql(@"INSERT INTO ServiceTicketTypeSupportLineParams (ServiceId, TicketType, SupportLine, LimitedAccess, ReadOnlyAccessMode)
                    SELECT Id, 1, 1,
                    CASE WHEN Incident1stLineSupportLimitedAccess = 1 AND ServiceRequest1stLineSupportLimitedAccess = 1 THEN 1 ELSE 0 END, 1
                    FROM [Services]");

            Sql(@"INSERT INTO ServiceOperators (UserProviderKey, ServiceId, SupportLine, TicketType, [ReadOnly])
                    SELECT DISTINCT UserProviderKey, ServiceId, 1, 1, 0
                    FROM ServiceOperators WHERE TicketType IN (2,3) AND SupportLine = 1 AND [ReadOnly] = 0");

            Sql(@"INSERT INTO ServiceOperatorGroups (ServiceId, OperatorGroupId, SupportLine, TicketType, [ReadOnly])
                    SELECT DISTINCT ServiceId, OperatorGroupId, 1, 1, 0
                    FROM ServiceOperatorGroups WHERE TicketType IN (2,3) AND SupportLine = 1 AND [ReadOnly] = 0");

            DropIndex("dbo.Services", new[] { "ServiceRequestManager" });
            DropIndex("dbo.Services", new[] { "IncidentManager" });
            DropIndex("dbo.Services", new[] { "ProblemManager" });
            DropIndex("dbo.Services", new[] { "ChangeManager" });
            DropColumn("dbo.Services", "Incident1stLineSupportLimitedAccess");
            DropColumn("dbo.Services", "Incident1stLineSupportReadOnlyAccessMode");
            DropColumn("dbo.Services", "Incident2ndLineSupportLimitedAccess");
            DropColumn("dbo.Services", "ServiceRequest1stLineSupportLimitedAccess");
            DropColumn("dbo.Services", "ServiceRequest1stLineSupportReadOnlyAccessMode");
            DropColumn("dbo.Services", "ServiceRequest2ndLineSupportLimitedAccess");
            DropColumn("dbo.Services", "ProblemLimitedAccess");
            DropColumn("dbo.Services", "ChangeLimitedAccess");
            DropColumn("dbo.Services", "ServiceRequestManager");
            DropColumn("dbo.Services", "IncidentManager");
            DropColumn("dbo.Services", "ProblemManager");
            DropColumn("dbo.Services", "ChangeManager");
            DropColumn("dbo.Services", "WfDisableIncidentTakeFromQueueAction");
            DropColumn("dbo.Services", "WfDisableServiceRequestTakeFromQueueAction");
            DropColumn("dbo.Services", "WfDisableChangeTakeFromQueueAction");
            DropColumn("dbo.Services", "AllowAccessToOtherOperatorsIncidents");
            DropColumn("dbo.Services", "AllowAccessToOtherOperatorsServiceRequests");
            DropColumn("dbo.Services", "AllowAccessToOtherOperatorsProblems");
            DropColumn("dbo.Services", "AllowAccessToOtherOperatorsChanges");
            DropColumn("dbo.Services", "EnableIncidentManagement");
            DropColumn("dbo.Services", "EnableRequestFulfilment");
            DropColumn("dbo.Services", "EnableProblemManagement");
            DropColumn("dbo.Services", "EnableChangeManagement");
        }
        
        public override void Down()
        {
            Sql(@"DELETE FROM ServiceOperators WHERE TicketType = 1");
            Sql(@"DELETE FROM ServiceOperatorGroups WHERE TicketType = 1");

            AddColumn("dbo.Services", "EnableChangeManagement", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "EnableProblemManagement", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "EnableRequestFulfilment", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "EnableIncidentManagement", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowAccessToOtherOperatorsChanges", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowAccessToOtherOperatorsProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowAccessToOtherOperatorsServiceRequests", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowAccessToOtherOperatorsIncidents", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "WfDisableChangeTakeFromQueueAction", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "WfDisableServiceRequestTakeFromQueueAction", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "WfDisableIncidentTakeFromQueueAction", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "ChangeManager", c => c.String(nullable: false, maxLength: 184));
            AddColumn("dbo.Services", "ProblemManager", c => c.String(nullable: false, maxLength: 184));
            AddColumn("dbo.Services", "IncidentManager", c => c.String(nullable: false, maxLength: 184));
            AddColumn("dbo.Services", "ServiceRequestManager", c => c.String(nullable: false, maxLength: 184));
            AddColumn("dbo.Services", "ChangeLimitedAccess", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "ProblemLimitedAccess", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "ServiceRequest2ndLineSupportLimitedAccess", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "ServiceRequest1stLineSupportReadOnlyAccessMode", c => c.Int(nullable: false));
            AddColumn("dbo.Services", "ServiceRequest1stLineSupportLimitedAccess", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "Incident2ndLineSupportLimitedAccess", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "Incident1stLineSupportReadOnlyAccessMode", c => c.Int(nullable: false));
            AddColumn("dbo.Services", "Incident1stLineSupportLimitedAccess", c => c.Boolean(nullable: false));

            DropForeignKey("dbo.ServiceTicketTypeSupportLineParams", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.ServiceTicketTypeParams", "ServiceId", "dbo.Services");
            DropIndex("dbo.ServiceTicketTypeSupportLineParams", new[] { "ServiceId" });
            DropIndex("dbo.ServiceTicketTypeParams", new[] { "ServiceId" });
            DropTable("dbo.ServiceTicketTypeSupportLineParams");
            DropTable("dbo.ServiceTicketTypeParams");
            CreateIndex("dbo.Services", "ChangeManager");
            CreateIndex("dbo.Services", "ProblemManager");
            CreateIndex("dbo.Services", "IncidentManager");
            CreateIndex("dbo.Services", "ServiceRequestManager");
            RenameTable("dbo.ServiceManagers", "ServiceDeputyManagers");
        }
    }
}
