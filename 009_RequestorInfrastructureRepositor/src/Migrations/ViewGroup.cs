using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ViewGroup : DbMigration, IMigrationMetadata
    {
        #region Designer code

        private readonly ResourceManager Resources = new ResourceManager(typeof(ViewGroup));

        string IMigrationMetadata.Id
        {
            get { return "201805291125082_ViewGroup"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        #endregion

        #region Up operations

        public override void Up()
        {
            #region drop old FKs, tables and indexes

                        DropForeignKey("dbo.ViewCustomers", "View_ViewId", "dbo.Views");
            DropForeignKey("dbo.ViewCustomers", "Customer_Id", "dbo.Customers");
            DropForeignKey("dbo.ViewInternalGroups", "View_ViewId", "dbo.Views");
            DropForeignKey("dbo.ViewInternalGroups", "InternalGroup_Id", "dbo.InternalGroups");
            DropForeignKey("dbo.ViewOperatorGroups", "View_ViewId", "dbo.Views");
            DropForeignKey("dbo.ViewOperatorGroups", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.ViewShareUsers", "ViewId", "dbo.Views");
            DropIndex("dbo.ViewShareUsers", new[] { "ViewId" });
            DropIndex("dbo.ViewCustomers", new[] { "View_ViewId" });
            DropIndex("dbo.ViewCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.ViewInternalGroups", new[] { "View_ViewId" });
            DropIndex("dbo.ViewInternalGroups", new[] { "InternalGroup_Id" });
            DropIndex("dbo.ViewOperatorGroups", new[] { "View_ViewId" });
            DropIndex("dbo.ViewOperatorGroups", new[] { "OperatorGroup_Id" });

            #endregion
            #region create new tables

            CreateTable(
                "dbo.ViewGroups",
                c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    IsMain = c.Boolean(nullable: false),
                    UserProviderKey = c.String(maxLength: 184, unicode: false),
                    Color = c.String(maxLength: 32),
                    Name = c.String(nullable: false, maxLength: 256),
                    ShareType = c.Int(nullable: false),
                    AdministratorsCanEdit = c.Boolean(nullable: false),
                    ShowOnDesktopDefault = c.Boolean(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AspNetUsers", t => t.UserProviderKey)
                .Index(t => t.UserProviderKey);

            CreateTable(
                "dbo.ViewGroupShareUsers",
                c => new
                {
                    UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                    ViewGroupId = c.Int(nullable: false),
                })
                .PrimaryKey(t => new { t.UserProviderKey, t.ViewGroupId })
                .ForeignKey("dbo.ViewGroups", t => t.ViewGroupId, cascadeDelete: true)
                .Index(t => t.ViewGroupId);

            CreateTable(
                "dbo.ViewGroupUsers",
                c => new
                {
                    UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                    ViewGroupId = c.Int(nullable: false),
                    Index = c.Int(nullable: false),
                    Open = c.Boolean(nullable: false),
                    Favorite = c.Boolean(nullable: false),
                })
                .PrimaryKey(t => new { t.UserProviderKey, t.ViewGroupId })
                .ForeignKey("dbo.ViewGroups", t => t.ViewGroupId, cascadeDelete: true)
                .Index(t => t.ViewGroupId);

            CreateTable(
                "dbo.ViewGroupCustomers",
                c => new
                {
                    ViewGroup_Id = c.Int(nullable: false),
                    Customer_Id = c.Int(nullable: false),
                })
                .PrimaryKey(t => new { t.ViewGroup_Id, t.Customer_Id })
                .ForeignKey("dbo.ViewGroups", t => t.ViewGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Customers", t => t.Customer_Id, cascadeDelete: true)
                .Index(t => t.ViewGroup_Id)
                .Index(t => t.Customer_Id);

            CreateTable(
                "dbo.ViewGroupInternalGroups",
                c => new
                {
                    ViewGroup_Id = c.Int(nullable: false),
                    InternalGroup_Id = c.Int(nullable: false),
                })
                .PrimaryKey(t => new { t.ViewGroup_Id, t.InternalGroup_Id })
                .ForeignKey("dbo.ViewGroups", t => t.ViewGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.InternalGroups", t => t.InternalGroup_Id, cascadeDelete: true)
                .Index(t => t.ViewGroup_Id)
                .Index(t => t.InternalGroup_Id);

            CreateTable(
                "dbo.ViewGroupOperatorGroups",
                c => new
                {
                    ViewGroup_Id = c.Int(nullable: false),
                    OperatorGroup_Id = c.Int(nullable: false),
                })
                .PrimaryKey(t => new { t.ViewGroup_Id, t.OperatorGroup_Id })
                .ForeignKey("dbo.ViewGroups", t => t.ViewGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .Index(t => t.ViewGroup_Id)
                .Index(t => t.OperatorGroup_Id);

            #endregion
            #region add/drop columns in existing table Views

            AddColumn("dbo.Views", "Color", c => c.String(maxLength: 32));
            AddColumn("dbo.Views", "ModifiedDateUtc", c => c.DateTime(nullable: false));
            AddColumn("dbo.Views", "ViewGroupId", c => c.Int(nullable: false));

            #endregion
            #region delete in tables ViewUsers

            Sql(@"DELETE vu FROM dbo.ViewUsers vu INNER JOIN dbo.Views v ON v.ViewId = vu.ViewId WHERE v.Draft = 1 OR v.ShareType = 1");

            #endregion
            #region set ModifiedDateUtc

            Sql("UPDATE [dbo].[Views] SET [ModifiedDateUtc] = GETUTCDATE()");

            #endregion
            #region add ViewGroup MAIN

            Sql(@"INSERT INTO dbo.ViewGroups (IsMain, UserProviderKey, Name, ShareType, AdministratorsCanEdit, ShowOnDesktopDefault)
                SELECT DISTINCT 1, UserProviderKey, 'System view group', 1, 0, 0 FROM dbo.Views");
            
            #endregion
            #region add ViewGroup ONLYME

                        Sql(@"UPDATE dbo.Views SET ViewGroupId = (SELECT TOP(1) Id FROM dbo.ViewGroups WHERE (dbo.ViewGroups.UserProviderKey = dbo.Views.UserProviderKey OR dbo.ViewGroups.UserProviderKey IS NULL AND dbo.Views.UserProviderKey IS NULL) AND IsMain = 1) 
                WHERE Draft = 1 OR ShareType = 1");

            #endregion
            #region add ViewGroups other

                        Sql(@"
                DECLARE @ShareType int
                DECLARE @UserProviderKey varchar(max)
                DECLARE @Index varchar(max)
                DECLARE @SharedUserProviderKeys varchar(max)
                DECLARE @SharedCustomerIds varchar(max)
                DECLARE @SharedInternalGroupIds varchar(max)
                DECLARE @SharedOperatorGroupIds varchar(max)
                DECLARE @ShowOnDesktopDefault int
                DECLARE @ViewGroupId int
                DECLARE @ViewId int

                -- 
                SET @Index = 0;

                -- pohledy se sdílením
                DECLARE MY_CURSOR CURSOR 
                  LOCAL STATIC READ_ONLY FORWARD_ONLY
                FOR 
                SELECT ShareType, UserProviderKey, SharedUserProviderKeys, SharedCustomerIds, SharedInternalGroupIds, SharedOperatorGroupIds, MAX(ViewId), ShowOnDesktopDefault
                FROM (SELECT ShareType, UserProviderKey, ViewId, ShowOnDesktopDefault,
                    ISNULL ((STUFF((SELECT ';' + dbo.ViewShareUsers.UserProviderKey FROM dbo.ViewShareUsers WHERE dbo.Views.ViewId = dbo.ViewShareUsers.ViewId FOR XML PATH('')), 1,1, '')), '-1') AS SharedUserProviderKeys,
                    ISNULL ((STUFF((SELECT ';' + CONVERT(VARCHAR(MAX), dbo.ViewCustomers.Customer_Id) FROM dbo.ViewCustomers WHERE dbo.Views.ViewId = dbo.ViewCustomers.View_ViewId FOR XML PATH('')), 1,1, '')), -1) AS SharedCustomerIds,
                    ISNULL ((STUFF((SELECT ';' + CONVERT(VARCHAR(MAX), dbo.ViewInternalGroups.InternalGroup_Id) FROM dbo.ViewInternalGroups WHERE dbo.Views.ViewId = dbo.ViewInternalGroups.View_ViewId FOR XML PATH('')), 1,1, '')), -1) AS SharedInternalGroupIds,
                    ISNULL ((STUFF((SELECT ';' + CONVERT(VARCHAR(MAX), dbo.ViewOperatorGroups.OperatorGroup_Id) FROM dbo.ViewOperatorGroups WHERE dbo.Views.ViewId = dbo.ViewOperatorGroups.View_ViewId FOR XML PATH('')), 1,1, '')), -1) AS SharedOperatorGroupIds
                FROM dbo.Views 
                WHERE NOT ShareType = 1 AND Draft = 0) v
				GROUP BY ShareType, UserProviderKey, SharedUserProviderKeys, SharedCustomerIds, SharedInternalGroupIds, SharedOperatorGroupIds, ShowOnDesktopDefault
                ORDER BY Count(*) DESC

                OPEN MY_CURSOR
                FETCH NEXT FROM MY_CURSOR INTO @ShareType, @UserProviderKey, @SharedUserProviderKeys, @SharedCustomerIds, @SharedInternalGroupIds, @SharedOperatorGroupIds, @ViewId, @ShowOnDesktopDefault
                WHILE @@FETCH_STATUS = 0
                BEGIN 
                    SET @Index = @Index + 1;

                    INSERT INTO dbo.ViewGroups(IsMain, UserProviderKey, Name, ShareType, AdministratorsCanEdit, ShowOnDesktopDefault)
                    VALUES(0, @UserProviderKey, 'S' + @Index, @ShareType, 1, @ShowOnDesktopDefault);

                    -- id nové skupiny
                    SET @ViewGroupId = SCOPE_IDENTITY(); 

                    UPDATE dbo.Views SET ViewGroupId = @ViewGroupId 
                    WHERE ViewId IN (SELECT ViewId
                    FROM (SELECT ShareType, UserProviderKey, ViewId, ShowOnDesktopDefault,
                        ISNULL ((STUFF((SELECT ';' + dbo.ViewShareUsers.UserProviderKey FROM dbo.ViewShareUsers WHERE dbo.Views.ViewId = dbo.ViewShareUsers.ViewId FOR XML PATH('')), 1,1, '')), '-1') AS SharedUserProviderKeys,
                        ISNULL ((STUFF((SELECT ';' + CONVERT(VARCHAR(MAX), dbo.ViewCustomers.Customer_Id) FROM dbo.ViewCustomers WHERE dbo.Views.ViewId = dbo.ViewCustomers.View_ViewId FOR XML PATH('')), 1,1, '')), -1) AS SharedCustomerIds,
                        ISNULL ((STUFF((SELECT ';' + CONVERT(VARCHAR(MAX), dbo.ViewInternalGroups.InternalGroup_Id) FROM dbo.ViewInternalGroups WHERE dbo.Views.ViewId = dbo.ViewInternalGroups.View_ViewId FOR XML PATH('')), 1,1, '')), -1) AS SharedInternalGroupIds,
                        ISNULL ((STUFF((SELECT ';' + CONVERT(VARCHAR(MAX), dbo.ViewOperatorGroups.OperatorGroup_Id) FROM dbo.ViewOperatorGroups WHERE dbo.Views.ViewId = dbo.ViewOperatorGroups.View_ViewId FOR XML PATH('')), 1,1, '')), -1) AS SharedOperatorGroupIds
                    FROM dbo.Views 
                    WHERE NOT ShareType = 1 AND Draft = 0) AS v
                    WHERE v.ShareType = @ShareType AND (v.UserProviderKey = @UserProviderKey OR v.UserProviderKey IS NULL AND @UserProviderKey IS NULL) AND v.SharedUserProviderKeys = @SharedUserProviderKeys AND
                        v.SharedCustomerIds = @SharedCustomerIds AND v.SharedInternalGroupIds = @SharedInternalGroupIds AND v.SharedOperatorGroupIds = @SharedOperatorGroupIds AND
                        v.ShowOnDesktopDefault = @ShowOnDesktopDefault);
                    
                    -- naplnění vazební tabulky na users
                    INSERT INTO dbo.ViewGroupShareUsers (ViewGroupId,UserProviderKey)
                    SELECT @ViewGroupId, UserProviderKey FROM dbo.ViewShareUsers WHERE ViewId = @ViewId;
                    -- naplnění vazební tabulky na customers
                    INSERT INTO dbo.ViewGroupCustomers (ViewGroup_Id,Customer_Id)
                    SELECT @ViewGroupId, Customer_Id FROM dbo.ViewCustomers WHERE View_ViewId = @ViewId;
                    -- naplnění vazební tabulky na internal groups
                    INSERT INTO dbo.ViewGroupInternalGroups (ViewGroup_Id,InternalGroup_Id)
                    SELECT @ViewGroupId, InternalGroup_Id FROM dbo.ViewInternalGroups WHERE View_ViewId = @ViewId;
                    -- naplnění vazební tabulky na operator groups
                    INSERT INTO dbo.ViewGroupOperatorGroups (ViewGroup_Id,OperatorGroup_Id)
                    SELECT @ViewGroupId, OperatorGroup_Id FROM dbo.ViewOperatorGroups WHERE View_ViewId = @ViewId;

                    FETCH NEXT FROM MY_CURSOR INTO @ShareType, @UserProviderKey, @SharedUserProviderKeys, @SharedCustomerIds, @SharedInternalGroupIds, @SharedOperatorGroupIds, @ViewId, @ShowOnDesktopDefault
                END
                CLOSE MY_CURSOR
                DEALLOCATE MY_CURSOR
            ");

            #endregion
            #region set NULL UserProviderKey in not exists users

            Sql("UPDATE v SET v.UserProviderKey = NULL FROM dbo.Views v LEFT JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = v.UserProviderKey WHERE dbo.AspNetUsers.Id IS NULL");
            Sql("UPDATE v SET v.UserProviderKey = NULL FROM dbo.ViewGroups v LEFT JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = v.UserProviderKey WHERE dbo.AspNetUsers.Id IS NULL");

            #endregion
            #region remove ONLYME views with NULL UserProviderKey

            // jsou to soukrome skupiny bez uzivatele, preda se pohledum/skupinam defaultni barva

            Sql(@"DELETE v FROM dbo.Views v LEFT JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = v.UserProviderKey WHERE dbo.AspNetUsers.Id IS NULL AND (Draft = 1 OR ShareType = 1)");
            Sql(@"DELETE v FROM dbo.ViewGroups v LEFT JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = v.UserProviderKey WHERE dbo.AspNetUsers.Id IS NULL AND ShareType = 1");

            #endregion
            #region set Color

            Sql("UPDATE dbo.Views SET Color = '#808080'");
            Sql("UPDATE dbo.ViewGroups SET Color = '#FF9900'");

            #endregion
            #region Add ViewGroupUsers

                        Sql(@"INSERT INTO ViewGroupUsers (UserProviderKey, ViewGroupId, [Index], [Open] , Favorite)
                SELECT [dbo].[ViewUsers].[UserProviderKey]
	                  ,ViewGroupId
	                  ,CAST(CASE WHEN IsMain = 1 THEN -1 ELSE MIN([dbo].[ViewUsers].[Index]) END AS int) as [Index]
	                  , 1
	                  , 1
                  FROM [dbo].[ViewUsers]
                  INNER JOIN Views ON Views.ViewId = [dbo].[ViewUsers].ViewId
                  INNER JOIN ViewGroups ON ViewGroups.Id = [dbo].[Views].ViewGroupId
                  GROUP BY ViewGroupId, [dbo].[ViewUsers].[UserProviderKey],ViewGroups.IsMain");
            
            #endregion
            #region Update favorites

            Sql(@"UPDATE ViewGroupUsers SET Favorite = 0 WHERE 
                (SELECT COUNT(*) FROM ViewUsers INNER JOIN Views ON Views.ViewId = ViewUsers.ViewId WHERE Favorite = 0 AND ViewUsers.UserProviderKey = ViewGroupUsers.UserProviderKey AND ViewGroupUsers.ViewGroupId = Views.ViewGroupId) = 
                (SELECT COUNT(*) FROM ViewUsers INNER JOIN Views ON Views.ViewId = ViewUsers.ViewId WHERE ViewUsers.UserProviderKey = ViewGroupUsers.UserProviderKey AND ViewGroupUsers.ViewGroupId = Views.ViewGroupId)");
            
            #endregion
            #region VLOŽENÍ do ViewGroupUsers

                        Sql(@"INSERT INTO dbo.ViewGroupUsers (UserProviderKey, ViewGroupId, [Index], Favorite, [Open])
                SELECT dbo.ViewGroups.UserProviderKey, dbo.ViewGroups.Id, -1, 1, 1 FROM dbo.ViewGroups WHERE IsMain = 1");

            #endregion
            #region create index and add foreign key

            CreateIndex("dbo.Views", "ViewGroupId");
            AddForeignKey("dbo.Views", "ViewGroupId", "dbo.ViewGroups", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Views", "UserProviderKey", "dbo.AspNetUsers", "Id");

            #endregion

            DropColumn("dbo.Views", "ShareType");
            DropColumn("dbo.Views", "ShowOnDesktopDefault");
            DropColumn("dbo.Views", "AdministratorsCanEdit");
            DropTable("dbo.ViewShareUsers");
            DropTable("dbo.ViewCustomers");
            DropTable("dbo.ViewInternalGroups");
            DropTable("dbo.ViewOperatorGroups");
        }

        #endregion

        #region Down operations

        public override void Down()
        {
            throw new NotImplementedException("Tady (ViewGroup) neni implementovan downgrade DB");
        }

        #endregion
    }
}
