namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class TicketMetricsOptimalization1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketMetricsOptimalization1));
        
        string IMigrationMetadata.Id
        {
            get { return "201605191110500_TicketMetricsOptimalization1"; }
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
