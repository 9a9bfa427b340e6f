/*
 * Replaces the separate ProductId and UserProviderKey indexes on ProductItems with one index over
 * UserProviderKey, IsDisabled and ProductId. Because UserProviderKey leads, filters on it alone
 * still use the index. Down restores the two single-column indexes.
 */
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class ProductItemsMulticolumnIndex : DbMigration
    {
        public override void Up()
        {
            DropIndex("dbo.ProductItems", new[] { "ProductId" });
            DropIndex("dbo.ProductItems", new[] { "UserProviderKey" });
            CreateIndex("dbo.ProductItems", new[] { "UserProviderKey", "IsDisabled", "ProductId" });
        }
        
        public override void Down()
        {
            DropIndex("dbo.ProductItems", new[] { "UserProviderKey", "IsDisabled", "ProductId" });
            CreateIndex("dbo.ProductItems", "UserProviderKey");
            CreateIndex("dbo.ProductItems", "ProductId");
        }
    }
}
