namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class TrackTimeRecordsPrintSchemaAndInternalGroupColor : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TrackTimeRecordsPrintSchemaAndInternalGroupColor));
        
        string IMigrationMetadata.Id
        {
            get { return "201909041459361_TrackTimeRecordsPrintSchemaAndInternalGroupColor"; }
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
