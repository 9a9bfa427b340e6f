namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TrackTimeRecordsPrintSchemaAndInternalGroupColor : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.TrackTimeRecordsPrintSchemas",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        AutoApply = c.Boolean(nullable: false),
                        Include = c.String(),
                        FileNameTemplate = c.String(),
                        IncludeEmails = c.Boolean(nullable: false),
                        PaperWidth = c.Int(nullable: false),
                        PaperHeight = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.TrackTimeRecordsPrintSchemaColumns",
                c => new
                    {
                        TrackTimeRecordsPrintSchemaId = c.Int(nullable: false),
                        Type = c.Int(nullable: false),
                        Position = c.Int(nullable: false),
                        Vertical = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.TrackTimeRecordsPrintSchemaId, t.Type })
                .ForeignKey("dbo.TrackTimeRecordsPrintSchemas", t => t.TrackTimeRecordsPrintSchemaId, cascadeDelete: true)
                .Index(t => t.TrackTimeRecordsPrintSchemaId);
            
            AddColumn("dbo.InternalGroups", "Color", c => c.String(maxLength: 32));
            Sql("UPDATE dbo.InternalGroups SET Color = '#FF9900'");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TrackTimeRecordsPrintSchemaColumns", "TrackTimeRecordsPrintSchemaId", "dbo.TrackTimeRecordsPrintSchemas");
            DropIndex("dbo.TrackTimeRecordsPrintSchemaColumns", new[] { "TrackTimeRecordsPrintSchemaId" });
            DropColumn("dbo.InternalGroups", "Color");
            DropTable("dbo.TrackTimeRecordsPrintSchemaColumns");
            DropTable("dbo.TrackTimeRecordsPrintSchemas");
        }
    }
}
