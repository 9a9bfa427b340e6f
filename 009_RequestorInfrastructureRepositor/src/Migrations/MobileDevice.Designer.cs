using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed partial class MobileDevice : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MobileDevice));
        
        string IMigrationMetadata.Id
        {
            get { return "201505111359355_MobileDevice"; }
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
