namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	[GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class TicketUserRelationMigratingMembeshipActiveDirectoryUsersMilestone : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(TicketUserRelationMigratingMembeshipActiveDirectoryUsersMilestone));
		
		string IMigrationMetadata.Id
		{
			get { return "201804030917216_TicketUserRelation-MigratingMembeshipActiveDirectoryUsersMilestone"; }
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
		}
		
		public override void Down()
		{
		}
	}
}
