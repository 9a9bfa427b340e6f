/*
 * Adds a required boolean IndividualAccess column to the RequestorModules table, and Down removes
 * it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RequestorModuleIndividualAccess : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.RequestorModules", "IndividualAccess", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the column discards every stored IndividualAccess value.
            DropColumn("dbo.RequestorModules", "IndividualAccess");
        }
    }
}
