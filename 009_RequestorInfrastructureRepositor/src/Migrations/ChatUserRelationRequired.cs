/*
 * Drops and re-adds the foreign key from ChatSessions.OwnerId to AspNetUsers.Id, passing no
 * cascade-delete option.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ChatUserRelationRequired : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.ChatSessions", "OwnerId", "dbo.AspNetUsers");
            AddForeignKey("dbo.ChatSessions", "OwnerId", "dbo.AspNetUsers", "Id");
        }
        
        public override void Down()
        {
        }
    }
}
