namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SatisfactionDisableLinkForOperator : DbMigration
    {
        public override void Up()
        {
            // The column is non-nullable, so existing rows get false.
            AddColumn("dbo.Satisfactions", "DisableLinkForOperator", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Satisfactions", "DisableLinkForOperator");
        }
    }
}
