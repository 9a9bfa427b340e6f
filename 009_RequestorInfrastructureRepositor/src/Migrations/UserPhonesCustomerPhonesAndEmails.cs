/*
 * Up moves phone and email lists out of semicolon-separated text columns into child tables with
 * one row per value, and Down reverses the schema change. Up first creates UserPhones,
 * CustomerEmails and CustomerPhones, each keyed by owner plus value and tied by a foreign key to
 * its owner table. It then runs SQL that splits UserDetails.Phones, Customers.Phones and
 * Customers.Emails into those tables, and only afterwards drops the source columns. Down re-adds
 * the columns empty and removes the new tables without copying any rows back.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class UserPhonesCustomerPhonesAndEmails : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            // The composite key (UserId, Phone) lets a user hold many phones but not the same
            // phone twice, which is why the inserts below use DISTINCT.
            CreateTable(
                "dbo.UserPhones",
                c => new
                    {
                        UserId = c.String(nullable: false, maxLength: 184, unicode: false),
                        Phone = c.String(nullable: false, maxLength: 20),
                        Index = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserId, t.Phone })
                .ForeignKey("dbo.AspNetUsers", t => t.UserId)
                .Index(t => t.UserId)
                .Index(t => t.Phone);
            
            // Email length 254 matches the LEFT(..., 254) cut applied when customer emails are
            // copied in.
            CreateTable(
                "dbo.CustomerEmails",
                c => new
                    {
                        CustomerId = c.Int(nullable: false),
                        Email = c.String(nullable: false, maxLength: 254),
                        Index = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomerId, t.Email })
                .ForeignKey("dbo.Customers", t => t.CustomerId)
                .Index(t => t.CustomerId)
                .Index(t => t.Email);
            
            // Same shape as UserPhones but keyed by the integer customer Id.
            CreateTable(
                "dbo.CustomerPhones",
                c => new
                    {
                        CustomerId = c.Int(nullable: false),
                        Phone = c.String(nullable: false, maxLength: 20),
                        Index = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomerId, t.Phone })
                .ForeignKey("dbo.Customers", t => t.CustomerId)
                .Index(t => t.CustomerId)
                .Index(t => t.Phone);
            
            // Only adds an index on the existing UserSecondaryEmails.Email column, and Down drops
            // it again.
            CreateIndex("dbo.UserSecondaryEmails", "Email");
            
            // Move data from semicolon separated columns of Phones, Emails

		    Sql(@"
                INSERT INTO UserPhones (UserId, Phone, [Index])
                SELECT DISTINCT[UserProviderKey], LEFT(RTRIM(LTRIM(Split.a.value('.', 'VARCHAR(100)'))), 20) AS Phone,
                       0 AS [Index]
                FROM(SELECT[UserProviderKey], CAST('<M>' + REPLACE(Phones, ';', '</M><M>') + '</M>' AS XML) AS String
                        FROM[UserDetails]
                        WHERE Phones IS NOT NULL AND Phones NOT LIKE '%<%' AND Phones NOT LIKE '%>%' AND RTRIM(Phones) <> '') AS A CROSS APPLY String.nodes('/M') AS Split(a)");

		    // Like the UserDetails insert above, this wraps each value in XML and shreds it with
		    // nodes('/M'). For example, '555-1; 555-2' becomes '<M>555-1</M><M> 555-2</M>', which
		    // yields '555-1' and '555-2' after trimming, each cut to 20 characters and stored with
		    // Index 0. Rows containing '<' or '>' are skipped so the XML cast doesn't fail, and
		    // null or blank strings are skipped too.
		    Sql(@"
                INSERT INTO CustomerPhones(CustomerId, Phone, [Index])
                SELECT DISTINCT Id, LEFT(RTRIM(LTRIM(Split.a.value('.', 'VARCHAR(100)'))), 20) AS Phone,
                       0 AS [Index]
                FROM(SELECT Id, CAST('<M>' + REPLACE(Phones, ';', '</M><M>') + '</M>' AS XML) AS String
                        FROM  Customers
                        WHERE Phones IS NOT NULL AND Phones NOT LIKE '%<%' AND Phones NOT LIKE '%>%' AND RTRIM(Phones) <> '') AS A CROSS APPLY String.nodes('/M') AS Split(a)");

		    // Same split as above applied to Emails. DISTINCT here is taken on the trimmed and cut
		    // value, so entries that only differ by surrounding spaces collapse to one row.
		    Sql(@"
                INSERT INTO CustomerEmails(CustomerId, Email, [Index])
                SELECT DISTINCT Id, LEFT(RTRIM(LTRIM(Split.a.value('.', 'VARCHAR(100)'))), 254) AS Email,
                       0 AS [Index]
                FROM(SELECT Id, CAST('<M>' + REPLACE(Emails, ';', '</M><M>') + '</M>' AS XML) AS String
                        FROM  Customers
                        WHERE Emails IS NOT NULL AND Emails NOT LIKE '%<%' AND Emails NOT LIKE '%>%' AND RTRIM(Emails) <> '') AS A CROSS APPLY String.nodes('/M') AS Split(a)");

            // These drops must follow the three Sql inserts, because running them first would
            // discard the text before it is copied.
            DropColumn("dbo.Customers", "Phones");
            DropColumn("dbo.Customers", "Emails");
            // GuestName is dropped without its data being moved anywhere.
            DropColumn("dbo.ChatSessions", "GuestName");
            DropColumn("dbo.UserDetails", "Phones");
        }
        
        public override void Down()
        {
            // The columns come back with no data. Phones and Emails are unbounded strings, while
            // GuestName is limited to 256.
            AddColumn("dbo.UserDetails", "Phones", c => c.String());
            AddColumn("dbo.ChatSessions", "GuestName", c => c.String(maxLength: 256));
            AddColumn("dbo.Customers", "Emails", c => c.String());
            AddColumn("dbo.Customers", "Phones", c => c.String());
            // Foreign keys and indexes are removed before DropTable, undoing what the CreateTable
            // calls in Up set up.
            DropForeignKey("dbo.CustomerPhones", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.CustomerEmails", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.UserPhones", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.CustomerPhones", new[] { "Phone" });
            DropIndex("dbo.CustomerPhones", new[] { "CustomerId" });
            DropIndex("dbo.CustomerEmails", new[] { "Email" });
            DropIndex("dbo.CustomerEmails", new[] { "CustomerId" });
            DropIndex("dbo.UserSecondaryEmails", new[] { "Email" });
            DropIndex("dbo.UserPhones", new[] { "Phone" });
            DropIndex("dbo.UserPhones", new[] { "UserId" });
            DropTable("dbo.CustomerPhones");
            DropTable("dbo.CustomerEmails");
            DropTable("dbo.UserPhones");
        }
    }
}
