namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class NewDesktop : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NewDesktop));

        string IMigrationMetadata.Id
        {
            get { return "201511200922403_NewDesktop"; }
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
