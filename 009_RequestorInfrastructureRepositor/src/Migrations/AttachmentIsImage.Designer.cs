namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AttachmentIsImage : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AttachmentIsImage));
        
        string IMigrationMetadata.Id
        {
            get { return "202010131517230_AttachmentIsImage"; }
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
