namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TaskCreatedUtc : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(TaskCreatedUtc));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201702031543473_TaskCreatedUtc"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.Tasks", "CreatedUtc", c => c.DateTime(false));
			Sql("UPDATE dbo.Tasks SET CreatedUtc = dbo.Tasks.StartDateUtc WHERE StartDateUtc IS NOT NULL");
			Sql("UPDATE dbo.Tasks SET CreatedUtc = GETUTCDATE() WHERE StartDateUtc IS NULL");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Tasks", "CreatedUtc");
        }
    }
}
