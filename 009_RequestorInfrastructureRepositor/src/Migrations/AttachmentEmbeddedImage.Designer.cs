namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class AttachmentEmbeddedImage : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AttachmentEmbeddedImage));
        
        string IMigrationMetadata.Id
        {
            get { return "201408042141141_Attachment-EmbeddedImage"; }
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
