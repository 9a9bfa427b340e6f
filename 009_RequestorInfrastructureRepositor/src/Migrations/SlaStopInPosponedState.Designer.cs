namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class SlaStopInPosponedState : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SlaStopInPosponedState));

        string IMigrationMetadata.Id
        {
            get { return "201511131539303_SlaStopInPosponedState"; }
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
