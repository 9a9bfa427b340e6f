namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class UserSignatures_PasswordChangeLogs_NotNullUserId : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UserSignatures_PasswordChangeLogs_NotNullUserId));
        
        string IMigrationMetadata.Id
        {
            get { return "201909260936505_UserSignatures_PasswordChangeLogs_NotNullUserId"; }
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
