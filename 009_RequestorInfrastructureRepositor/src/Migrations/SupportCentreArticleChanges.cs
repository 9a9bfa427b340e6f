/*
 * Empties the support centre article tables, then adds authoring and view-count columns to
 * articles and a plain-text description to their resources. Down drops the columns but does not
 * restore the deleted rows.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SupportCentreArticleChanges : DbMigration
    {
        public override void Up()
        {
            // Both tables are cleared first, so the non-null CreatedUtc column, which has no
            // default, is added to empty tables and needs no value for old rows.
            Sql("DELETE FROM dbo.SupportCentreArticleResources");
            Sql("DELETE FROM dbo.SupportCentreArticles");

            AddColumn("dbo.SupportCentreArticles", "CreatedUtc", c => c.DateTime(nullable: false));

            AddColumn("dbo.SupportCentreArticles", "FullName", c => c.String());
            AddColumn("dbo.SupportCentreArticles", "Showed", c => c.Int(nullable: false, defaultValue: 0));
            // Non-null and limited to 184 characters; rows inserted without a value get the
            // empty-string default.
            AddColumn("dbo.SupportCentreArticles", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, defaultValue: String.Empty));

            AddColumn("dbo.SupportCentreArticleResources", "DescriptionPlainText", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.SupportCentreArticleResources", "DescriptionPlainText");

            DropColumn("dbo.SupportCentreArticles", "UserProviderKey");
            DropColumn("dbo.SupportCentreArticles", "Showed");
            DropColumn("dbo.SupportCentreArticles", "FullName");
            DropColumn("dbo.SupportCentreArticles", "CreatedUtc");
        }
    }
}
