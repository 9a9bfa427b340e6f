using System.CodeDom.Compiler;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class SubmitterBoxField : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SubmitterBoxField));
        
        string IMigrationMetadata.Id
        {
            get { return "201902041724247_SubmitterBoxField"; }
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
