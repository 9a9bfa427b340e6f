namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.CodeDom.Compiler;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketConditionSpecialValue : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketConditionSpecialValue));

        public override void Up()
        {
            AddColumn("dbo.TicketConditionValues", "ValueSpecial", c => c.Int());
        }

        public override void Down()
        {
            DropColumn("dbo.TicketConditionValues", "ValueSpecial");
        }

        string IMigrationMetadata.Id
        {
            get { return "201711131053083_TicketConditionSpecialValue"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
