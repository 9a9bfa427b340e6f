/*
 * Adds two optional customer identifier columns, IdentificationNumber and TaxIdentificationNumber,
 * each up to 256 characters; Down removes them in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerIdentificationNumberAndVatId : DbMigration
    {
        public override void Up()
        {
            // Both columns are left nullable, so existing customer rows simply hold null after the
            // upgrade.
            AddColumn("dbo.Customers", "IdentificationNumber", c => c.String(maxLength: 256));
            AddColumn("dbo.Customers", "TaxIdentificationNumber", c => c.String(maxLength: 256));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Customers", "TaxIdentificationNumber");
            DropColumn("dbo.Customers", "IdentificationNumber");
        }
    }
}
