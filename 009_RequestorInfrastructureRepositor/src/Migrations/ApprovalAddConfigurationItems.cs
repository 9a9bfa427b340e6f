namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ApprovalAddConfigurationItems : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ApprovalAddConfigurationItems));
        
        string IMigrationMetadata.Id
        {
            get { return "201510230916359_ApprovalAddConfigurationItems"; }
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
            RenameTable(name: "dbo.ApprovalItemApprovingCustomers", newName: "CustomerApprovalItemApprovings");
            RenameTable(name: "dbo.FolderInternalGroups", newName: "InternalGroupFolders");
            RenameTable(name: "dbo.InternalNotificationOperatorGroups", newName: "OperatorGroupInternalNotifications");
            RenameTable(name: "dbo.ConfigurationItemTickets", newName: "TicketConfigurationItems");
            RenameTable(name: "dbo.ApprovalItemApprovingWorkPositions", newName: "ApprovalItemApprovingCompanyOrganizationNodes");
            RenameColumn(table: "dbo.ApprovalItemApprovingCompanyOrganizationNodes", name: "WorkPositionId", newName: "CompanyOrganizationNodeId");
            RenameIndex(table: "dbo.ApprovalItemApprovingCompanyOrganizationNodes", name: "IX_WorkPositionId", newName: "IX_CompanyOrganizationNodeId");
            DropPrimaryKey("dbo.CustomerApprovalItemApprovings");
            DropPrimaryKey("dbo.InternalGroupFolders");
            DropPrimaryKey("dbo.OperatorGroupInternalNotifications");
            DropPrimaryKey("dbo.TicketConfigurationItems");
            CreateTable(
                "dbo.ApprovalItemApprovingObjects",
                c => new
                    {
                        ApprovalItemApprovingId = c.Int(nullable: false),
                        Index = c.Int(nullable: false),
                        CompanyOrganizationNodeId = c.Int(),
                        ProgramId = c.Int(),
                    })
                .PrimaryKey(t => new { t.ApprovalItemApprovingId, t.Index })
                .ForeignKey("dbo.ApprovalItems", t => t.ApprovalItemApprovingId, cascadeDelete: true)
                .ForeignKey("dbo.CompanyOrganizationNodes", t => t.CompanyOrganizationNodeId)
                .Index(t => t.ApprovalItemApprovingId)
                .Index(t => t.CompanyOrganizationNodeId);
            
            AddColumn("dbo.Approvals", "ConfigurationItemId", c => c.Int());
            AddPrimaryKey("dbo.CustomerApprovalItemApprovings", new[] { "Customer_Id", "ApprovalItemApproving_Id" });
            AddPrimaryKey("dbo.InternalGroupFolders", new[] { "InternalGroup_Id", "Folder_Id" });
            AddPrimaryKey("dbo.OperatorGroupInternalNotifications", new[] { "OperatorGroup_Id", "InternalNotification_Id" });
            AddPrimaryKey("dbo.TicketConfigurationItems", new[] { "Ticket_Id", "ConfigurationItem_Id" });
            CreateIndex("dbo.Approvals", "ConfigurationItemId");
            AddForeignKey("dbo.Approvals", "ConfigurationItemId", "dbo.ConfigurationItems", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ApprovalItemApprovingObjects", "CompanyOrganizationNodeId", "dbo.CompanyOrganizationNodes");
            DropForeignKey("dbo.ApprovalItemApprovingObjects", "ApprovalItemApprovingId", "dbo.ApprovalItems");
            DropForeignKey("dbo.Approvals", "ConfigurationItemId", "dbo.ConfigurationItems");
            DropIndex("dbo.Approvals", new[] { "ConfigurationItemId" });
            DropIndex("dbo.ApprovalItemApprovingObjects", new[] { "CompanyOrganizationNodeId" });
            DropIndex("dbo.ApprovalItemApprovingObjects", new[] { "ApprovalItemApprovingId" });
            DropPrimaryKey("dbo.TicketConfigurationItems");
            DropPrimaryKey("dbo.OperatorGroupInternalNotifications");
            DropPrimaryKey("dbo.InternalGroupFolders");
            DropPrimaryKey("dbo.CustomerApprovalItemApprovings");
            DropColumn("dbo.Approvals", "ConfigurationItemId");
            DropTable("dbo.ApprovalItemApprovingObjects");
            AddPrimaryKey("dbo.TicketConfigurationItems", new[] { "ConfigurationItem_Id", "Ticket_Id" });
            AddPrimaryKey("dbo.OperatorGroupInternalNotifications", new[] { "InternalNotification_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.InternalGroupFolders", new[] { "Folder_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.CustomerApprovalItemApprovings", new[] { "ApprovalItemApproving_Id", "Customer_Id" });
            RenameIndex(table: "dbo.ApprovalItemApprovingCompanyOrganizationNodes", name: "IX_CompanyOrganizationNodeId", newName: "IX_WorkPositionId");
            RenameColumn(table: "dbo.ApprovalItemApprovingCompanyOrganizationNodes", name: "CompanyOrganizationNodeId", newName: "WorkPositionId");
            RenameTable(name: "dbo.ApprovalItemApprovingCompanyOrganizationNodes", newName: "ApprovalItemApprovingWorkPositions");
            RenameTable(name: "dbo.TicketConfigurationItems", newName: "ConfigurationItemTickets");
            RenameTable(name: "dbo.OperatorGroupInternalNotifications", newName: "InternalNotificationOperatorGroups");
            RenameTable(name: "dbo.InternalGroupFolders", newName: "FolderInternalGroups");
            RenameTable(name: "dbo.CustomerApprovalItemApprovings", newName: "ApprovalItemApprovingCustomers");
        }
    }
}
