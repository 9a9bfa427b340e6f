namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed partial class EmailNotificationLanguage_Service : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(EmailNotificationLanguage_Service));
        
        string IMigrationMetadata.Id
        {
            get { return "201506021052129_EmailNotificationLanguage_Service"; }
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
