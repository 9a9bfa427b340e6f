/*
 * Adds a SubmitterBoxFields table whose rows each optionally point to a user field or a customer
 * field, then seeds it with starting rows. Down removes the table again.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class ChangesInSubmitterBox : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.SubmitterBoxFields",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Index = c.Int(nullable: false),
                        IsFullName = c.Boolean(nullable: false),
                        UserFieldId = c.Int(),
                        CustomerFieldId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomerFields", t => t.CustomerFieldId)
                .ForeignKey("dbo.UserFields", t => t.UserFieldId)
                .Index(t => t.UserFieldId)
                .Index(t => t.CustomerFieldId);

            // Seed row with IsFullName set and both field keys null. It must run after CreateTable
            // so that the table and its identity Id exist.
            Sql(@"INSERT INTO dbo.SubmitterBoxFields ([Index], IsFullName, UserFieldId, CustomerFieldId) VALUES (0,1,NULL,NULL)");
            // Adds one row per CustomerFields row whose FieldType is 1, each with Index 0 and
            // IsFullName 0. If no row matches, nothing is inserted.
            Sql("INSERT INTO dbo.SubmitterBoxFields ([Index], IsFullName, UserFieldId, CustomerFieldId) SELECT  0,0,NULL,id FROM CustomerFields WHERE FieldType = " + 1.ToString());
        }
        
        public override void Down()
        {
            // Foreign keys and indexes are dropped before DropTable. The seeded rows disappear
            // along with the table.
            DropForeignKey("dbo.SubmitterBoxFields", "UserFieldId", "dbo.UserFields");
            DropForeignKey("dbo.SubmitterBoxFields", "CustomerFieldId", "dbo.CustomerFields");
            DropIndex("dbo.SubmitterBoxFields", new[] { "CustomerFieldId" });
            DropIndex("dbo.SubmitterBoxFields", new[] { "UserFieldId" });
            DropTable("dbo.SubmitterBoxFields");
        }
    }
}
