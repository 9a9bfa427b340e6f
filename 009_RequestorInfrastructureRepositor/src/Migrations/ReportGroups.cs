namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ReportGroups : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.ReportGroups",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Index = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.Reports", "ReportGroupId", c => c.Int());

            Sql("INSERT INTO dbo.ReportGroups ([Name],[Index]) VALUES ('Report', 0); UPDATE dbo.Reports SET ReportGroupId = SCOPE_IDENTITY() WHERE ReportGroupId IS NULL", false);

            AlterColumn("dbo.Reports", "ReportGroupId", c => c.Int(nullable: false));

            CreateIndex("dbo.Reports", "ReportGroupId");
            AddForeignKey("dbo.Reports", "ReportGroupId", "dbo.ReportGroups", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Reports", "ReportGroupId", "dbo.ReportGroups");
            DropIndex("dbo.Reports", new[] { "ReportGroupId" });
            DropColumn("dbo.Reports", "ReportGroupId");
            DropTable("dbo.ReportGroups");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201509210910337_ReportGroups"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(ReportGroups));
    }
}
