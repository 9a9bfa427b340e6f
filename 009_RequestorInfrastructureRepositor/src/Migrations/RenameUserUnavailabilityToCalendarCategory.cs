namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class RenameUserUnavailabilityToCalendarCategory : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RenameUserUnavailabilityToCalendarCategory));
        
        public override void Up()
        {
            RenameTable(name: "dbo.UserUnavailabilityTypes", newName: "CalendarCategories");
            RenameColumn(table: "dbo.CalendarSchedulerEvents", name: "UserUnavailabilityTypeId", newName: "CalendarCategoryId");
            RenameIndex(table: "dbo.CalendarSchedulerEvents", name: "IX_UserUnavailabilityTypeId", newName: "IX_CalendarCategoryId");
        }
        
        public override void Down()
        {
            RenameIndex(table: "dbo.CalendarSchedulerEvents", name: "IX_CalendarCategoryId", newName: "IX_UserUnavailabilityTypeId");
            RenameColumn(table: "dbo.CalendarSchedulerEvents", name: "CalendarCategoryId", newName: "UserUnavailabilityTypeId");
            RenameTable(name: "dbo.CalendarCategories", newName: "UserUnavailabilityTypes");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201809240909031_RenameUserUnavailabilityToCalendarCategory"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
