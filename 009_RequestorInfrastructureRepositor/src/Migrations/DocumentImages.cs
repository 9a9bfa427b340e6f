/*
 * Adds an Image column of binary type to dbo.Documents on upgrade and removes it on rollback.
 */
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using Requestor.Domain.Enumerations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class DocumentImages : DbMigration
    {
        public override void Up()
        {
            // No nullable flag is passed, so the column accepts NULL and existing documents start
            // without an image.
            AddColumn("dbo.Documents", "Image", c => c.Binary());
        }
        
        public override void Down()
        {
            // Dropping the column discards any stored image data.
            DropColumn("dbo.Documents", "Image");
        }
    }
}
