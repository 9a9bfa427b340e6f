namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class UserDetailMorePhones : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UserDetailMorePhones));
        
        string IMigrationMetadata.Id
        {
            get { return "201605111320086_UserDetailMorePhones"; }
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
