namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class Initial : DbMigration
    {
        public override void Up()
        {
            // The explicit name equals EF's default for this column, so Down can find the index by
            // column alone.
            CreateIndex("Notifications", "ToUserProviderKey", name: "IX_Notifications_ToUserProviderKey");

            // CI_AI collation makes comparisons on Subject and Body ignore both case and accents.
            Sql("ALTER TABLE Tickets ALTER COLUMN Subject NVARCHAR(MAX) COLLATE Latin1_General_CI_AI");
            Sql("ALTER TABLE TicketUserMessages ALTER COLUMN Body NVARCHAR(MAX) COLLATE Latin1_General_CI_AI");
        }
        
        public override void Down()
        {
            DropIndex("Notifications", new[] { "ToUserProviderKey" });
        }
    }
}
