namespace Requestor.Infrastructure.Repository.EF.Migrations {
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class AddIndexToTicketMarkedAsSpam : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata {
        public override void Up() {
            CreateIndex("dbo.Tickets", "MarkedAsSpam");
        }
        
        public override void Down() {
            DropIndex("dbo.Tickets", new[] { "MarkedAsSpam" });
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id { get { return "202003142150322_AddIndexToTicketMarkedAsSpam"; } }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source { get { return null; } }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target { get { return Resources.GetString("Target"); } }

        System.Resources.ResourceManager Resources { get; } = new System.Resources.ResourceManager(typeof(AddIndexToTicketMarkedAsSpam));
    }
}
