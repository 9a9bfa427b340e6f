/*
 * Rewrites every tag of Type 0 to Type 1; Down leaves tags as they are.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FixTagType : DbMigration
    {
        public override void Up()
        {
            Sql(@"UPDATE [Tags] SET [Type] = 1 WHERE [Type] = 0");
        }
        
        public override void Down()
        {
        }
    }
}
