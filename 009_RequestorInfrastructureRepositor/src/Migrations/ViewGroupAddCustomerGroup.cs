/*
 * Adds a many-to-many join table between view groups and customer groups, then adjusts rows in
 * UserDisplayFormFields with raw SQL. Down drops the join table along with its foreign keys and
 * indexes.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ViewGroupAddCustomerGroup : DbMigration
    {
        public override void Up()
        {
            // The composite primary key allows each view group and customer group pairing only
            // once. Cascade delete removes a pairing when either linked row is deleted.
            CreateTable(
                "dbo.ViewGroupCustomerGroups",
                c => new
                    {
                        ViewGroup_Id = c.Int(nullable: false),
                        CustomerGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ViewGroup_Id, t.CustomerGroup_Id })
                .ForeignKey("dbo.ViewGroups", t => t.ViewGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.CustomerGroups", t => t.CustomerGroup_Id, cascadeDelete: true)
                .Index(t => t.ViewGroup_Id)
                .Index(t => t.CustomerGroup_Id);
            // IF NOT EXISTS guards each insert, so running this again adds no second Type 2 row
            // with the same discriminator. The final delete removes Type 1000 rows that have no
            // CustomerFieldId and a UserSimpleRoleSpecificType of 1.
            Sql(@"IF NOT EXISTS (SELECT * FROM UserDisplayFormFields
                    WHERE [Type] = 2 AND Discriminator = 'UserSimpleRoleDisplayFormField')
                    BEGIN
                    INSERT INTO UserDisplayFormFields ([Index], [Type], Discriminator)
                    VALUES (0, 2, 'UserSimpleRoleDisplayFormField')
                    END
                    IF NOT EXISTS (SELECT * FROM UserDisplayFormFields
                    WHERE [Type] = 2 AND Discriminator = 'UserOperatorRoleDisplayFormField')
                    BEGIN
                    INSERT INTO UserDisplayFormFields ([Index], [Type], Discriminator)
                    VALUES (0, 2, 'UserOperatorRoleDisplayFormField')
                    END

                    DELETE UserDisplayFormFields FROM UserDisplayFormFields WHERE [Type] = 1000 AND [CustomerFieldId] IS NULL AND UserSimpleRoleSpecificType = 1");
        }
        
        public override void Down()
        {
            // Undoes the table steps of Up in reverse order: constraints first, then indexes, then
            // the table.
            DropForeignKey("dbo.ViewGroupCustomerGroups", "CustomerGroup_Id", "dbo.CustomerGroups");
            DropForeignKey("dbo.ViewGroupCustomerGroups", "ViewGroup_Id", "dbo.ViewGroups");
            DropIndex("dbo.ViewGroupCustomerGroups", new[] { "CustomerGroup_Id" });
            DropIndex("dbo.ViewGroupCustomerGroups", new[] { "ViewGroup_Id" });
            DropTable("dbo.ViewGroupCustomerGroups");
        }
    }
}
