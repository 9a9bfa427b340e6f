/*
 * Creates the CallUserBoxFields table and seeds it with four rows, each with an index, a type code
 * and an optional link to a user field or a customer field. Down removes the foreign keys and
 * indexes before dropping the table.
 */
using System;
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class CallUserBoxFields : DbMigration
    {
        public override void Up()
        {
            // Both link columns are nullable, so a row may point to a user field, a customer field
            // or neither. The seed row with Index 0 sets both to NULL.
            CreateTable(
                "dbo.CallUserBoxFields",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Index = c.Int(nullable: false),
                        Type = c.Int(nullable: false),
                        UserFieldId = c.Int(),
                        CustomerFieldId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomerFields", t => t.CustomerFieldId)
                .ForeignKey("dbo.UserFields", t => t.UserFieldId)
                .Index(t => t.UserFieldId)
                .Index(t => t.CustomerFieldId);
            
            // Build the default Requestor references.
            Sql(@"
                INSERT INTO dbo.CallUserBoxFields ([Index], [Type], UserFieldId, CustomerFieldId) VALUES (0, 3, NULL, NULL);
                INSERT INTO dbo.CallUserBoxFields ([Index], [Type], UserFieldId, CustomerFieldId) VALUES (3, 2, NULL, 1);
                INSERT INTO dbo.CallUserBoxFields ([Index], [Type], UserFieldId, CustomerFieldId) VALUES (1, 1, 6, NULL);
                INSERT INTO dbo.CallUserBoxFields ([Index], [Type], UserFieldId, CustomerFieldId) VALUES (2, 1, 5, NULL);
            ");
        }
        
        /// <summary>
        /// The foreign keys are dropped first, because the indexes on their columns and the table
        /// itself can't go while the constraints still refer to them.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.CallUserBoxFields", "UserFieldId", "dbo.UserFields");
            DropForeignKey("dbo.CallUserBoxFields", "CustomerFieldId", "dbo.CustomerFields");
            DropIndex("dbo.CallUserBoxFields", new[] { "CustomerFieldId" });
            DropIndex("dbo.CallUserBoxFields", new[] { "UserFieldId" });
            DropTable("dbo.CallUserBoxFields");
        }
    }
}
