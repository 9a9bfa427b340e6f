namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class RelationBetweenCategoryAndCall : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RelationBetweenCategoryAndCall));
        
        string IMigrationMetadata.Id
        {
            get { return "201709271959309_RelationBetweenCategoryAndCall"; }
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
