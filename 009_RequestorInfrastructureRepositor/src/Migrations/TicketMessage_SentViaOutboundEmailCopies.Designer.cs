namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class TicketMessage_SentViaOutboundEmailCopies : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketMessage_SentViaOutboundEmailCopies));
        
        string IMigrationMetadata.Id
        {
            get { return "201606220748123_TicketMessage_SentViaOutboundEmailCopies"; }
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
