/*
 * Links UserTags.UserProviderKey to AspNetUsers.Id with cascading delete; Down drops that key and
 * its index.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class RelationshipBetweenUserAndTag : DbMigration
    {
        public override void Up()
        {
            // Deletes tags whose user no longer exists, which would otherwise make adding the
            // foreign key fail; null keys survive, since NOT IN gives unknown for null.
            Sql(@"DELETE dbo.UserTags FROM dbo.UserTags 
                WHERE dbo.UserTags.UserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");

            CreateIndex("dbo.UserTags", "UserProviderKey");
            AddForeignKey("dbo.UserTags", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.UserTags", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.UserTags", new[] { "UserProviderKey" });
        }
    }
}
