namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TicketUserMessageForwarded : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketUserMessageForwarded));
        
        string IMigrationMetadata.Id
        {
            get { return "202002130802464_TicketUserMessageForwarded"; }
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
