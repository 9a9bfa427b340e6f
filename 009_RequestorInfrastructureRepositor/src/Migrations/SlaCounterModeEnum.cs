namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	[GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class SlaCounterModeEnum : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(SlaCounterModeEnum));
		
		string IMigrationMetadata.Id
		{
			get { return "201804041240021_SlaCounterModeEnum"; }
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
			AddColumn("dbo.Slas", "CounterMode", c => c.Int(nullable: false));
			Sql("UPDATE dbo.Slas SET CounterMode = 1");
		}
		
		public override void Down()
		{
			DropColumn("dbo.Slas", "CounterMode");
		}
	}
}
