namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System;
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	[GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class ServiceAutomaticallyCancelPostponement : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(ServiceAutomaticallyCancelPostponement));
		
		string IMigrationMetadata.Id
		{
			get { return "201803260910213_ServiceAutomaticallyCancelPostponement"; }
		}
		
		string IMigrationMetadata.Source
		{
			get { return null; }
		}
		
		string IMigrationMetadata.Target
		{
			get { return Resources.GetString("Target"); }
		}
		
		public override void Up()
		{
			AddColumn("dbo.Services", "WfDoIncidentCancelPostponementActionBySubmittersMessage", c => c.Boolean(nullable: false));
			AddColumn("dbo.Services", "WfDoServiceRequestCancelPostponementActionBySubmittersMessage", c => c.Boolean(nullable: false));
		}
		
		public override void Down()
		{
			DropColumn("dbo.Services", "WfDoServiceRequestCancelPostponementActionBySubmittersMessage");
			DropColumn("dbo.Services", "WfDoIncidentCancelPostponementActionBySubmittersMessage");
		}
	}
}
