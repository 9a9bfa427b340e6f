namespace Requestor.Infrastructure.Repository.EF.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
	public sealed class ViewUserRepairIndex : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
	{
		public override void Up()
		{

            Sql(@"DELETE us FROM dbo.ViewUsers us
                INNER JOIN dbo.Views v
                        ON v.ViewId = us.ViewId
                WHERE v.Draft = 1");

            Sql(@"DECLARE @i int
DECLARE @SelectedUserProviderKey varchar(max)
DECLARE @numrows int
DECLARE @UsersView TABLE (
    idx smallint Primary Key IDENTITY(1,1)
    , UserProviderKey varchar(max)
)
DECLARE @minIdx int
DECLARE @i2 int
DECLARE @numrows2 int
DECLARE @SelectedUserProviderKey2 varchar(max)
DECLARE @SelectedViewId int
DECLARE @UsersViewIndex TABLE (
    idx smallint Primary Key IDENTITY(0,1)
	, ViewId int
    , UserProviderKey varchar(max)
)


INSERT INTO @UsersView (UserProviderKey)
SELECT distinct [UserProviderKey] FROM dbo.ViewUsers
SET @i = 1
SET @numrows = (SELECT COUNT(*) FROM @UsersView)
IF @numrows > 0
    WHILE (@i <= (SELECT MAX(idx) FROM @UsersView))
    BEGIN
        SET @SelectedUserProviderKey = (SELECT UserProviderKey FROM @UsersView WHERE idx = @i)
		DELETE FROM @UsersViewIndex
		INSERT INTO @UsersViewIndex (ViewId,UserProviderKey)
		SELECT ViewId, UserProviderKey FROM dbo.ViewUsers WHERE UserProviderKey = @SelectedUserProviderKey Order by [Index]
		SET @i2 = (SELECT MIN(idx) FROM @UsersViewIndex)
		SET @minIdx = (SELECT MIN(idx) FROM @UsersViewIndex)
		SET @numrows2 = (SELECT COUNT(*) FROM @UsersViewIndex)
		IF @numrows2 > 0
			WHILE (@i2 <= (SELECT MAX(idx) FROM @UsersViewIndex))
			BEGIN
				SET @SelectedUserProviderKey2 = (SELECT UserProviderKey FROM @UsersViewIndex WHERE idx = @i2)
				SET @SelectedViewId = (SELECT ViewId FROM @UsersViewIndex WHERE idx = @i2)

				UPDATE dbo.ViewUsers
				SET [Index] = @i2 - @minIdx
				WHERE ViewId = @SelectedViewId AND UserProviderKey = @SelectedUserProviderKey2
				
				SET @i2 = @i2 + 1
			END

        SET @i = @i + 1
    END");

		}
		
		public override void Down()
		{
		}
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
		{
			get { return "201604201017561_ViewUserRepairIndex"; }
		}
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
		{
			get { return null; }
		}
		
		string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
		{
			get { return Resources.GetString("Target"); }
		}
		
		private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(ViewUserRepairIndex));
	}
}
