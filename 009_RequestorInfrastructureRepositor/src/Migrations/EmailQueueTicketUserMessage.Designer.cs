namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed partial class EmailQueueTicketUserMessage : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(EmailQueueTicketUserMessage));
        
        string IMigrationMetadata.Id
        {
            get { return "201503251226071_EmailQueueTicketUserMessage"; }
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
