namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class SlaStopIfTicketInQueueAndEscalated_TrackTimeOperatorsOnly : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(SlaStopIfTicketInQueueAndEscalated_TrackTimeOperatorsOnly));
        
        string IMigrationMetadata.Id
        {
            get { return "201608041420232_SlaStopIfTicketInQueueAndEscalated_TrackTimeOperatorsOnly"; }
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
