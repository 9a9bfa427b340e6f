/*
 * Adds a non-nullable Boolean PrivateMessagesForFolderOperatorsOnly column to dbo.Services; Down
 * removes it, so a downgrade loses every value stored in it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServicePrivateMessagesForFolderOperatorsOnly : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services", "PrivateMessagesForFolderOperatorsOnly", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "PrivateMessagesForFolderOperatorsOnly");
        }
    }
}
