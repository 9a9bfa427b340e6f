/*
 * Adds a Color column of up to 32 characters to OperatorGroups and sets it on existing rows; Down
 * drops it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class OperatorGroupColor : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.OperatorGroups", "Color", c => c.String(maxLength: 32));
			
            // Fills only rows that exist now; groups inserted later keep null unless Color is
            // given.
            Sql(@"UPDATE dbo.OperatorGroups SET Color = '#FF9900'");
		}

		public override void Down()
        {
            DropColumn("dbo.OperatorGroups", "Color");
        }
    }
}
