/*
 * Up creates the CustomerEmailDomains table, where each row links an email domain to a customer,
 * and adds three columns to ServiceMailboxes: a BindCustomer flag, an optional CustomerId
 * reference with its index, and TicketType. Down reverses these steps, dropping indexes and
 * foreign keys before the columns and table they depend on. Entity Framework finds the migration
 * by its Id and reads its model snapshot from resources.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed class IncomingEmailsAndCustomers : DbMigration, IMigrationMetadata
    {
        public override void Up() {
            // The composite key allows one domain under several customers but only once per
            // customer, and cascade delete removes a customer's domains along with the customer.
            CreateTable(
                "dbo.CustomerEmailDomains",
                c => new {
                    CustomerId = c.Int(nullable: false),
                    Domain = c.String(nullable: false, maxLength: 256)
                })
                .PrimaryKey(t => new { t.CustomerId, t.Domain })
                .ForeignKey("dbo.Customers", t => t.CustomerId, cascadeDelete: true)
                .Index(t => t.CustomerId);
            
            AddColumn("dbo.ServiceMailboxes", "BindCustomer", c => c.Boolean(nullable: false));
            // Nullable, so existing mailboxes need no customer.
            AddColumn("dbo.ServiceMailboxes", "CustomerId", c => c.Int());
            // The default of 1 fills rows that already exist, which the non-nullable column
            // requires.
            AddColumn("dbo.ServiceMailboxes", "TicketType", c => c.Int(nullable: false, defaultValue: 1));
            AddForeignKey("dbo.ServiceMailboxes", "CustomerId", "dbo.Customers", "Id");
            CreateIndex("dbo.ServiceMailboxes", "CustomerId");
        }
        
        public override void Down() {
            // The database refuses to drop a column or table still used by an index or foreign
            // key, so these are removed first.
            DropIndex("dbo.CustomerEmailDomains", new[] { "CustomerId" });
            DropIndex("dbo.ServiceMailboxes", new[] { "CustomerId" });
            DropForeignKey("dbo.CustomerEmailDomains", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.ServiceMailboxes", "CustomerId", "dbo.Customers");
            DropColumn("dbo.ServiceMailboxes", "TicketType");
            DropColumn("dbo.ServiceMailboxes", "CustomerId");
            DropColumn("dbo.ServiceMailboxes", "BindCustomer");
            DropTable("dbo.CustomerEmailDomains");
        }
        
        #region -- Properties --

        string IMigrationMetadata.Id
        {
            get { return "201403031706560_IncomingEmailsAndCustomers"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        private readonly ResourceManager Resources = new ResourceManager(typeof(IncomingEmailsAndCustomers));

        #endregion
    }
}
