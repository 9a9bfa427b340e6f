/*
 * Replaces the semicolon-separated Users string on Folders and KbCategories with two join tables
 * that hold one row per user provider key and owner id. Up creates the tables, copies the existing
 * strings into them with raw SQL, and only then drops the old columns. Down adds the Users columns
 * back empty and drops the join tables, so the copied rows are not turned back into strings.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class KbCategoryAndFolderChangeUserFromStringToSpecialClasses : DbMigration
    {
        public override void Up()
        {
            this.CreateTable(
                "dbo.FolderUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184),
                        FolderId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.FolderId })
                .ForeignKey("dbo.Folders", t => t.FolderId, cascadeDelete: true)
                .Index(t => t.FolderId);
            
            this.CreateTable(
                "dbo.KbCategoryUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184),
                        KbCategoryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.KbCategoryId })
                .ForeignKey("dbo.KbCategories", t => t.KbCategoryId, cascadeDelete: true)
                .Index(t => t.KbCategoryId);

            // Each Users string is split by turning every ';' into '</M><M>' and wrapping it in
            // <M>...</M>, so 'a;b' becomes '<M>a</M><M>b</M>' and nodes('/M') yields the rows 'a'
            // and 'b'. A repeated key such as 'a;a' gives two rows with the same primary key,
            // which makes the insert fail.
            Sql(@"
Insert into dbo.KbCategoryUsers(KbCategoryId, UserProviderKey)
SELECT A.Id,  
     Split.a.value('.', 'VARCHAR(184)') AS Data  
 FROM  
 (
     SELECT Id,  
         CAST ('<M>' + REPLACE(Users, ';', '</M><M>') + '</M>' AS XML) AS Data  
     FROM  dbo.KbCategories WHERE Users IS NOT NULL
 ) AS A CROSS APPLY Data.nodes ('/M') AS Split(a); ");

            // Same split as above, applied to Folders into FolderUsers.
            Sql(@"
Insert into dbo.FolderUsers(FolderId, UserProviderKey)
SELECT A.Id,  
     Split.a.value('.', 'VARCHAR(184)') AS Data  
 FROM  
 (
     SELECT Id,  
         CAST ('<M>' + REPLACE(Users, ';', '</M><M>') + '</M>' AS XML) AS Data  
     FROM  dbo.Folders WHERE Users IS NOT NULL
 ) AS A CROSS APPLY Data.nodes ('/M') AS Split(a); ");

            // This runs after both inserts; dropping the columns earlier would lose the user lists
            // before they are copied.
            DropColumn("dbo.Folders", "Users");
            DropColumn("dbo.KbCategories", "Users");
        }
        
        public override void Down()
        {
            AddColumn("dbo.KbCategories", "Users", c => c.String());
            AddColumn("dbo.Folders", "Users", c => c.String());
            // Foreign keys and indexes are dropped before their tables.
            DropForeignKey("dbo.KbCategoryUsers", "KbCategoryId", "dbo.KbCategories");
            DropForeignKey("dbo.FolderUsers", "FolderId", "dbo.Folders");
            DropIndex("dbo.KbCategoryUsers", new[] { "KbCategoryId" });
            DropIndex("dbo.FolderUsers", new[] { "FolderId" });
            DropTable("dbo.KbCategoryUsers");
            DropTable("dbo.FolderUsers");
        }
    }
}
