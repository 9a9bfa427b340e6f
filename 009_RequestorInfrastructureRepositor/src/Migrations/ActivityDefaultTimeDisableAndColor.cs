/*
 * Adds Color, DefaultTimeInMinutes and Default columns to dbo.Activities and fills them with SQL
 * updates; Down drops the same three columns.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ActivityDefaultTimeDisableAndColor : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Activities", "Color", c => c.String(nullable: false, maxLength: 32));
            AddColumn("dbo.Activities", "DefaultTimeInMinutes", c => c.Long(nullable: false));
            AddColumn("dbo.Activities", "Default", c => c.Boolean(nullable: false));
            // 1.ToString() yields "1", so this sets 60 minutes only on rows where Type = 1.
            Sql("UPDATE dbo.Activities SET DefaultTimeInMinutes = 60 WHERE Type = " + 1.ToString());
            // Default is bracketed because DEFAULT is a T-SQL keyword; TOP (1) flags at most one
            // enabled row.
            Sql("UPDATE TOP (1) dbo.Activities SET [Default] = 1 WHERE Disabled = 0");
            Sql("UPDATE dbo.Activities SET Color = '#FF9900'");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Activities", "Default");
            DropColumn("dbo.Activities", "DefaultTimeInMinutes");
            DropColumn("dbo.Activities", "Color");
        }
    }
}
