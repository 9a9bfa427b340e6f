/*
 * Moves each user's single MessageSignature on UserDetails into a UserSignatures table, where a
 * user can hold several titled signatures. These link to service mailboxes through a many-to-many
 * join table. Up creates both tables, deletes user fields of FieldType 12 and the
 * SubmitterBoxFields rows pointing at them, copies existing signatures, then drops the old
 * columns. Down re-adds the old columns without their data and drops the new tables.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UserSignatures : DbMigration
    {
        public override void Up()
        {
            // Removing an AspNetUsers row removes that user's signatures through the cascading
            // key.
            CreateTable(
                "dbo.UserSignatures",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.String(maxLength: 184),
                        Title = c.String(maxLength: 256),
                        SignatureText = c.String(),
                        AutomaticUse = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId);
            
            // The composite key allows each signature–mailbox pair once; deleting either side
            // deletes its pair rows.
            CreateTable(
                "dbo.UserSignatureServiceMailboxes",
                c => new
                    {
                        UserSignature_Id = c.Int(nullable: false),
                        ServiceMailbox_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserSignature_Id, t.ServiceMailbox_Id })
                .ForeignKey("dbo.UserSignatures", t => t.UserSignature_Id, cascadeDelete: true)
                .ForeignKey("dbo.ServiceMailboxes", t => t.ServiceMailbox_Id, cascadeDelete: true)
                .Index(t => t.UserSignature_Id)
                .Index(t => t.ServiceMailbox_Id);
			
			// Remove user field signatures to prevent FK violation
	        Sql(
				@"DELETE FROM dbo.SubmitterBoxFields WHERE UserFieldId IN (SELECT Id FROM dbo.UserFields WHERE FieldType = 12)");

	        Sql(
				@"DELETE
                FROM dbo.UserFields
                WHERE FieldType = 12");

			// Create user signatures from current message signatures
            Sql(
                @"INSERT INTO dbo.UserSignatures (UserId, Title, SignatureText, AutomaticUse)
                SELECT UserProviderKey, '1.', MessageSignature, 1
                FROM dbo.UserDetails
                WHERE MessageSignature is not null");

            // Dropped only after the INSERT has read MessageSignature: a user whose
            // MessageSignature is 'Regards' becomes one row titled '1.' with AutomaticUse set.
            DropColumn("dbo.UserDetails", "MessageSignature");
            // MessageSignatureFirstOnly is not copied; every migrated signature gets AutomaticUse
            // 1 whatever this flag held.
            DropColumn("dbo.UserDetails", "MessageSignatureFirstOnly");
        }
        
        public override void Down()
        {
            // Both columns return empty: signatures held in UserSignatures are not written back
            // before that table is dropped.
            AddColumn("dbo.UserDetails", "MessageSignatureFirstOnly", c => c.Boolean(nullable: false));
            AddColumn("dbo.UserDetails", "MessageSignature", c => c.String());
            // Keys and indexes go before the tables, and the join table goes before UserSignatures
            // because its UserSignature_Id key references it.
            DropForeignKey("dbo.UserSignatures", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.UserSignatureServiceMailboxes", "ServiceMailbox_Id", "dbo.ServiceMailboxes");
            DropForeignKey("dbo.UserSignatureServiceMailboxes", "UserSignature_Id", "dbo.UserSignatures");
            DropIndex("dbo.UserSignatureServiceMailboxes", new[] { "ServiceMailbox_Id" });
            DropIndex("dbo.UserSignatureServiceMailboxes", new[] { "UserSignature_Id" });
            DropIndex("dbo.UserSignatures", new[] { "UserId" });
            DropTable("dbo.UserSignatureServiceMailboxes");
            DropTable("dbo.UserSignatures");
        }
    }
}
