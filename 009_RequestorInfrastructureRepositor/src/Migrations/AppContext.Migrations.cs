using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Transactions;
using Requestor.Domain.Model;
using Requestor.Domain.Enumerations;
using Microsoft.AspNet.Identity.EntityFramework;

using System.Data.Entity.Infrastructure.Annotations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class TicketAttributesUpdates : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(TicketAttributesUpdates));
        
        public override void Up()
        {
            this.DropPrimaryKey("dbo.TicketStateDurations");
            this.RenameColumn(table: "dbo.TicketStateDurations", name: "TicketStateValue", newName: "TicketState");
            this.AddPrimaryKey("dbo.TicketStateDurations", new[] { "TicketId", "TicketState" });
            this.RenameColumn(table: "dbo.Tickets", name: "Source", newName: "TicketSource");
            this.DropColumn("dbo.Tickets", "TicketTypeValue");
            this.DropColumn("dbo.Tickets", "TicketSourceValue");
            this.DropColumn("dbo.Tickets", "TicketStateValue");
        }
        
        public override void Down()
        {
            this.DropPrimaryKey("dbo.TicketStateDurations");
            this.RenameColumn(table: "dbo.TicketStateDurations", name: "TicketState", newName: "TicketStateValue");
            this.AddPrimaryKey("dbo.TicketStateDurations", new[] { "TicketId", "TicketStateValue" });
            this.RenameColumn(table: "dbo.Tickets", name: "TicketSource", newName: "Source");
            this.AddColumn("dbo.Tickets", "TicketStateValue", c => c.Int(nullable: false));
            this.AddColumn("dbo.Tickets", "TicketSourceValue", c => c.Int(nullable: false));
            this.AddColumn("dbo.Tickets", "TicketTypeValue", c => c.Int(nullable: false));
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201407150828422_TicketAttributesUpdates"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return ((global::System.Resources.ResourceManager)Resources).GetString("Target"); }
        }
    }
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class TicketAttributesUpdates2 : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(TicketAttributesUpdates2));
        
        public override void Up()
        {
            this.RenameColumn(table: "dbo.Tickets", name: "PriorityValue", newName: "Priority");
            this.RenameColumn(table: "dbo.Tickets", name: "ChangeRiskProbabilityValue", newName: "ChangeRiskProbability");
            this.RenameColumn(table: "dbo.Tickets", name: "ChangeImpactValue", newName: "ChangeImpact");
            this.RenameColumn(table: "dbo.Tickets", name: "ChangeRiskCategoryValue", newName: "ChangeRiskCategory");
            this.DropColumn("dbo.Tickets", "UrgencyValue");
            this.DropColumn("dbo.Tickets", "ImpactValue");
            Sql("UPDATE dbo.Tickets SET TicketSubType = NULL WHERE TicketSubType = 0");
        }
        
        public override void Down()
        {
            this.RenameColumn(table: "dbo.Tickets", name: "Priority", newName: "PriorityValue");
            this.RenameColumn(table: "dbo.Tickets", name: "ChangeRiskProbability", newName: "ChangeRiskProbabilityValue");
            this.RenameColumn(table: "dbo.Tickets", name: "ChangeImpact", newName: "ChangeImpactValue");
            this.RenameColumn(table: "dbo.Tickets", name: "ChangeRiskCategory", newName: "ChangeRiskCategoryValue");
            this.AddColumn("dbo.Tickets", "ImpactValue", c => c.Int());
            this.AddColumn("dbo.Tickets", "UrgencyValue", c => c.Int());
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201407150908583_TicketAttributesUpdates2"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return ((global::System.Resources.ResourceManager)Resources).GetString("Target"); }
        }
    }
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class PortalItems : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(PortalItems));
        
        public override void Up()
        {
            this.CreateTable(
                "dbo.PortalGroups",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Sequence = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            this.CreateTable(
                "dbo.PortalItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false, maxLength: 256),
                        Description = c.String(),
                        Image = c.Binary(),
                        PortalGroupId = c.Int(nullable: false),
                        ServiceId = c.Int(nullable: false),
                        Sequence = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PortalGroups", t => t.PortalGroupId, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.ServiceId)
                .Index(t => t.ServiceId)
                .Index(t => t.PortalGroupId);
            
        }
        
        public override void Down()
        {
            this.DropForeignKey("dbo.PortalItems", "ServiceId", "dbo.Services");
            this.DropForeignKey("dbo.PortalItems", "PortalGroupId", "dbo.PortalGroups");
            this.DropIndex("dbo.PortalItems", new[] { "PortalGroupId" });
            this.DropIndex("dbo.PortalItems", new[] { "ServiceId" });
            this.DropTable("dbo.PortalItems");
            this.DropTable("dbo.PortalGroups");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201407220805381_PortalItems"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return ((global::System.Resources.ResourceManager)Resources).GetString("Target"); }
        }
    }
}
