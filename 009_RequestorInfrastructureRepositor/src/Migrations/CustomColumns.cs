/*
 * Entity Framework migration that adds a table placing custom fields in a per-user grid, keyed by
 * user and cell position, with an optional link to a custom form field; Down removes it again.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomColumns : DbMigration
    {
        public override void Up()
        {
            // The composite key allows one entry per user per row and column, and the byte indexes
            // limit each position to 0–255; CustomFormFieldId is nullable, so that link is
            // optional.
            CreateTable(
                "dbo.CustomColumns",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 256),
                        RowIndex = c.Byte(nullable: false),
                        ColumnIndex = c.Byte(nullable: false),
                        CustomFieldId = c.Int(nullable: false),
                        CustomFormFieldId = c.Int(),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.RowIndex, t.ColumnIndex })
                .ForeignKey("dbo.CustomFields", t => t.CustomFieldId)
                .ForeignKey("dbo.CustomFormFields", t => t.CustomFormFieldId)
                .Index(t => t.CustomFieldId)
                .Index(t => t.CustomFormFieldId);
            
        }
        
        /// <summary>
        /// Drops the indexes and foreign keys before the table they belong to.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.CustomColumns", new[] { "CustomFormFieldId" });
            DropIndex("dbo.CustomColumns", new[] { "CustomFieldId" });
            DropForeignKey("dbo.CustomColumns", "CustomFormFieldId", "dbo.CustomFormFields");
            DropForeignKey("dbo.CustomColumns", "CustomFieldId", "dbo.CustomFields");
            DropTable("dbo.CustomColumns");
        }
    }
}
