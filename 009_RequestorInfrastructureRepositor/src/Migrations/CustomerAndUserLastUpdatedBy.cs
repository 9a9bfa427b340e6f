/*
 * Adds last-update tracking to customers and users: Up gives both Customers and AspNetUsers a
 * nullable LastUpdatedUtc and a nullable LastUpdatedByUserProviderKey, indexes all four columns,
 * and points each key column at AspNetUsers.Id. Down removes the constraints first, then the
 * indexes, then the columns, since SQL Server refuses to drop a column that an index or foreign
 * key still uses.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerAndUserLastUpdatedBy : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Customers", "LastUpdatedUtc", c => c.DateTime());
            // Nullable, so existing rows get null and pass the foreign key checks added below
            // without any backfill.
            AddColumn("dbo.Customers", "LastUpdatedByUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.AspNetUsers", "LastUpdatedUtc", c => c.DateTime());
            AddColumn("dbo.AspNetUsers", "LastUpdatedByUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            CreateIndex("dbo.Customers", "LastUpdatedUtc");
            CreateIndex("dbo.Customers", "LastUpdatedByUserProviderKey");
            CreateIndex("dbo.AspNetUsers", "LastUpdatedUtc");
            CreateIndex("dbo.AspNetUsers", "LastUpdatedByUserProviderKey");
            // Self-reference: a user row names the user who last updated it, which may be that
            // same user.
            AddForeignKey("dbo.AspNetUsers", "LastUpdatedByUserProviderKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.Customers", "LastUpdatedByUserProviderKey", "dbo.AspNetUsers", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Customers", "LastUpdatedByUserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.AspNetUsers", "LastUpdatedByUserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.AspNetUsers", new[] { "LastUpdatedByUserProviderKey" });
            DropIndex("dbo.AspNetUsers", new[] { "LastUpdatedUtc" });
            DropIndex("dbo.Customers", new[] { "LastUpdatedByUserProviderKey" });
            DropIndex("dbo.Customers", new[] { "LastUpdatedUtc" });
            DropColumn("dbo.AspNetUsers", "LastUpdatedByUserProviderKey");
            DropColumn("dbo.AspNetUsers", "LastUpdatedUtc");
            DropColumn("dbo.Customers", "LastUpdatedByUserProviderKey");
            DropColumn("dbo.Customers", "LastUpdatedUtc");
        }
    }
}
