/*
 * Adds a nullable 64-bit RuleValueLong column to ViewRules; Down drops it, losing any values
 * stored there.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ViewRuleAddRuleValueLong : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ViewRules", "RuleValueLong", c => c.Long());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ViewRules", "RuleValueLong");
        }
    }
}
