namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TaskCategoryCustomFormsRepairRelations : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TaskCategoryCustomFormsRepairRelations));
        
        string IMigrationMetadata.Id
        {
            get { return "202003161445360_TaskCategoryCustomFormsRepairRelations"; }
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
