namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class CustomFormsCustomLayout : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomFormsCustomLayout));
        
        string IMigrationMetadata.Id
        {
            get { return "201405281219465_CustomForms-CustomLayout"; }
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
