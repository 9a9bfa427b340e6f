/*
 * Adds two signature columns to dbo.UserDetails on upgrade and drops them on downgrade, so the
 * schema can move either way between migrations.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class MessageSignature : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UserDetails", "MessageSignature", c => c.String());
            AddColumn("dbo.UserDetails", "MessageSignatureFirstOnly", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse order that Up adds them.
            DropColumn("dbo.UserDetails", "MessageSignatureFirstOnly");
            DropColumn("dbo.UserDetails", "MessageSignature");
        }
    }
}
