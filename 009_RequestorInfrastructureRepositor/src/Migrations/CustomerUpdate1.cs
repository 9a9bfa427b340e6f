/*
 * Adds contact and address columns to dbo.Customers. Down drops the same seven columns in the
 * reverse order of creation, which returns the table to its earlier shape.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerUpdate1 : DbMigration
    {
        public override void Up()
        {
            // Phones and Emails are given no maxLength, so they are unbounded strings, unlike the
            // 256, 16 and 3 character limits on the columns below.
            AddColumn("dbo.Customers", "Phones", c => c.String());
            AddColumn("dbo.Customers", "Emails", c => c.String());
            AddColumn("dbo.Customers", "Web", c => c.String(maxLength: 256));
            AddColumn("dbo.Customers", "StreetNo", c => c.String(maxLength: 256));
            AddColumn("dbo.Customers", "City", c => c.String(maxLength: 256));
            AddColumn("dbo.Customers", "PostalCode", c => c.String(maxLength: 16));
            // A value longer than three characters will not fit this column.
            AddColumn("dbo.Customers", "CountryCode", c => c.String(maxLength: 3));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Customers", "CountryCode");
            DropColumn("dbo.Customers", "PostalCode");
            DropColumn("dbo.Customers", "City");
            DropColumn("dbo.Customers", "StreetNo");
            DropColumn("dbo.Customers", "Web");
            DropColumn("dbo.Customers", "Emails");
            DropColumn("dbo.Customers", "Phones");
        }
    }
}
