namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System;
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	[GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class CanManageOthersTickets : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(CanManageOthersTickets));
		
		string IMigrationMetadata.Id
		{
			get { return "201803130945415_CanManageOthersTickets"; }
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
			AddColumn("dbo.CustomerUsers", "CanManageOthersTickets", c => c.Boolean(nullable: false));
		}
		
		public override void Down()
		{
			DropColumn("dbo.CustomerUsers", "CanManageOthersTickets");
		}
	}
}
