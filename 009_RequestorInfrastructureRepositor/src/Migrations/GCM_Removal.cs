using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class GCM_Removal : DbMigration
    {
        /// <summary>
        /// Keep this order: both notification tables are cleared before ClientInstances.
        /// </summary>
        public override void Up()
        {
            // Remove all references to GCM (now unsupported by Android and therefore replaced with FCM :p)
            Sql(@"
                DELETE FROM dbo.ClientInstancePushNotifications WHERE Platform = 1;
                DELETE FROM dbo.ClientInstancePushNotificationTypes WHERE Platform = 1;
                DELETE FROM dbo.ClientInstances WHERE Platform = 1;
            ");
        }
        
        /// <summary>
        /// Rollback restores none of the deleted rows.
        /// </summary>
        public override void Down()
        {
        }
    }
}
