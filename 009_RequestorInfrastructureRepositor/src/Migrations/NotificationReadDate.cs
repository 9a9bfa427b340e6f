namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NotificationReadDate : DbMigration
    {
        /// <summary>
        /// Up deletes every existing notification before adding the column, and Down does not
        /// restore them.
        /// </summary>
        public override void Up()
        {
            // First truncate the existing table as it can be problematic trying to add a new column with data already there
            Sql("TRUNCATE TABLE dbo.Notifications");

            AddColumn("dbo.Notifications", "ReadDateUtc", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Notifications", "ReadDateUtc");
        }
    }
}
