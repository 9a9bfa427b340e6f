/*
 * Adds the non-nullable DenyEditingBySubmitter flag to CustomFormFields, and Down drops it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class CustomFormFieldReadOnly : DbMigration
    {
        public override void Up()
        {
            // With no default given, EF fills existing rows with false.
            AddColumn("dbo.CustomFormFields", "DenyEditingBySubmitter", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomFormFields", "DenyEditingBySubmitter");
        }
    }
}
