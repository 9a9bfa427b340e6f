/*
 * Up adds a non-nullable boolean StopInPosponedState column to dbo.Slas. Down drops it, discarding
 * any stored values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SlaStopInPosponedState : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Slas", "StopInPosponedState", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Slas", "StopInPosponedState");
        }
    }
}
