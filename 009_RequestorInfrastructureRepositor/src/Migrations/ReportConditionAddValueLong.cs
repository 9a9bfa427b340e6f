namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class ReportConditionAddValueLong : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.ReportConditions", "ValueLong", c => c.Long());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ReportConditions", "ValueLong");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201501191122002_ReportConditionAddValueLong"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(ReportConditionAddValueLong));
    }
}
