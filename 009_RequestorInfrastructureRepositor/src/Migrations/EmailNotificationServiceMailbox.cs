namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Linq;
	using System.Resources;
	
	[GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class EmailNotificationServiceMailbox : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(EmailNotificationServiceMailbox));
		
		string IMigrationMetadata.Id
		{
			get { return "201804061421033_EmailNotificationServiceMailbox"; }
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
			AddColumn("dbo.EmailNotificationLanguages", "ServiceMailboxId", c => c.Int());
			AddColumn("dbo.EmailNotifications", "DependsOn", c => c.Int());
			Sql($"UPDATE dbo.EmailNotifications SET DependsOn = {((int)Domain.Model.Enumerations.NotificationResourceEnum.TicketCreated).ToString()}");


			CreateIndex("dbo.EmailNotificationLanguages", "ServiceMailboxId");
			AddForeignKey("dbo.EmailNotificationLanguages", "ServiceMailboxId", "dbo.ServiceMailboxes", "Id");
		}
		
		public override void Down()
		{
			DropForeignKey("dbo.EmailNotificationLanguages", "ServiceMailboxId", "dbo.ServiceMailboxes");
			DropIndex("dbo.EmailNotificationLanguages", new[] {"ServiceMailboxId"});
			DropColumn("dbo.EmailNotifications", "DependsOn");
			DropColumn("dbo.EmailNotificationLanguages", "ServiceMailboxId");
		}
	}
}
