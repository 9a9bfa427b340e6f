/*
 * Up turns the single EmailRule_Id reference on each service mailbox into a many-to-many join
 * table and moves the existing links into it before the old column goes. Down rebuilds the single
 * column from the join table and then removes the table. Both methods order their steps so that
 * data is copied while the source and the target structures both still exist.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RepairRelationshipBetweenEmailRulesAndServiceMailbox : DbMigration
    {
        public override void Up()
        {
            // The foreign key and its index depend on EmailRule_Id, so they are removed first.
            // Only then can the column be dropped at the end of Up.
            DropForeignKey("dbo.ServiceMailboxes", "EmailRule_Id", "dbo.EmailRules");
            DropIndex("dbo.ServiceMailboxes", new[] { "EmailRule_Id" });
            CreateTable(
                "dbo.EmailRuleServiceMailboxes",
                c => new
                    {
                        EmailRule_Id = c.Int(nullable: false),
                        ServiceMailbox_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.EmailRule_Id, t.ServiceMailbox_Id })
                .ForeignKey("dbo.EmailRules", t => t.EmailRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.ServiceMailboxes", t => t.ServiceMailbox_Id, cascadeDelete: true)
                .Index(t => t.EmailRule_Id)
                .Index(t => t.ServiceMailbox_Id);
            
            // Copy the data from ServiceMailbox table
            Sql("INSERT INTO dbo.EmailRuleServiceMailboxes (EmailRule_Id, ServiceMailbox_Id) SELECT EmailRule_Id, Id FROM  dbo.ServiceMailboxes WHERE EmailRule_Id IS NOT NULL");
            
            // This drop runs only after the INSERT above has read every non-null link, so no
            // existing mailbox-to-rule pairing is lost.
            DropColumn("dbo.ServiceMailboxes", "EmailRule_Id");
        }
        
        public override void Down()
        {
            // The restored column is nullable, so mailboxes without any link get NULL. The UPDATE
            // keeps only one rule per mailbox, the lowest id: a mailbox linked to rules 3 and 7
            // gets 3.
            AddColumn("dbo.ServiceMailboxes", "EmailRule_Id", c => c.Int());
            // Copy the data back from the EmailRuleServiceMailboxes table
            Sql("UPDATE m SET m.EmailRule_Id = (SELECT MIN(r.EmailRule_Id) FROM dbo.EmailRuleServiceMailboxes r WHERE r.ServiceMailbox_Id = m.Id) FROM dbo.ServiceMailboxes m");
            // Keys, indexes and the table are removed only after the UPDATE has read the join
            // rows.
            DropForeignKey("dbo.EmailRuleServiceMailboxes", "ServiceMailbox_Id", "dbo.ServiceMailboxes");
            DropForeignKey("dbo.EmailRuleServiceMailboxes", "EmailRule_Id", "dbo.EmailRules");
            DropIndex("dbo.EmailRuleServiceMailboxes", new[] { "ServiceMailbox_Id" });
            DropIndex("dbo.EmailRuleServiceMailboxes", new[] { "EmailRule_Id" });
            DropTable("dbo.EmailRuleServiceMailboxes");
            CreateIndex("dbo.ServiceMailboxes", "EmailRule_Id");
            AddForeignKey("dbo.ServiceMailboxes", "EmailRule_Id", "dbo.EmailRules", "Id");
        }
    }
}
