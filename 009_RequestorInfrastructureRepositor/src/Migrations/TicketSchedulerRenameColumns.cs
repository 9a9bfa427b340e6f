namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System.Data.Entity.Migrations;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class TicketSchedulerRenameColumns : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
	{
		public override void Up()
		{
			this.RenameColumn("dbo.TicketSchedulers", "SelectedDays", "SelectedDaysOfWeek");
			this.RenameColumn("dbo.TicketSchedulers", "SelectedDaysCount", "SelectedDaysInMonth");
			this.RenameColumn("dbo.TicketSchedulers", "SelectedWeeks", "SelectedNthDaysOfWeekInMonth");
		}
		
		public override void Down()
		{
			this.RenameColumn("dbo.TicketSchedulers", "SelectedDaysOfWeek", "SelectedDays");
            this.RenameColumn("dbo.TicketSchedulers", "SelectedDaysInMonth", "SelectedDaysCount");
            this.RenameColumn("dbo.TicketSchedulers", "SelectedNthDaysOfWeekInMonth", "SelectedWeeks");
        }
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
		{
			get { return "201604182049148_TicketSchedulerRenameColumns"; }
		}
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
		{
			get { return null; }
		}
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
		{
			get { return Resources.GetString("Target"); }
		}
		
		private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(TicketSchedulerRenameColumns));
	}
}
