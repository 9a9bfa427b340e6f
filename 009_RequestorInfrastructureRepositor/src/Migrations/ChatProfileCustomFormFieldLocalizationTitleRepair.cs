/*
 * Removes the 50-character limit on ChatProfileCustomFormFieldLocalizations.Title, and Down puts
 * the limit back.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class ChatProfileCustomFormFieldLocalizationTitleRepair : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.ChatProfileCustomFormFieldLocalizations", "Title", c => c.String());
        }
        
        public override void Down()
        {
            // Shrinking the column fails if any stored title is longer than 50 characters.
            AlterColumn("dbo.ChatProfileCustomFormFieldLocalizations", "Title", c => c.String(maxLength: 50));
        }
    }
}
