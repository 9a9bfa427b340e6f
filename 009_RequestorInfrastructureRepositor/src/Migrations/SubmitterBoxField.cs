/*
 * Replaces the IsFullName flag of SubmitterBoxFields with an integer Type column, filled from each
 * row's user field, customer field or full-name markers.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using Requestor.Domain.Enumerations;
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SubmitterBoxField : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.SubmitterBoxFields", "Type", c => c.Int(nullable: false));
            // Rows matching none of these updates keep the new column's initial value.
            Sql("UPDATE dbo.SubmitterBoxFields SET Type = " + (int)Requestor.Domain.Enumerations.SubmitterBoxFieldEnum.UserField + " WHERE UserFieldId IS NOT NULL");
            Sql("UPDATE dbo.SubmitterBoxFields SET Type = " + (int)Requestor.Domain.Enumerations.SubmitterBoxFieldEnum.CustomerField + " WHERE CustomerFieldId IS NOT NULL");
            // Runs last, so IsFullName wins over any field id; it must precede the drop.
            Sql("UPDATE dbo.SubmitterBoxFields SET Type = " + (int)Requestor.Domain.Enumerations.SubmitterBoxFieldEnum.UserFullName + " WHERE IsFullName = 1");
            DropColumn("dbo.SubmitterBoxFields", "IsFullName");
        }
        
        public override void Down()
        {
            // IsFullName comes back unfilled; Type values are not copied back into it.
            AddColumn("dbo.SubmitterBoxFields", "IsFullName", c => c.Boolean(nullable: false));
            DropColumn("dbo.SubmitterBoxFields", "Type");
        }
    }
}
