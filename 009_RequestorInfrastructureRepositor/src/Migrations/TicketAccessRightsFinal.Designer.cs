namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class TicketAccessRightsFinal : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TicketAccessRightsFinal));
        
        string IMigrationMetadata.Id
        {
            get { return "201609020852049_TicketAccessRightsFinal"; }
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
