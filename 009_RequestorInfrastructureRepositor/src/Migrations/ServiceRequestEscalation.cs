namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System;
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	[GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class ServiceRequestEscalation : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(ServiceRequestEscalation));
		
		string IMigrationMetadata.Id
		{
			get { return "201803051335221_ServiceRequestEscalation"; }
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
			RenameColumn("dbo.Tickets", "IncidentFunctionEscalatedTo2ndLineSupport", "FunctionEscalatedTo2ndLineSupport");
			DropIndex("dbo.Tickets", new[] {"Incident2ndLineSupportKey"});
			DropIndex("dbo.Tickets", new[] {"Incident2ndLineSupportFullName"});
			RenameColumn("dbo.Tickets", "Incident2ndLineSupportKey", "Escalated2ndLineSupportKey");
			RenameColumn("dbo.Tickets", "Incident2ndLineSupportFullName", "Escalated2ndLineSupportFullName");
			CreateIndex("dbo.Tickets", "Escalated2ndLineSupportKey");
			CreateIndex("dbo.Tickets", "Escalated2ndLineSupportFullName");
			RenameColumn("dbo.Services", "IncidentReadOnlyAccessMode", "Incident1stLineSupportReadOnlyAccessMode");
			RenameColumn("dbo.Services", "ServiceRequestLimitedAccess", "ServiceRequest1stLineSupportLimitedAccess");
			RenameColumn("dbo.Services", "ServiceRequestReadOnlyAccessMode", "ServiceRequest1stLineSupportReadOnlyAccessMode");
			AddColumn("dbo.Services", "ServiceRequest2ndLineSupportLimitedAccess", c => c.Boolean(nullable: false));
			AddColumn("dbo.Services", "ServiceRequestEnableEscalation", c => c.Boolean(nullable: false));
			AddColumn("dbo.Services", "ServiceRequestSpecialistCanControlWorkflow", c => c.Boolean(nullable: false));
			AddColumn("dbo.Services", "ServiceRequestSpecialistCanAddInternalMessagesOnly", c => c.Boolean(nullable: false));
		}
		
		public override void Down()
		{
			DropIndex("dbo.Tickets", new[] {"Escalated2ndLineSupportFullName"});
			DropIndex("dbo.Tickets", new[] {"Escalated2ndLineSupportKey"});
			RenameColumn("dbo.Tickets", "Escalated2ndLineSupportKey", "Incident2ndLineSupportKey");
			RenameColumn("dbo.Tickets", "Escalated2ndLineSupportFullName", "Incident2ndLineSupportFullName");
			CreateIndex("dbo.Tickets", "Incident2ndLineSupportFullName");
			CreateIndex("dbo.Tickets", "Incident2ndLineSupportKey");
			RenameColumn("dbo.Services", "Incident1stLineSupportReadOnlyAccessMode", "IncidentReadOnlyAccessMode");
			RenameColumn("dbo.Services", "ServiceRequest1stLineSupportLimitedAccess", "ServiceRequestLimitedAccess");
			RenameColumn("dbo.Services", "ServiceRequest1stLineSupportReadOnlyAccessMode", "ServiceRequestReadOnlyAccessMode");
			DropColumn("dbo.Services", "ServiceRequestSpecialistCanAddInternalMessagesOnly");
			DropColumn("dbo.Services", "ServiceRequestSpecialistCanControlWorkflow");
			DropColumn("dbo.Services", "ServiceRequestEnableEscalation");
			DropColumn("dbo.Services", "ServiceRequest2ndLineSupportLimitedAccess");
			RenameColumn("dbo.Tickets", "FunctionEscalatedTo2ndLineSupport", "IncidentFunctionEscalatedTo2ndLineSupport");
		}
	}
}
