namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class OperatorGroupsAccessToCustomerGroups : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(OperatorGroupsAccessToCustomerGroups));
        
        string IMigrationMetadata.Id
        {
            get { return "201906281605170_OperatorGroupsAccessToCustomerGroups"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.OperatorGroupsAccessToCustomerGroups",
                c => new
                    {
                        CustomerGroupId = c.Int(nullable: false),
                        OperatorGroupId = c.Int(nullable: false),
                        AddAllAndDelete = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomerGroupId, t.OperatorGroupId })
                .ForeignKey("dbo.CustomerGroups", t => t.CustomerGroupId, cascadeDelete: true)
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroupId, cascadeDelete: true)
                .Index(t => t.CustomerGroupId)
                .Index(t => t.OperatorGroupId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.OperatorGroupsAccessToCustomerGroups", "OperatorGroupId", "dbo.OperatorGroups");
            DropForeignKey("dbo.OperatorGroupsAccessToCustomerGroups", "CustomerGroupId", "dbo.CustomerGroups");
            DropIndex("dbo.OperatorGroupsAccessToCustomerGroups", new[] { "OperatorGroupId" });
            DropIndex("dbo.OperatorGroupsAccessToCustomerGroups", new[] { "CustomerGroupId" });
            DropTable("dbo.OperatorGroupsAccessToCustomerGroups");
        }
    }
}
