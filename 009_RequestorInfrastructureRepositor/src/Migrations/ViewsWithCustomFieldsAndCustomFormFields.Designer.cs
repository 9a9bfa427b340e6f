namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ViewsWithCustomFieldsAndCustomFormFields : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ViewsWithCustomFieldsAndCustomFormFields));

        string IMigrationMetadata.Id
        {
            get { return "201310150905324_ViewsWithCustomFieldsAndCustomFormFields"; }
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
