namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class RemoveWrongColumnsForNotOperator : DbMigration
    {
        public override void Up()
        {
            Sql(@"DELETE FROM [dbo].[CustomColumns]
                    WHERE [ColumnFieldType] IN (13,14,46,49,401,53,54) AND [UserProviderKey] IN (SELECT UserId FROM [AspNetUserRoles] WHERE
                    UserId = [CustomColumns].[UserProviderKey] AND RoleId IN(SELECT Id FROM[dbo].[AspNetRoles] WHERE[Name] = 'SmartUser'))");

            Sql(@"DELETE FROM [dbo].[CustomColumns]
                    WHERE [ColumnFieldType] IN (13,14,46,49,401,53,54) AND [UserProviderKey] IN (SELECT UserId FROM [AspNetUserRoles] WHERE
                    UserId = [CustomColumns].[UserProviderKey] AND RoleId IN(SELECT Id FROM[dbo].[AspNetRoles] WHERE[Name] = 'EndUser'))");

            Sql("UPDATE dbo.KbArticleAttachments SET [IsImage] = 1 WHERE IsImage = 0 AND ContentType LIKE 'image/%'");
            Sql("UPDATE dbo.TicketUserMessageAttachments SET [IsImage] = 1 WHERE IsImage = 0 AND ContentType LIKE 'image/%'");
            Sql("UPDATE dbo.CustomerAttachments SET [IsImage] = 1 WHERE IsImage = 0 AND ContentType LIKE 'image/%'");
        }
        
        public override void Down()
        {
        }
    }
}
