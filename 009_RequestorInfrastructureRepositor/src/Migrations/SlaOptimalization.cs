namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class SlaOptimalization : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.Slas", "MinimumCounterLimitInSeconds", c => c.Long());
            AddColumn("dbo.TicketSlas", "MinimumCounterLimitExceeded", c => c.Boolean(nullable: false));
            AddColumn("dbo.TicketSlas", "LastComputedTimeLeftInSeconds", c => c.Long());
            AddColumn("dbo.TicketSlas", "LastComputedUtc", c => c.DateTime());

            Sql("UPDATE dbo.Slas SET MinimumCounterLimitInSeconds = -30*24*3600");
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketSlas", "LastComputedUtc");
            DropColumn("dbo.TicketSlas", "LastComputedTimeLeftInSeconds");
            DropColumn("dbo.TicketSlas", "MinimumCounterLimitExceeded");
            DropColumn("dbo.Slas", "MinimumCounterLimitInSeconds");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201501201922471_SlaOptimalization"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(SlaOptimalization));
    }
}
