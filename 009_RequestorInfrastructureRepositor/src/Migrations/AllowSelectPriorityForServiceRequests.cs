/*
 * Entity Framework migration that adds a required boolean column,
 * AllowSelectPriorityForServiceRequests, to dbo.Services and drops it again on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AllowSelectPriorityForServiceRequests : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services", "AllowSelectPriorityForServiceRequests", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "AllowSelectPriorityForServiceRequests");
        }
    }
}
