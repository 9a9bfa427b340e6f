/*
 * Entity Framework migration that creates internal groups, their member users and their links to
 * services. It also makes the TimeZoneValue column of customers and SLAs required, with at most
 * 256 characters. Up backfills unusable time zone values before tightening those columns. Down
 * reverses all of it and leaves the time zone columns nullable with no length limit.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InternalGroupAndSmartUsers : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.InternalGroups",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        GroupName = c.String(nullable: false, maxLength: 256),
                        SmartEmail = c.String(),
                        IsPublic = c.Boolean(nullable: false),
                        WelcomeText = c.String(maxLength: 256),
                        SmartDomain = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            // Membership is keyed by provider key plus group id, so a user is in a given group at
            // most once, and deleting a group cascades to its membership rows.
            CreateTable(
                "dbo.InternalGroupUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 256),
                        InternalGroupId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.InternalGroupId })
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroupId, cascadeDelete: true)
                .Index(t => t.InternalGroupId);
            
            // Many-to-many join between groups and services; deleting either a group or a service
            // deletes its link rows.
            CreateTable(
                "dbo.InternalGroupServices",
                c => new
                    {
                        InternalGroup_Id = c.Int(nullable: false),
                        Service_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InternalGroup_Id, t.Service_Id })
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .Index(t => t.InternalGroup_Id)
                .Index(t => t.Service_Id);
            
            // These updates must run before the AlterColumn calls. A null value would break the
            // NOT NULL change and a value longer than 256 characters would not fit, so such rows,
            // and empty ones, get a fixed zone.
            Sql("UPDATE dbo.Customers SET [TimeZoneValue] = 'Central Europe Standard Time' WHERE TimeZoneValue IS NULL OR TimeZoneValue = '' OR LEN(TimeZoneValue) > 256");
            Sql("UPDATE dbo.Slas SET [TimeZoneValue] = 'Central Europe Standard Time' WHERE TimeZoneValue IS NULL OR TimeZoneValue = '' OR LEN(TimeZoneValue) > 256");
            
            AlterColumn("dbo.Customers", "TimeZoneValue", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Slas", "TimeZoneValue", c => c.String(nullable: false, maxLength: 256));
        }
        
        public override void Down()
        {
            // Indexes and foreign keys are removed first, since the tables that carry them are
            // dropped below.
            DropIndex("dbo.InternalGroupServices", new[] { "Service_Id" });
            DropIndex("dbo.InternalGroupServices", new[] { "InternalGroup_Id" });
            DropIndex("dbo.InternalGroupUsers", new[] { "InternalGroupId" });
            DropForeignKey("dbo.InternalGroupServices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.InternalGroupServices", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.InternalGroupUsers", "InternalGroupId", "dbo.InternalGroups");
            AlterColumn("dbo.Slas", "TimeZoneValue", c => c.String());
            AlterColumn("dbo.Customers", "TimeZoneValue", c => c.String());
            // Join tables are dropped before dbo.InternalGroups, which their foreign keys
            // referenced.
            DropTable("dbo.InternalGroupServices");
            DropTable("dbo.InternalGroupUsers");
            DropTable("dbo.InternalGroups");
        }
    }
}
