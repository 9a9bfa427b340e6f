namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class PortalAndSatisfactionImageUrlHash : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PortalAndSatisfactionImageUrlHash));
        
        string IMigrationMetadata.Id
        {
            get { return "202002101026293_PortalAndSatisfactionImageUrlHash"; }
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
