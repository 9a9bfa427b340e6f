namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class AdUserGroupChangePkType : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"IF (object_id(N'[dbo].[FK_dbo.UserAdUserGroups_dbo.AdUserGroups_AdUserGroup_Id]', N'F') IS NOT NULL)
                    BEGIN
                        ALTER TABLE [dbo].[AdUserGroupUsers] DROP CONSTRAINT [FK_dbo.UserAdUserGroups_dbo.AdUserGroups_AdUserGroup_Id]
                    END");
            DropForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1", "dbo.AdUserGroups");
            DropForeignKey("dbo.AdUserGroupUsers", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropForeignKey("dbo.OperatorGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropForeignKey("dbo.InternalGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropIndex("dbo.OperatorGroups", new[] { "AdUserGroup_Id" });
            DropIndex("dbo.InternalGroups", new[] { "AdUserGroup_Id" });
            DropIndex("dbo.AdUserGroupAdUserGroups", new[] { "AdUserGroup_Id" });
            DropIndex("dbo.AdUserGroupAdUserGroups", new[] { "AdUserGroup_Id1" });
            DropIndex("dbo.AdUserGroupUsers", new[] { "AdUserGroup_Id" });
            DropPrimaryKey("dbo.AdUserGroups");
            DropPrimaryKey("dbo.AdUserGroupUsers");
            DropPrimaryKey("dbo.AdUserGroupAdUserGroups");
            AlterColumn("dbo.AdUserGroups", "Id", c => c.String(nullable: false, maxLength: 256, unicode: false));
            AlterColumn("dbo.OperatorGroups", "AdUserGroup_Id", c => c.String(maxLength: 256, unicode: false));
            AlterColumn("dbo.InternalGroups", "AdUserGroup_Id", c => c.String(maxLength: 256, unicode: false));
            AlterColumn("dbo.AdUserGroupUsers", "AdUserGroup_Id", c => c.String(nullable: false, maxLength: 256, unicode: false));
            AlterColumn("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id", c => c.String(nullable: false, maxLength: 256, unicode: false));
            AlterColumn("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1", c => c.String(nullable: false, maxLength: 256, unicode: false));
            AddPrimaryKey("dbo.AdUserGroups", "Id");
            AddPrimaryKey("dbo.AdUserGroupUsers", new[] { "AdUserGroup_Id", "User_Id" });
            AddPrimaryKey("dbo.AdUserGroupAdUserGroups", new[] { "AdUserGroup_Id", "AdUserGroup_Id1" });
            CreateIndex("dbo.OperatorGroups", "AdUserGroup_Id");
            CreateIndex("dbo.InternalGroups", "AdUserGroup_Id");
            CreateIndex("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id");
            CreateIndex("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1");
            CreateIndex("dbo.AdUserGroupUsers", "AdUserGroup_Id");
            AddForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id", "dbo.AdUserGroups", "Id");
            AddForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1", "dbo.AdUserGroups", "Id");
            AddForeignKey("dbo.AdUserGroupUsers", "AdUserGroup_Id", "dbo.AdUserGroups", "Id", cascadeDelete: true);
            AddForeignKey("dbo.OperatorGroups", "AdUserGroup_Id", "dbo.AdUserGroups", "Id");
            AddForeignKey("dbo.InternalGroups", "AdUserGroup_Id", "dbo.AdUserGroups", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.InternalGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropForeignKey("dbo.OperatorGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropForeignKey("dbo.AdUserGroupUsers", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1", "dbo.AdUserGroups");
            DropForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id", "dbo.AdUserGroups");
            DropIndex("dbo.AdUserGroupUsers", new[] { "AdUserGroup_Id" });
            DropIndex("dbo.AdUserGroupAdUserGroups", new[] { "AdUserGroup_Id1" });
            DropIndex("dbo.AdUserGroupAdUserGroups", new[] { "AdUserGroup_Id" });
            DropIndex("dbo.InternalGroups", new[] { "AdUserGroup_Id" });
            DropIndex("dbo.OperatorGroups", new[] { "AdUserGroup_Id" });
            DropPrimaryKey("dbo.AdUserGroupAdUserGroups");
            DropPrimaryKey("dbo.AdUserGroupUsers");
            DropPrimaryKey("dbo.AdUserGroups");
            AlterColumn("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.AdUserGroupUsers", "AdUserGroup_Id", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.InternalGroups", "AdUserGroup_Id", c => c.String(maxLength: 256));
            AlterColumn("dbo.OperatorGroups", "AdUserGroup_Id", c => c.String(maxLength: 256));
            AlterColumn("dbo.AdUserGroups", "Id", c => c.String(nullable: false, maxLength: 256));
            AddPrimaryKey("dbo.AdUserGroupAdUserGroups", new[] { "AdUserGroup_Id", "AdUserGroup_Id1" });
            AddPrimaryKey("dbo.AdUserGroupUsers", new[] { "AdUserGroup_Id", "User_Id" });
            AddPrimaryKey("dbo.AdUserGroups", "Id");
            CreateIndex("dbo.AdUserGroupUsers", "AdUserGroup_Id");
            CreateIndex("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1");
            CreateIndex("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id");
            CreateIndex("dbo.InternalGroups", "AdUserGroup_Id");
            CreateIndex("dbo.OperatorGroups", "AdUserGroup_Id");
            AddForeignKey("dbo.InternalGroups", "AdUserGroup_Id", "dbo.AdUserGroups", "Id");
            AddForeignKey("dbo.OperatorGroups", "AdUserGroup_Id", "dbo.AdUserGroups", "Id");
            AddForeignKey("dbo.AdUserGroupUsers", "AdUserGroup_Id", "dbo.AdUserGroups", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id1", "dbo.AdUserGroups", "Id");
            AddForeignKey("dbo.AdUserGroupAdUserGroups", "AdUserGroup_Id", "dbo.AdUserGroups", "Id");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202003171137141_AdUserGroupChangePkType"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(AdUserGroupChangePkType));
    }
}
