/*
 * Adds four non-nullable boolean columns to dbo.CustomFormServices, one for each management
 * process. Down drops them again in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomFormServiceManagements : DbMigration
    {
        public override void Up()
        {
            // With a true default, each custom form service row already present when Up runs is
            // switched on for all four processes.
            AddColumn("dbo.CustomFormServices", "IncidentManagement", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.CustomFormServices", "RequestFulfilment", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.CustomFormServices", "ProblemManagement", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.CustomFormServices", "ChangeManagement", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomFormServices", "ChangeManagement");
            DropColumn("dbo.CustomFormServices", "ProblemManagement");
            DropColumn("dbo.CustomFormServices", "RequestFulfilment");
            DropColumn("dbo.CustomFormServices", "IncidentManagement");
        }
    }
}
