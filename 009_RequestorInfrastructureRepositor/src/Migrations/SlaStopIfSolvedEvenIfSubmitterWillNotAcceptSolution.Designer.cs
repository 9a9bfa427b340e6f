namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class SlaStopIfSolvedEvenIfSubmitterWillNotAcceptSolution : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SlaStopIfSolvedEvenIfSubmitterWillNotAcceptSolution));
        
        string IMigrationMetadata.Id
        {
            get { return "201908221606112_SlaStopIfSolvedEvenIfSubmitterWillNotAcceptSolution"; }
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
