using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class AddChatsPerOperator : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddChatsPerOperator));
        
        string IMigrationMetadata.Id
        {
            get { return "201809051011038_AddChatsPerOperator"; }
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
            AddColumn("dbo.ChatProfiles", "MaxChatsPerOperator", c => c.Int());
            AddColumn("dbo.ChatProfileTexts", "WaitForOperatorsComing", c => c.String());
            AddColumn("dbo.ChatProfileTexts", "AllOperatorsAreBusy", c => c.String());
            AddColumn("dbo.ChatProfileTexts", "WaitForSessionsQueue", c => c.String());
            AddColumn("dbo.ChatProfileTexts", "YourQueueOrder", c => c.String());
            DropColumn("dbo.ChatProfiles", "EnableMaxChatsOnOperator");
            DropColumn("dbo.ChatProfiles", "MaxOperators");
        }
        
        public override void Down()
        {
            AddColumn("dbo.ChatProfiles", "MaxOperators", c => c.Int());
            AddColumn("dbo.ChatProfiles", "EnableMaxChatsOnOperator", c => c.Boolean(nullable: false));
            DropColumn("dbo.ChatProfileTexts", "YourQueueOrder");
            DropColumn("dbo.ChatProfileTexts", "WaitForSessionsQueue");
            DropColumn("dbo.ChatProfileTexts", "AllOperatorsAreBusy");
            DropColumn("dbo.ChatProfileTexts", "WaitForOperatorsComing");
            DropColumn("dbo.ChatProfiles", "MaxChatsPerOperator");
        }
    }
}
