/*
 * Up and Down change no schema or data, so applying this step only records it in the migration
 * history.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using Requestor.Domain.Model.Enumerations;
    using System.Data.Entity.Migrations;
    using System.Linq;
    using System.Collections.Generic;

    public partial class EmailNotificationServiceMailboxFix : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
