namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System.Data.Entity.Migrations;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class TicketIndexesImprove : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
	{
		public override void Up()
		{
			this.CreateIndex("dbo.Tickets", "TicketTypeIdREF", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "TicketType", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "CreatedUTC", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "StartSolvingUTC", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "MarkedAsSolvedUTC", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "ClosedUTC", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "TicketSource", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "DeadlineUTC", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "LastActivityDateUtc", false, null, false, null);
			this.CreateIndex("dbo.Tickets", "TicketSummaryState", false, null, false, null);
			this.CreateIndex("dbo.TicketMessages", "CreatedUTC", false, null, false, null);
			this.CreateIndex("dbo.TicketMessages", "Private", false, null, false, null);
			this.CreateIndex("dbo.TicketMessages", "OperatorKey", false, null, false, null);
		}
		
		public override void Down()
		{
			this.DropIndex("dbo.TicketMessages", new string[] { "OperatorKey" }, null);
			this.DropIndex("dbo.TicketMessages", new string[] { "Private" }, null);
			this.DropIndex("dbo.TicketMessages", new string[] { "CreatedUTC" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "TicketSummaryState" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "LastActivityDateUtc" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "DeadlineUTC" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "TicketSource" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "ClosedUTC" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "MarkedAsSolvedUTC" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "StartSolvingUTC" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "CreatedUTC" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "TicketType" }, null);
			this.DropIndex("dbo.Tickets", new string[] { "TicketTypeIdREF" }, null);
		}
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
		{
			get { return "201604142018202_TicketIndexesImprove"; }
		}
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
		{
			get { return null; }
		}
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
		{
			get { return Resources.GetString("Target"); }
		}
		
		private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(TicketIndexesImprove));
	}
}
