/*
 * Adds a required OperatorsOnly flag to SLAs and sets it for every existing row; Down drops it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SlaOperatorsOnly : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Slas", "OperatorsOnly", c => c.Boolean(nullable: false));
            // Only rows present when Up runs are set to true here.
            Sql(@"UPDATE dbo.Slas SET OperatorsOnly = 1");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Slas", "OperatorsOnly");
        }
    }
}
