/*
 * Indexes Notifications by ToUserProviderKey and gives ticket subjects and message bodies a case-
 * and accent-insensitive collation; Down removes only the index.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class Initial : DbMigration
    {
        public override void Up()
        {
            // Down drops the index by this explicit name.
            CreateIndex("Notifications", "ToUserProviderKey", name: "IX_Notifications_ToUserProviderKey");

            // After this, comparisons on Subject ignore case and accents, e.g. 'resume' equals
            // 'Résumé'.
            Sql("ALTER TABLE Tickets ALTER COLUMN Subject NVARCHAR(MAX) COLLATE Latin1_General_CI_AI");
            Sql("ALTER TABLE TicketUserMessages ALTER COLUMN Body NVARCHAR(MAX) COLLATE Latin1_General_CI_AI");
        }
        
        /// <summary>
        /// The Subject and Body collations set in Up stay as they are after this runs.
        /// </summary>
        public override void Down()
        {
            DropIndex("Notifications", "IX_Notifications_ToUserProviderKey");
        }
    }
}
