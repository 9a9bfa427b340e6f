/*
 * Up adds an Audits table in which each row belongs to one configuration item. A row holds a host
 * name, an environment user, an audit type, when and by whom it was pinned, and an optional
 * previous audit id. Down drops the table.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InvenotryAudit : DbMigration
    {
        public override void Up()
        {
            // HostName is required and is at most 184 non-Unicode characters. PreviousAuditId is a
            // nullable int with no foreign key, so the database does not check it. The
            // configuration item foreign key has no cascade delete, so deleting an item that still
            // has audits is refused.
            CreateTable(
                "dbo.Audits",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        HostName = c.String(nullable: false, maxLength: 184, unicode: false),
                        EnvironmentUser = c.String(maxLength: 256),
                        ConfigurationItemId = c.Int(nullable: false),
                        AuditType = c.Int(nullable: false),
                        PinnedOn = c.DateTime(nullable: false),
                        PinnedBy = c.String(),
                        PreviousAuditId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItemId)
                .Index(t => t.ConfigurationItemId);
            
        }
        
        public override void Down()
        {
            // This reverses Up: the foreign key is dropped first, then the index, then the table.
            DropForeignKey("dbo.Audits", "ConfigurationItemId", "dbo.ConfigurationItems");
            DropIndex("dbo.Audits", new[] { "ConfigurationItemId" });
            DropTable("dbo.Audits");
        }
    }
}
