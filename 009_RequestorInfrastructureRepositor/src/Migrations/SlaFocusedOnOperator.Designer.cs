namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class SlaFocusedOnOperator : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SlaFocusedOnOperator));
        
        string IMigrationMetadata.Id
        {
            get { return "201610051530013_SlaFocusedOnOperator"; }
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
