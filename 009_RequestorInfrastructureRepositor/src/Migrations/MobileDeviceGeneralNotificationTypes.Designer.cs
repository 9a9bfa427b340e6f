namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed partial class MobileDeviceGeneralNotificationTypes : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MobileDeviceGeneralNotificationTypes));
        
        string IMigrationMetadata.Id
        {
            get { return "201505281049132_MobileDeviceGeneralNotificationTypes"; }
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
