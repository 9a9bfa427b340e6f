/*
 * Adds a join table linking call sessions to category items, and removes it again on rollback. Up
 * creates the table, and Down undoes it step by step in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RelationBetweenCategoryAndCall : DbMigration
    {
        public override void Up()
        {
            // The composite primary key lets each session and category pair appear only once.
            // Cascading deletes remove pair rows when either the call session or the category item
            // is deleted.
            CreateTable(
                "dbo.CallSessionCategoryItems",
                c => new
                    {
                        CallSession_UniqueId = c.String(nullable: false, maxLength: 50),
                        CategoryItem_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CallSession_UniqueId, t.CategoryItem_Id })
                .ForeignKey("dbo.CallSessions", t => t.CallSession_UniqueId, cascadeDelete: true)
                .ForeignKey("dbo.CategoryItems", t => t.CategoryItem_Id, cascadeDelete: true)
                .Index(t => t.CallSession_UniqueId)
                .Index(t => t.CategoryItem_Id);
        }
        
        public override void Down()
        {
            // The foreign keys are dropped before the indexes and the table, so no constraint
            // still refers to the columns being removed.
            DropForeignKey("dbo.CallSessionCategoryItems", "CategoryItem_Id", "dbo.CategoryItems");
            DropForeignKey("dbo.CallSessionCategoryItems", "CallSession_UniqueId", "dbo.CallSessions");
            DropIndex("dbo.CallSessionCategoryItems", new[] { "CategoryItem_Id" });
            DropIndex("dbo.CallSessionCategoryItems", new[] { "CallSession_UniqueId" });
            DropTable("dbo.CallSessionCategoryItems");
        }
    }
}
