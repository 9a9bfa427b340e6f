namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class InternalGroupAndSmartUsers : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InternalGroupAndSmartUsers));
        
        string IMigrationMetadata.Id
        {
            get { return "201402181619482_InternalGroupAndSmartUsers"; }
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
