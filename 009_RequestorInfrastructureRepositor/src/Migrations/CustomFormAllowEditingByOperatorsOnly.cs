/*
 * Renames a column of dbo.CustomFormFields in place, so stored values carry over under the new
 * name; Down restores the old name.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    /// <inheritdoc />
    public sealed partial class CustomFormAllowEditingByOperatorsOnly : DbMigration
    {
        /// <inheritdoc />
        public override void Up()
        {
            RenameColumn("dbo.CustomFormFields", "DenyEditingBySubmitter", "AllowEditingByOperatorsOnly");
        }
        
        /// <inheritdoc />
        public override void Down()
        {
            // Exactly mirrors Up, so data survives both directions.
            RenameColumn("dbo.CustomFormFields", "AllowEditingByOperatorsOnly", "DenyEditingBySubmitter");
        }
    }
}
