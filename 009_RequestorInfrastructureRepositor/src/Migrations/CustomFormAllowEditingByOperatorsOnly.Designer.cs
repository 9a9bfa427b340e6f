namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    /// <inheritdoc />
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class CustomFormAllowEditingByOperatorsOnly : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomFormAllowEditingByOperatorsOnly));
        
        string IMigrationMetadata.Id
        {
            get { return "201905031052300_CustomFormAllowEditingByOperatorsOnly"; }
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
