/*
 * Adds four non-nullable boolean switches to Services, one for each management process (incident,
 * request fulfilment, problem, change). Down drops them in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceEnableManagements : DbMigration
    {
        public override void Up()
        {
            // Because defaultValue is true, every existing service row is filled with true, so all
            // four processes stay enabled after the upgrade instead of being switched off.
            AddColumn("dbo.Services", "EnableIncidentManagement", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "EnableRequestFulfilment", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "EnableProblemManagement", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "EnableChangeManagement", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "EnableChangeManagement");
            DropColumn("dbo.Services", "EnableProblemManagement");
            DropColumn("dbo.Services", "EnableRequestFulfilment");
            DropColumn("dbo.Services", "EnableIncidentManagement");
        }
    }
}
