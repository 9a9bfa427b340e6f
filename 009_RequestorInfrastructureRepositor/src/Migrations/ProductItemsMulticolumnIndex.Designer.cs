namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class ProductItemsMulticolumnIndex : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ProductItemsMulticolumnIndex));
        
        string IMigrationMetadata.Id
        {
            get { return "202005151604333_ProductItemsMulticolumnIndex"; }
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
