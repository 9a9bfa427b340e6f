/*
 * Makes UserId required on UserSignatures and PasswordChangeLogs and switches both foreign keys to
 * AspNetUsers to cascade delete, rebuilding the indexes around the column change. Down makes the
 * columns nullable again and restores the foreign keys without cascade.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UserSignatures_PasswordChangeLogs_NotNullUserId : DbMigration
    {
        public override void Up()
        {
            // Null UserIds must be gone before the AlterColumn below makes the column NOT NULL, or
            // that change fails.
            Sql("DELETE FROM [dbo].[UserSignatures] WHERE UserId IS NULL"); //We mustn't delete PasswordLogs, because we can not check PasswordHistory wihout them. But we can delete UserSignatures because we can check whether the current UserSignature is Normal or Broken.
            // The foreign keys and indexes on UserId are dropped first because SQL Server will not
            // alter a column that an index or constraint depends on.
            DropForeignKey("dbo.UserSignatures", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.PasswordChangeLogs", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.UserSignatures", new[] { "UserId" });
            DropIndex("dbo.PasswordChangeLogs", new[] { "UserId" });
            AlterColumn("dbo.UserSignatures", "UserId", c => c.String(nullable: false, maxLength: 184));
            AlterColumn("dbo.PasswordChangeLogs", "UserId", c => c.String(nullable: false, maxLength: 184));
            CreateIndex("dbo.UserSignatures", "UserId");
            CreateIndex("dbo.PasswordChangeLogs", "UserId");
            // With cascadeDelete, deleting an AspNetUsers row also deletes that user's signatures
            // and password change logs.
            AddForeignKey("dbo.UserSignatures", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.PasswordChangeLogs", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.PasswordChangeLogs", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.UserSignatures", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.PasswordChangeLogs", new[] { "UserId" });
            DropIndex("dbo.UserSignatures", new[] { "UserId" });
            AlterColumn("dbo.PasswordChangeLogs", "UserId", c => c.String(maxLength: 184));
            AlterColumn("dbo.UserSignatures", "UserId", c => c.String(maxLength: 184));
            CreateIndex("dbo.PasswordChangeLogs", "UserId");
            CreateIndex("dbo.UserSignatures", "UserId");
            AddForeignKey("dbo.PasswordChangeLogs", "UserId", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.UserSignatures", "UserId", "dbo.AspNetUsers", "Id");
        }
    }
}
