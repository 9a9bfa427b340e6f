namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class HtmlSanitizer : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(HtmlSanitizer));
        
        string IMigrationMetadata.Id
        {
            get { return "202001160921154_HtmlSanitizer"; }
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
