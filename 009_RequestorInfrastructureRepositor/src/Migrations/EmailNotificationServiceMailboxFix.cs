namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using Requestor.Domain.Model.Enumerations;
    using System.Data.Entity.Migrations;
    using System.Linq;
    using System.Collections.Generic;

    public partial class EmailNotificationServiceMailboxFix : DbMigration
    {
        public override void Up()
        {
            var sourceLabels = new List<NotificationResourceEnum> { NotificationResourceEnum.InternalResponse_CreateSubmitter, NotificationResourceEnum.InternalResponse_AssignEveryone};

            // Both notifications are made to depend on InternalResponse_CreateSubmitter, written
            // as enum integers. Rows that already have a DependsOn are left unchanged.
            Sql(string.Format("UPDATE dbo.EmailNotifications SET DependsOn = {0} WHERE NotificationResource IN ({1}) AND DependsOn IS NULL",
                ((int)NotificationResourceEnum.InternalResponse_CreateSubmitter).ToString(), string.Join(",", sourceLabels.Select(sl => (int)sl))));
        }
        
        public override void Down()
        {
        }
    }
}
