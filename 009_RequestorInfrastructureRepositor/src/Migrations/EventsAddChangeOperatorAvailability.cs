namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System;
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	[GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class EventsAddChangeOperatorAvailability : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(EventsAddChangeOperatorAvailability));
		
		string IMigrationMetadata.Id
		{
			get { return "201803081054272_EventsAddChangeOperatorAvailability"; }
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
            AddColumn("dbo.Events", "IsAvailable", c => c.Boolean());
		}
		
		public override void Down()
		{
            DropColumn("dbo.Events", "IsAvailable");
        }
	}
}
