/*
 * Adds foreign keys from ServiceOperators and ServiceUsers to AspNetUsers on UserProviderKey, with
 * cascade delete. Removing a user therefore also removes its operator and user rows. Down drops
 * the keys and indexes.
 */
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class ServiceUserAndOperator_UserFK : DbMigration
    {
        public override void Up()
        {
            // Orphan rows are deleted first, because a UserProviderKey that matches no AspNetUsers
            // Id would make AddForeignKey fail. Down does not bring these rows back.
            Sql("DELETE FROM ServiceOperators WHERE UserProviderKey NOT IN (SELECT Id FROM AspNetUsers)");
            Sql("DELETE FROM ServiceUsers WHERE UserProviderKey NOT IN (SELECT Id FROM AspNetUsers)");

            CreateIndex("dbo.ServiceOperators", "UserProviderKey");
            CreateIndex("dbo.ServiceUsers", "UserProviderKey");
            AddForeignKey("dbo.ServiceOperators", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ServiceUsers", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ServiceUsers", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.ServiceOperators", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.ServiceUsers", new[] { "UserProviderKey" });
            DropIndex("dbo.ServiceOperators", new[] { "UserProviderKey" });
        }
    }
}
