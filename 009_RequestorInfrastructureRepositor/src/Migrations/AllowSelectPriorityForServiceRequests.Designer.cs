namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AllowSelectPriorityForServiceRequests : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AllowSelectPriorityForServiceRequests));
        
        string IMigrationMetadata.Id
        {
            get { return "201402281008521_AllowSelectPriorityForServiceRequests"; }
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
