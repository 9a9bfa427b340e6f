namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class RemoveWrongColumnsForNotOperator : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RemoveWrongColumnsForNotOperator));
        
        string IMigrationMetadata.Id
        {
            get { return "202010231959399_RemoveWrongColumnsForNotOperator"; }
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
