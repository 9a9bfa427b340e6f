namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class TicketUserMessageStoredProcedureEmailUniqueId : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketUserMessageStoredProcedureEmailUniqueId));
        
        string IMigrationMetadata.Id
        {
            get { return "202010131552407_TicketUserMessageStoredProcedureEmailUniqueId"; }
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
