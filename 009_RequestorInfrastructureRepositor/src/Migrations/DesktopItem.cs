namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class DesktopItem : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            DropIndex("dbo.DesktopItems", new[] { "ViewId" });
            DropPrimaryKey("dbo.DesktopItems");
            AddColumn("dbo.DesktopItems", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.DesktopItems", "Color", c => c.String(maxLength: 32));
            AddColumn("dbo.DesktopItems", "Name", c => c.String(maxLength: 256));
            AddColumn("dbo.DesktopItems", "Text", c => c.String());
            AddColumn("dbo.DesktopItems", "Deadline", c => c.DateTime());
            AddColumn("dbo.DesktopItems", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.DesktopItems", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.DesktopItems", "ViewId", c => c.Int());
            AlterColumn("dbo.DesktopItems", "Show", c => c.Boolean());
            AddPrimaryKey("dbo.DesktopItems", "Id");
            CreateIndex("dbo.DesktopItems", "ViewId");
            Sql("DELETE FROM [DesktopItems]\r\nDELETE FROM [DesktopGroups]");
            Sql("UPDATE dbo.DesktopItems SET Discriminator = 'DesktopView'");
            Sql("UPDATE v \r\n                SET v.ShowOnDesktopDefault = 1 \r\n                FROM dbo.Views AS v \r\n                INNER JOIN dbo.ViewUsers AS us\r\n                        ON v.ViewId = us.ViewId\r\n                WHERE v.Draft = 0 AND v.ShareType = 1 AND us.Favorite = 1");
            Sql("UPDATE dbo.Views \r\n                SET ShowOnDesktopDefault = 1\r\n                WHERE Draft = 0 AND ShareType != 1");
            Sql("INSERT INTO dbo.DesktopItems ([UserProviderKey], [ViewId], [GroupId], [Show], [Discriminator], [Index]) \r\n                SELECT viewuser.UserProviderKey, viewuser.ViewId, NULL, 0, 'DesktopView', 0 FROM dbo.ViewUsers as viewuser WHERE viewuser.Favorite = 0");
        }
        
        public override void Down()
        {
            DropIndex("dbo.DesktopItems", new[] { "ViewId" });
            DropPrimaryKey("dbo.DesktopItems");
            AlterColumn("dbo.DesktopItems", "Show", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DesktopItems", "ViewId", c => c.Int(nullable: false));
            AlterColumn("dbo.DesktopItems", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            DropColumn("dbo.DesktopItems", "Discriminator");
            DropColumn("dbo.DesktopItems", "Deadline");
            DropColumn("dbo.DesktopItems", "Text");
            DropColumn("dbo.DesktopItems", "Name");
            DropColumn("dbo.DesktopItems", "Color");
            DropColumn("dbo.DesktopItems", "Id");
            AddPrimaryKey("dbo.DesktopItems", new[] { "UserProviderKey", "ViewId" });
            CreateIndex("dbo.DesktopItems", "ViewId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201602291119593_DesktopItem"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(DesktopItem));
    }
}
