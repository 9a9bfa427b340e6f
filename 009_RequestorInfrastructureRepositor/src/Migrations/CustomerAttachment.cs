/*
 * Adds a CustomerAttachments table whose rows belong to a Customers row, and removes it again on
 * rollback; Up and Down are exact inverses.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerAttachment : DbMigration
    {
        public override void Up()
        {
            // Cascade delete removes a customer's attachments along with the customer, and the
            // CustomerId index supports that foreign key.
            CreateTable(
                "dbo.CustomerAttachments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CustomerId = c.Int(nullable: false),
                        AttachmentHref = c.String(),
                        AttachmentTitle = c.String(),
                        UserAdded = c.String(),
                        UserInfoGroupId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Customers", t => t.CustomerId, cascadeDelete: true)
                .Index(t => t.CustomerId);
            
        }
        
        public override void Down()
        {
            // The undo runs in reverse of creation, so the foreign key and index go before the
            // table they sit on.
            DropForeignKey("dbo.CustomerAttachments", "CustomerId", "dbo.Customers");
            DropIndex("dbo.CustomerAttachments", new[] { "CustomerId" });
            DropTable("dbo.CustomerAttachments");
        }
    }
}
