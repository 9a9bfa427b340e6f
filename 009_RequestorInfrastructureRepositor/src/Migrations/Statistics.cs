/*
 * Creates the dbo.Statistics table, where each row records one event for a ticket, plus three
 * composite indexes that all start with StatisticsType. EF calls Up when the database moves
 * forward past this migration and Down when it is rolled back, and Down undoes the steps of Up in
 * reverse.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Statistics : DbMigration
    {
        public override void Up()
        {
            // Id is an identity key and TicketId is required and references dbo.Tickets, while
            // StatisticsType, Duration and the string columns accept null. UserProviderKey is
            // non-Unicode and at most 184 characters, the same shape as UserId in TicketMerges.
            CreateTable(
                "dbo.Statistics",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TicketId = c.Int(nullable: false),
                        StatisticsType = c.Int(),
                        UserProviderKey = c.String(maxLength: 184, unicode: false),
                        CategoryName = c.String(maxLength: 64),
                        TicketStatus = c.String(maxLength: 20),
                        Value = c.String(maxLength: 20),
                        NewValue = c.String(maxLength: 20),
                        Duration = c.Long(),
                        DateTimeUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tickets", t => t.TicketId)
                .Index(t => t.TicketId);
            
            // Because StatisticsType is the leading column, a query can filter on a type and then
            // seek on date, ticket or user.
            CreateIndex("dbo.Statistics", new[] { "StatisticsType", "DateTimeUTC" }, name: "IX_Statistics_StatisticsType_DateTimeUTC");
            CreateIndex("dbo.Statistics", new[] { "StatisticsType", "TicketId" }, name: "IX_Statistics_StatisticsType_TicketId");
            CreateIndex("dbo.Statistics", new[] { "StatisticsType", "UserProviderKey" }, name: "IX_Statistics_StatisticsType_UserProviderKey");
        }
        
        public override void Down()
        {
            // Indexes and the foreign key are removed before the table; the TicketId index is
            // dropped by column list because it was created without an explicit name.
            DropIndex("dbo.Statistics", "IX_Statistics_StatisticsType_DateTimeUTC");
            DropIndex("dbo.Statistics", "IX_Statistics_StatisticsType_TicketId");
            DropIndex("dbo.Statistics", "IX_Statistics_StatisticsType_UserProviderKey");
            DropForeignKey("dbo.Statistics", "TicketId", "dbo.Tickets");
            DropIndex("dbo.Statistics", new[] { "TicketId" });
            DropTable("dbo.Statistics");
        }
    }
}
