namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketConditionsAddCategory : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketConditionsAddCategory));
        
        string IMigrationMetadata.Id
        {
            get { return "201710062122122_TicketConditionsAddCategory"; }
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
            AddColumn("dbo.TicketConditions", "CategoryId", c => c.Int());
            CreateIndex("dbo.TicketConditions", "CategoryId");
            AddForeignKey("dbo.TicketConditions", "CategoryId", "dbo.Categories", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TicketConditions", "CategoryId", "dbo.Categories");
            DropIndex("dbo.TicketConditions", new[] { "CategoryId" });
            DropColumn("dbo.TicketConditions", "CategoryId");
        }
    }
}
