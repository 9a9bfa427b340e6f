namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.CodeDom.Compiler;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AspNetUsersFixes_NotificationsIndex : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AspNetUsersFixes_NotificationsIndex));

        public override void Up()
        {
            DropIndex("dbo.AspNetUsers", "UserNameIndex");

            // First fix all truncated data.
            Sql("UPDATE dbo.AspNetUsers SET UserName = LEFT(UserName, 256)");
            Sql("DELETE FROM dbo.AspNetUsers WHERE UserName IS NULL");

            AlterColumn("dbo.AspNetUsers", "UserName", c => c.String(nullable: false, maxLength: 256));

            CreateIndex("dbo.AspNetUsers", "AccountStorage");
            CreateIndex("dbo.AspNetUsers", "Email");
            CreateIndex("dbo.AspNetUsers", "UserName");
            CreateIndex("dbo.Notifications", "ReadDateUtc");
        }

        public override void Down()
        {
            DropIndex("dbo.Notifications", new[] { "ReadDateUtc" });
            DropIndex("dbo.AspNetUsers", new[] { "UserName" });
            DropIndex("dbo.AspNetUsers", new[] { "Email" });
            DropIndex("dbo.AspNetUsers", new[] { "AccountStorage" });
        }

        string IMigrationMetadata.Id
        {
            get { return "201711012334521_AspNetUsersFixes_NotificationsIndex"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
