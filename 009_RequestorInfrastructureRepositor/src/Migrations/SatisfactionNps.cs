/*
 * Adds a required boolean Nps column to dbo.Satisfactions on upgrade, and removes it on downgrade.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SatisfactionNps : DbMigration
    {
        public override void Up()
        {
            // Nps is created as non-nullable.
            AddColumn("dbo.Satisfactions", "Nps", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Satisfactions", "Nps");
        }
    }
}
