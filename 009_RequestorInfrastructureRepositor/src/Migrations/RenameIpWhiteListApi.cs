/*
 * Renames the IpBlackLists and IpWhiteListApis tables to singular names.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class RenameIpWhiteListApi : DbMigration
    {
        public override void Up()
        {
            RenameTable("dbo.IpBlackLists", "IpBlackList");
            RenameTable("dbo.IpWhiteListApis", "IpWhiteListApi");
        }
        
        public override void Down()
        {
            // Down undoes Up in reverse order, starting from the singular names that Up produced.
            RenameTable("dbo.IpWhiteListApi", "IpWhiteListApis");
            RenameTable("dbo.IpBlackList", "IpBlackLists");
        }
    }
}
