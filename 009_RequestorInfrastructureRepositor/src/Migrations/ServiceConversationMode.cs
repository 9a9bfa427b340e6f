/*
 * Adds three required message-channel flags to services and turns all three on for existing rows.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceConversationMode : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services", "AllowMessageViaEmail", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowMessageViaPrivateComment", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowMessageViaPublicComment", c => c.Boolean(nullable: false));
            // Runs after the columns exist, so every service already present is set to allow
            // email, private comment and public comment messages.
            Sql("UPDATE dbo.Services SET AllowMessageViaEmail = 1, AllowMessageViaPrivateComment = 1, AllowMessageViaPublicComment = 1");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "AllowMessageViaPublicComment");
            DropColumn("dbo.Services", "AllowMessageViaPrivateComment");
            DropColumn("dbo.Services", "AllowMessageViaEmail");
        }
    }
}
