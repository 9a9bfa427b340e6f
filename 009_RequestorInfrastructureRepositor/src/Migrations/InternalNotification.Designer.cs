using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed partial class InternalNotification : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InternalNotification));

        string IMigrationMetadata.Id
        {
            get { return "201506181309272_InternalNotification"; }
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
