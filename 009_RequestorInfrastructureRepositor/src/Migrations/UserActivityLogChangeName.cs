/*
 * Renames the ActionName column of UserActivityLogs to PartOfUrl, keeping its stored data; Down
 * renames it back.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class UserActivityLogChangeName : DbMigration
    {
        public override void Up()
        {
            RenameColumn("dbo.UserActivityLogs", "ActionName", "PartOfUrl");
        }
        
        public override void Down()
        {
            RenameColumn("dbo.UserActivityLogs", "PartOfUrl", "ActionName");
        }
    }
}
