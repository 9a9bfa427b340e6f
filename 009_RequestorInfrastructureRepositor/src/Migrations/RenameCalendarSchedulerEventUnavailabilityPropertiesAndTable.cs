/*
 * Renames the unavailability table and two of its columns when applied, and restores the old names
 * when rolled back, so existing rows are kept either way.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class RenameCalendarSchedulerEventUnavailabilityPropertiesAndTable : DbMigration
    {
        public override void Up()
        {
            // The table is renamed first, so the two column renames below must use the table's new
            // name.
            RenameTable(name: "dbo.CalendarSchedulerEventUnavaibles", newName: "CalendarSchedulerEventUnavailabilities");
            RenameColumn(table: "dbo.CalendarSchedulerEventUnavailabilities", name: "CrowdType", newName: "RepresentationType");
            RenameColumn(table: "dbo.CalendarSchedulerEventUnavailabilities", name: "CrowdUserProviderKey", newName: "RepresentationUserProviderKey");
        }
        
        public override void Down()
        {
            // Down runs Up in reverse, so the columns are renamed while the table still has its
            // new name, and the table is renamed last.
            RenameColumn(table: "dbo.CalendarSchedulerEventUnavailabilities", name: "RepresentationType", newName: "CrowdType");
            RenameColumn(table: "dbo.CalendarSchedulerEventUnavailabilities", name: "RepresentationUserProviderKey", newName: "CrowdUserProviderKey");
            RenameTable(name: "dbo.CalendarSchedulerEventUnavailabilities", newName: "CalendarSchedulerEventUnavaibles");
        }
    }
}
